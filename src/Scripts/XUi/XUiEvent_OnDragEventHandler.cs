public delegate void XUiEvent_OnDragEventHandler(XUiController _sender, OnDragEventArgs _e);
