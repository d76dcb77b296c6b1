using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A number field with minus and plus buttons, arrow keys and scroll wheel, with the count kept
/// within minCount..maxCount.
/// </summary>
public class UICountInput : MonoBehaviour
{
	#region Variables
	
	public List<EventDelegate> onCountInputChange;
	
	private UIButton subtractButton;
	private UIButton addButton;
	private UIInput inputField;
	
	private int minCount = 0;
	private int maxCount = 999;
	private int count = 0;	
	
	#endregion
	
	#region Public Functions
	
	/// <summary>
	/// Sets the minimum allowed count to go to.
	/// </summary>
	public void SetMinCount(int _minCount)
	{
		minCount = _minCount;
	}
	
	
	/// <summary>
	/// Sets the maximum allowed count to go to.
	/// </summary>
	public void SetMaxCount(int _maxCount)
	{
		maxCount = _maxCount;
	}


	/// <summary>
	/// Gets the current chosen count.
	/// </summary>
	public int GetCount()
	{
		return count;
	}
	
	
	/// <summary>
	/// Gets the width of the input field.
	/// </summary>
	/// <returns>The width.</returns>
	public int GetWidth()
	{
		// The distance between the two buttons is the width
		UnityEngine.Vector3 addButtonPos = addButton.transform.position;
		UnityEngine.Vector3 subtractButtonPos = subtractButton.transform.position;
		// Adds a fixed 18 units to the distance between the two button positions.
		return (int)(addButtonPos.x-subtractButtonPos.x) + 8 + 10;
	}
	
	#endregion
	
	#region Private Functions
	
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected void Awake()
	{
		// Get the components
		subtractButton = transform.Find("SubtractButton").GetComponent<UIButton>();
		addButton = transform.Find("AddButton").GetComponent<UIButton>();
		inputField = transform.Find("InputField").GetComponent<UIInput>();
		
		// Hook up all the callback functions
		subtractButton.onClick.Add(new EventDelegate(OnSubtractClicked));
		addButton.onClick.Add(new EventDelegate(OnAddClicked));
		inputField.onChange.Add(new EventDelegate(OnInputFieldChange));
		inputField.onSubmit.Add(new EventDelegate(OnInputFieldChange));
		// Return submits, which goes through the same handler as typing.
		inputField.onReturnKey = UIInput.OnReturnKey.Submit;
	}
	
	
	/// <summary>
	/// Initialize the specified _initialCount.
	/// </summary>
	/// <param name='_initialCount'> (int) The start count to show. </param>
	public void Initialize(int _initialCount)
	{
		// If this count input has a maximum size of 0, disable all components connected
		// so we can show it in a disabled fashion
		if (maxCount == 0)
		{
			subtractButton.isEnabled = false;
			addButton.isEnabled = false;
			inputField.label.color = new UnityEngine.Color(.5f, .5f, .5f);
			inputField.GetComponent<BoxCollider>().enabled = false;
			inputField.enabled = false;
		}
		else
		{			
			AlterCount(_initialCount);
		}
	}
	
	
	/// <summary>
	/// Sets the current count to the provided amount, clamped between the minimum and maximum.
	/// </summary>
	/// <param name='_amount'> (int) The new count. </param>
	private void AlterCount(int _amount)
	{
		// Update the count after clamping it between the two
		count = UnityEngine.Mathf.Clamp(_amount, minCount, maxCount);
			
		// Update input text
		inputField.label.text = count.ToString();
		inputField.value = inputField.label.text;
			
		// Update buttons
		if (count == minCount)
			subtractButton.isEnabled = false;
		else
			subtractButton.isEnabled = true;
			
		if (count == maxCount)
			addButton.isEnabled = false;
		else
			addButton.isEnabled = true;
	
		// Send out events
		if (onCountInputChange != null && onCountInputChange.Count > 0)
			EventDelegate.Execute(onCountInputChange);
	}
	
	#endregion
	
	#region Event Handlers
	
	protected void OnSubtractClicked()
	{
		AlterCount(count-1);
	}
	
	protected void OnAddClicked()
	{
		AlterCount(count+1);
	}
	
	protected void OnInputFieldChange()
	{
		int outVal = 0;
		// Text that does not parse is ignored and the last count is kept. Parsed values are
		// clamped, so "-5" becomes minCount.
		if (int.TryParse(inputField.label.text, out outVal)) {
			AlterCount(outVal);			
		}
	}	
	
	#endregion	
	
	#region Unity Functions
	
	/// <summary>
	/// Called every frame by Unity to handle GUI rendering
	/// </summary>
	protected void OnGUI()
	{
		// Dont do anything if the maximum is zero
		if (maxCount == 0 || UnityEngine.Event.current == null)
			return;
		
		bool increment = false;
		bool decrement = false;
		
		// Up or right steps +1 and down or left steps -1, once per key event.
		if (UnityEngine.Event.current.type == UnityEngine.EventType.keyDown)
		{
			if (UnityEngine.Input.GetKeyDown(KeyCode.UpArrow) || UnityEngine.Input.GetKeyDown(KeyCode.RightArrow))
			{
				increment = true;
			}
			else if (UnityEngine.Input.GetKeyDown(KeyCode.DownArrow) || UnityEngine.Input.GetKeyDown(KeyCode.LeftArrow))
			{
				decrement = true;
			}
		}
		else if ((UnityEngine.Event.current.type == UnityEngine.EventType.scrollWheel) || UnityEngine.Event.current.isScrollWheel)
		{
			// Negative delta.y increments. Zero or positive delta.y decrements.
			if (UnityEngine.Event.current.delta.y < 0)
			{
				increment = true;
			}
			else
			{
				decrement = true;
			}
		}
		
		if (increment)
		{
			AlterCount( count + 1 );
		}
		else if (decrement)
		{
			AlterCount( count - 1 );
		}
	}	
	#endregion	
}
