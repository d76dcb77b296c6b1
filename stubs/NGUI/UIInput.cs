// Stand-in for NGUI's UIInput: a text field whose value shows in its label; a change and a submit run their delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum OnReturnKey
	{
		Default,
		Submit,
		NewLine
	}

	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public OnReturnKey onReturnKey;
	public UILabel label;
	string text = "";

	public bool isSelected { get; set; }

	public string value
	{
		get { return text; }
		set
		{
			if (value == text)
			{
				return;
			}
			text = value;
			if (label != null)
			{
				label.text = value;
			}
			EventDelegate.Execute(onChange);
		}
	}

	public void Submit()
	{
		if (enabled)
		{
			EventDelegate.Execute(onSubmit);
		}
	}
}
