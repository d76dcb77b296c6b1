// Stand-in for NGUI's EventDelegate: a callback kept in a list and executed by NGUI's controls.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public EventDelegate(Callback _call)
	{
		callback = _call;
	}

	public void Execute()
	{
		callback();
	}

	public static void Execute(List<EventDelegate> _list)
	{
		foreach (EventDelegate d in _list.ToArray())
		{
			d.Execute();
		}
	}
}
