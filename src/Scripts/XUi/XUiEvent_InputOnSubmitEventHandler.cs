public delegate void XUiEvent_InputOnSubmitEventHandler(XUiController _sender, string _text);
