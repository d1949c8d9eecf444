using Xamarin.Forms;

namespace Myapp
{
	/// <summary>
	/// The start: two tabs, each menu in its own NavigationPage, since CallStore pushes through Navigation.
	/// </summary>
	public class App : Application
	{
		public static double FMedium;
		public static double FLarge;
		public static double PMulti = 1;
		// The TV guide service's address; the stand-in in stubs/GuideServer listens here.
		public static string GuideUrl = "http://localhost:5080/";

		public App()
		{
			FMedium = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			FLarge = Device.GetNamedSize(NamedSize.Large, typeof(Label));
			var tabs = new TabbedPage();
			tabs.Children.Add(Tab(new Mymenu()));
			tabs.Children.Add(Tab(new Mymenu2()));
			MainPage = tabs;
		}

		// A tab takes its title from the menu it holds.
		static NavigationPage Tab(Page menu) => new NavigationPage(menu) { Title = menu.Title };
	}
}
