/// <summary>
/// An empty internal class whose public constructor does nothing.
/// </summary>
internal class Placeholder
{
	public Placeholder()
	{
	}
}
