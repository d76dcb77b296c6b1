public class DataItem<T>
{
	public T Value;
}
