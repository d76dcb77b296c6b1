/// <summary>
/// Holds typed text. Typed stores it and raises OnChangeHandler, and Submitted raises
/// OnSubmitHandler with the current text; each is raised only when it has subscribers.
/// </summary>
public class XUiC_TextInput : XUiController
{
	public event XUiEvent_InputOnSubmitEventHandler OnSubmitHandler;
	public event XUiEvent_InputOnChangedEventHandler OnChangeHandler;

	public string Text { get; set; } = "";

	public void Typed(string _text)
	{
		Text = _text;
		if (OnChangeHandler != null)
		{
			OnChangeHandler(this, _text);
		}
	}

	public void Submitted()
	{
		if (OnSubmitHandler != null)
		{
			OnSubmitHandler(this, Text);
		}
	}
}
