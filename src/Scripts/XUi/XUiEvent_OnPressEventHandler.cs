public delegate void XUiEvent_OnPressEventHandler(XUiController _sender, OnPressEventArgs _e);
