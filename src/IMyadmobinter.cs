namespace Myapp
{
	/// <summary>
	/// The ad network's adverts, which each platform registers through DependencyService.
	/// </summary>
	public interface IMyadmobinter
	{
		void Show();
		void ShowMe();
	}
}
