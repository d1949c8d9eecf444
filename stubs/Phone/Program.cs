// Stand-in for the phone's renderer and screen: it starts the App, gives its pages the appearing and
// disappearing a renderer gives, prints the page shown and takes typed taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;

namespace Myapp
{
	public static class Phone
	{
		// The page on the screen: the current page of the current tab's navigation.
		public static Page Shown { get; private set; }

		public static App Start()
		{
			// This is set by hand, in place of Forms.Init, which sets it on a real platform before
			// the App is made.
			Device.PlatformServices = new PhoneServices();
			var app = new App();
			var tabs = (TabbedPage)app.MainPage;
			tabs.CurrentPageChanged += Change;
			foreach (NavigationPage navigation in tabs.Children)
			{
				navigation.Pushed += Change;
				navigation.Popped += Change;
			}
			app.SendStart();
			Shown = Current(tabs);
			Shown.SendAppearing();
			return app;
		}

		public static void Quit()
		{
			Application.Current.SendSleep();
		}

		public static IEnumerable<Element> Views(Element element) =>
			new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Views));

		static Page Current(Page page) => page is IPageContainer<Page> container ? Current(container.CurrentPage) : page;

		static void Change(object sender, EventArgs e)
		{
			var page = Current(Application.Current.MainPage);
			if (page == Shown)
				return;
			Shown.SendDisappearing();
			Shown = page;
			page.SendAppearing();
		}

		static void Main(string[] args)
		{
			if (args.Length > 0)
				App.GuideUrl = args[0];
			var tabs = (TabbedPage)Start().MainPage;
			Print(tabs);
			string line;
			while ((line = Console.ReadLine()) != null && line != "quit")
			{
				var button = Views(Shown).OfType<Button>().FirstOrDefault(b => b.Text == line);
				var tab = tabs.Children.FirstOrDefault(p => p.Title == line);
				if (line == "back")
					tabs.CurrentPage.Navigation.PopAsync();
				else if (button != null)
					button.SendClicked();
				else if (tab != null)
					tabs.CurrentPage = tab;
				else
					Console.WriteLine("Unknown: " + line);
				Print(tabs);
			}
			Quit();
		}

		static void Print(TabbedPage tabs)
		{
			while (Shown.IsBusy)
				Thread.Sleep(50);
			Console.WriteLine(string.Join(" | ", tabs.Children.Select(p => p == tabs.CurrentPage ? "[" + p.Title + "]" : p.Title)));
			Console.WriteLine("# " + Shown.Title);
			foreach (var view in Views(Shown))
			{
				if (view is Button button)
					Console.WriteLine("(" + button.Text + ")");
				else if (view is Label label && !string.IsNullOrEmpty(label.Text))
					Console.WriteLine(label.Text);
				else if (view is ListView list && list.ItemsSource != null)
					foreach (var row in list.ItemsSource)
						Console.WriteLine("- " + row);
			}
			Console.WriteLine();
		}
	}
}
