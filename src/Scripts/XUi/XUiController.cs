/*
 * Base node of the UI controller tree. The lifecycle calls Init, OnOpen, OnClose and Update pass
 * depth-first to all children. Input entry points turn presses, drags, scrolls and hovers into
 * events, and Find searches descendants. Subclasses override the protected On methods to react
 * before raising events or instead of raising them.
 */
using System.Collections.Generic;

public class XUiController
{
	public XUiController parent;
	public XUiWindowGroup windowGroup;

	public event XUiEvent_OnPressEventHandler OnPress;
	public event XUiEvent_OnPressEventHandler OnRightPress;
	public event XUiEvent_OnDragEventHandler OnDrag;
	public event XUiEvent_OnScrollEventHandler OnScroll;
	public event XUiEvent_OnHoverEventHandler OnHover;

	public XUiController Parent
	{
		get { return parent; }
	}

	public List<XUiController> Children { get; } = new List<XUiController>();

	public XUiView ViewComponent { get; set; }

	public bool IsDirty { get; set; }

	public virtual void Init()
	{
		Children.ForEach(c => c.Init());
	}

	public virtual void OnOpen()
	{
		Children.ForEach(c => c.OnOpen());
	}

	public virtual void OnClose()
	{
		Children.ForEach(c => c.OnClose());
	}

	public virtual void Update(float _dt)
	{
		Children.ForEach(c => c.Update(_dt));
	}

	/// <summary>
	/// The base returns false, so bound labels keep their text unless a subclass supplies a value.
	/// </summary>
	public virtual bool GetBindingValue(ref string value, BindingItem binding)
	{
		return false;
	}

	public virtual bool OpenBackpackOnOpen()
	{
		return false;
	}

	public void Pressed(int _button)
	{
		// Button 0 goes through the overridable OnPressed; any other button raises OnRightPress
		// directly, with no virtual hook.
		if (_button == 0)
		{
			OnPressed(new OnPressEventArgs());
		}
		else if (OnRightPress != null)
		{
			OnRightPress(this, new OnPressEventArgs());
		}
	}

	public void Dragged(UnityEngine.Vector2 _delta)
	{
		OnDragged(new OnDragEventArgs { MousePositionDelta = _delta });
	}

	public void Scrolled(float _delta)
	{
		OnScrolled(new OnScrollEventArgs { Delta = _delta });
	}

	public void Hovered(bool _isOver)
	{
		if (OnHover != null)
		{
			OnHover(this, new OnHoverEventArgs { IsOver = _isOver });
		}
	}

	protected virtual void OnPressed(OnPressEventArgs _e)
	{
		if (OnPress != null)
		{
			OnPress(this, _e);
		}
	}

	protected virtual void OnDragged(OnDragEventArgs _e)
	{
		if (OnDrag != null)
		{
			OnDrag(this, _e);
		}
	}

	protected virtual void OnScrolled(OnScrollEventArgs _e)
	{
		if (OnScroll != null)
		{
			OnScroll(this, _e);
		}
	}

	public XUiController GetChildById(string _id)
	{
		return Find(c => c.ViewComponent != null && c.ViewComponent.id == _id);
	}

	public XUiController GetChildByType<T>()
	{
		return Find(c => c is T);
	}

	public XUiController Find(System.Predicate<XUiController> _match)
	{
		foreach (XUiController child in Children)
		{
			// Pre-order, depth-first: a child is tested before its descendants and the first match
			// anywhere wins; the node itself is never tested.
			XUiController found = _match(child) ? child : child.Find(_match);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public void RefreshBindings()
	{
		// Find serves only to visit every descendant, since the predicate always returns false.
		// Values come from this controller's GetBindingValue, not from the label's own controller.
		Find(c =>
		{
			XUiV_Label label = c.ViewComponent as XUiV_Label;
			string value = null;
			if (label != null && label.binding != null && GetBindingValue(ref value, new BindingItem { FieldName = label.binding }))
			{
				label.Text = value;
			}
			return false;
		});
	}
}
