using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Myapp.Helpers;
using Xamarin.Forms;
using Xunit;

// Application.Current and DependencyService are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Myapp
{
	public class AppTests : IDisposable
	{
		/// <summary>
		/// Two of the three channels are Movie, so a Movie list has two rows and All has three. Now
		/// and Next differ for every channel, so the two tabs' lists can be told apart.
		/// </summary>
		const string Guide = @"[
			{ ""Channel"": ""Cinema One"", ""Category"": ""Movie"", ""Now"": ""Western"", ""Next"": ""Thriller"" },
			{ ""Channel"": ""Toon Town"", ""Category"": ""Kids"", ""Now"": ""Cartoons"", ""Next"": ""Stories"" },
			{ ""Channel"": ""Film Four"", ""Category"": ""Movie"", ""Now"": ""Comedy"", ""Next"": ""Premiere"" } ]";

		readonly StringWriter printed = new StringWriter();
		readonly HttpListener guide = new HttpListener();

		public AppTests()
		{
			// This deletes the file that PhoneProperties keeps Application.Properties in, so no
			// setting carries over from an earlier test.
			File.Delete(PhoneProperties.StoreFile);
			Console.SetOut(printed);
			// The port is free when asked for but is not held. Nothing listens there until
			// ServeGuide binds it.
			App.GuideUrl = "http://127.0.0.1:" + FreePort() + "/";
		}

		public void Dispose()
		{
			// Closing the listener makes the serving loop's GetContext throw, which ends the
			// background task.
			guide.Close();
		}

		static int FreePort()
		{
			// Port 0 lets the system pick an unused port, which is read back from the bound
			// endpoint.
			var socket = new TcpListener(IPAddress.Loopback, 0);
			socket.Start();
			var port = ((IPEndPoint)socket.LocalEndpoint).Port;
			socket.Stop();
			return port;
		}

		void ServeGuide()
		{
			// This uses App.GuideUrl, so it must run after the constructor sets it. Every request
			// is answered with Guide, whatever its path.
			guide.Prefixes.Add(App.GuideUrl);
			guide.Start();
			Task.Run(() =>
			{
				while (true)
				{
					var context = guide.GetContext();
					context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(Guide));
					context.Response.Close();
				}
			});
		}

		/// <summary>
		/// Trimming drops the carriage return of a Windows line end before comparing. For example,
		/// two "interstitial" lines give 2.
		/// </summary>
		int Printed(string line) => printed.ToString().Split('\n').Count(l => l.Trim() == line);

		// Taps a button of the page shown and waits for the page it opens.
		static Page Open(string text)
		{
			Phone.Views(Phone.Shown).OfType<Button>().Single(b => b.Text == text).SendClicked();
			// This waits up to ten seconds for the shown page to stop being busy. ListStore2
			// clears IsBusy after its fetch succeeds or fails.
			Assert.True(SpinWait.SpinUntil(() => !Phone.Shown.IsBusy, 10000));
			return Phone.Shown;
		}

		static ListView List(Page page) => Phone.Views(page).OfType<ListView>().Single();

		[Fact]
		public void StartShowsBothMenusInTabs()
		{
			var tabs = (TabbedPage)Phone.Start().MainPage;

			Assert.Equal(new[] { "Now Playing", "Next Playing" }, tabs.Children.Select(p => p.Title));
			var menus = tabs.Children.Cast<NavigationPage>().Select(n => n.RootPage).ToArray();
			Assert.IsType<Mymenu>(menus[0]);
			Assert.IsType<Mymenu2>(menus[1]);
			// Each of the four shades covers three buttons in turn, giving twelve colours for the
			// twelve buttons.
			var shades = new[] { "F4511E", "FF5722", "FF7043", "FF8A65" }.SelectMany(h => Enumerable.Repeat(Color.FromHex(h), 3));
			foreach (var menu in menus)
			{
				var buttons = Phone.Views(menu).OfType<Button>().ToArray();
				Assert.Equal(new[] { "All Channel", "Movie", "Kids", "Music", "Entertainment", "Lifestyle", "Knowledge", "News", "Sports", "Religion", "Oriental", "Local" }, buttons.Select(b => b.Text));
				Assert.Equal(shades, buttons.Select(b => b.BackgroundColor));
				Assert.All(buttons, b => Assert.Equal((Color.White, FontAttributes.Bold, App.FMedium), (b.TextColor, b.FontAttributes, b.FontSize)));
				Assert.True(Phone.Views(menu).OfType<ActivityIndicator>().Single().IsRunning);
			}
		}

		[Fact]
		public void NowPlayingListsTheCategorysChannelsWithTheirProgrammeOnNow()
		{
			Phone.Start();
			ServeGuide();

			var list = Open("Movie");

			Assert.IsType<ListStore2>(list);
			Assert.Equal("Movie", list.BindingContext);
			Assert.Equal(new[] { "Cinema One: Western", "Film Four: Comedy" }, List(list).ItemsSource);
			// Popping returns to the menu, so the next tap finds the menu's buttons.
			list.Navigation.PopAsync();
			Assert.Equal(new[] { "Cinema One: Western", "Toon Town: Cartoons", "Film Four: Comedy" }, List(Open("All Channel")).ItemsSource);
		}

		[Fact]
		public void NextPlayingListsTheCategorysChannelsWithTheirProgrammeOnNext()
		{
			var tabs = (TabbedPage)Phone.Start().MainPage;
			ServeGuide();
			// Switching tabs makes the second menu the shown page through Phone's
			// CurrentPageChanged handler.
			tabs.CurrentPage = tabs.Children[1];

			var list = Open("Movie");

			Assert.IsType<ListStore3>(list);
			Assert.Equal(new[] { "Cinema One: Thriller", "Film Four: Premiere" }, List(list).ItemsSource);
		}

		[Fact]
		public void UnreachableGuideLeavesTheMessageAndAnEmptyList()
		{
			Phone.Start();

			var list = Open("Kids");

			// Without ServeGuide, HttpClient throws HttpRequestException, so ListStore2 writes
			// this message and never sets ItemsSource.
			Assert.Equal("The TV guide can't be reached.", Phone.Views(list).OfType<Label>().Single().Text);
			Assert.Null(List(list).ItemsSource);
			Assert.False(Phone.Views(list).OfType<ActivityIndicator>().Single().IsRunning);
		}

		[Fact]
		public void InterstitialShowsOnlyForABuyerOnEveryEighthMenu()
		{
			Phone.Start();
			Assert.Equal(("No", 0, 0), (Settings.BuyApp, Settings.ShowAds, Printed("interstitial")));

			Settings.BuyApp = "Buy";
			// Sleep saves Application.Properties through PhoneProperties, and the next Start reads
			// them back from its file.
			Phone.Quit();
			Phone.Start();

			// Mymenu at 0 shows it, Mymenu2 at 1 doesn't.
			Assert.Equal(("Buy", 2, 1), (Settings.BuyApp, Settings.ShowAds, Printed("interstitial")));
		}

		[Fact]
		public void SettingsComeBackAfterTheAppSleeps()
		{
			Phone.Start();
			Settings.BuyApp = "Buy";
			Settings.ShowAds = 6;
			Phone.Quit();
			Phone.Start();
			Assert.Equal(0, Printed("interstitial"));
			Phone.Quit();

			Phone.Start();

			// Each start here adds two to ShowAds, taking it from 6 to 8 and then to 10. Only the
			// second start printed an interstitial.
			Assert.Equal(("Buy", 10, 1), (Settings.BuyApp, Settings.ShowAds, Printed("interstitial")));
		}

		[Fact]
		public void LeavingAMenuButThroughACategoryShowsTheExitAdvert()
		{
			var tabs = (TabbedPage)Phone.Start().MainPage;

			Open("Movie").Navigation.PopAsync();
			// Returning from a category page prints no exit advert, but switching tabs does.
			Assert.Equal(0, Printed("exit advert"));
			tabs.CurrentPage = tabs.Children[1];

			Assert.Equal(1, Printed("exit advert"));
		}

		[Fact]
		public void EachAppearanceOfAMenuIsAPageView()
		{
			var tabs = (TabbedPage)Phone.Start().MainPage;
			Open("News").Navigation.PopAsync();
			tabs.CurrentPage = tabs.Children[1];

			// The first menu appears at start and again on return, and the second appears on the
			// tab switch. All three count under the same name.
			Assert.Equal(3, Printed("page view: evbedor.Mymenu"));
		}
	}
}
