/// <summary>
/// Carries the binding name that RefreshBindings passes to GetBindingValue.
/// </summary>
public class BindingItem
{
	public string FieldName;
}
