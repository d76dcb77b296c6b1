/*
 * Writes an NGUI input field's text into one game pref on every change: as text, or, when isInt is
 * set, as a parsed integer.
 */
using UnityEngine;

public class NGuiInputGamePref : MonoBehaviour
{
	public EnumGamePrefs pref;
	public bool isInt;

	private void Awake()
	{
		UIInput input = GetComponent<UIInput>();
		input.onChange.Add(new EventDelegate(delegate
		{
			int number;
			if (!isInt)
			{
				GamePrefs.Set(pref, input.value);
			}
			else if (int.TryParse(input.value, out number))
			{
				GamePrefs.Set(pref, number);
			}
		}));
	}
}
