namespace Myapp
{
	/// <summary>
	/// ListStore2's list with each channel's programme on next.
	/// </summary>
	public class ListStore3 : ListStore2
	{
		protected override string Programme => "Next";
	}
}
