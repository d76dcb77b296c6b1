public delegate void XUiEvent_OnScrollEventHandler(XUiController _sender, OnScrollEventArgs _e);
