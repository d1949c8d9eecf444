/*
 * Builds a category menu page whose twelve buttons each open a ListStore3 page bound to one
 * category string. The constructor styles the XAML-declared buttons, wires their Clicked handlers,
 * sets platform-specific layout bounds and may trigger an ad through the IMyadmobinter dependency
 * service. Settings.ShowMe is shared between the lifecycle overrides and CallStore: OnAppearing
 * sets it, CallStore clears it before navigating, and OnDisappearing reads it to decide whether to
 * call ShowMe on the ad service.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

using SQLite.Net.Interop;

using System.Net.Http;
using System.Net.Http.Headers;

using Newtonsoft.Json.Linq;

using Myapp.Helpers;

namespace Myapp
{
	public partial class Mymenu2 : ContentPage
	{
		/// <summary>
		/// Every control used here comes from the XAML, so InitializeComponent must run before any
		/// of the styling or wiring below.
		/// </summary>
		public Mymenu2 ()
		{
			InitializeComponent ();

			Title = "Next Playing";

			// Buttons are shaded in rows of three, with each group of three sharing one background
			// value.
			Button1.BackgroundColor = Color.FromHex ("F4511E");
			Button2.BackgroundColor = Color.FromHex ("F4511E");
			Button5.BackgroundColor = Color.FromHex ("F4511E");
			Button6.BackgroundColor = Color.FromHex ("FF5722");
			Button7.BackgroundColor = Color.FromHex ("FF5722");
			Button8.BackgroundColor = Color.FromHex ("FF5722");
			Button9.BackgroundColor = Color.FromHex ("FF7043");
			Button10.BackgroundColor = Color.FromHex ("FF7043");
			Button11.BackgroundColor = Color.FromHex ("FF7043");
			Button12.BackgroundColor = Color.FromHex ("FF8A65");
			Button13.BackgroundColor = Color.FromHex ("FF8A65");
			Button14.BackgroundColor = Color.FromHex ("FF8A65");

			Button1.TextColor = Color.FromHex ("ffffff");
			Button2.TextColor = Color.FromHex ("ffffff");
			Button5.TextColor = Color.FromHex ("ffffff");
			Button6.TextColor = Color.FromHex ("ffffff");
			Button7.TextColor = Color.FromHex ("ffffff");
			Button8.TextColor = Color.FromHex ("ffffff");
			Button9.TextColor = Color.FromHex ("ffffff");
			Button10.TextColor = Color.FromHex ("ffffff");
			Button11.TextColor = Color.FromHex ("ffffff");
			Button12.TextColor = Color.FromHex ("ffffff");
			Button13.TextColor = Color.FromHex ("ffffff");
			Button14.TextColor = Color.FromHex ("ffffff");

			// Device.OnPlatform takes its arguments in iOS, Android, WinPhone order, so only
			// Windows Phone gets the larger bold font.
			Button1.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button2.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button5.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button6.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button7.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button8.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button9.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button10.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button11.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button12.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button13.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));
			Button14.Font =
		Device.OnPlatform (Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize (App.FLarge, FontAttributes.Bold));

			// Each handler only forwards a fixed category string to CallStore, so adding a
			// category means a button in the XAML, a handler and a subscription here.
			Button1.Clicked += Button1_Click;
			Button2.Clicked += Button2_Click;
			Button5.Clicked += Button5_Click;
			Button6.Clicked += Button6_Click;
			Button7.Clicked += Button7_Click;
			Button8.Clicked += Button8_Click;
			Button9.Clicked += Button9_Click;
			Button10.Clicked += Button10_Click;
			Button11.Clicked += Button11_Click;
			Button12.Clicked += Button12_Click;
			Button13.Clicked += Button13_Click;
			Button14.Clicked += Button14_Click;

			// The caption can differ from the string passed to CallStore; Button1 shows "All
			// Channel" but sends "All".
			Button1.Text = "All Channel";
			Button2.Text = "Movie";
			Button5.Text = "Kids";
			Button6.Text = "Music";
			Button7.Text = "Entertainment";
			Button8.Text = "Lifestyle";
			Button9.Text = "Knowledge";
			Button10.Text = "News";
			Button11.Text = "Sports";
			Button12.Text = "Religion";
			Button13.Text = "Oriental";
			Button14.Text = "Local";


			// Only Windows Phone and iOS get new layout bounds, differing only in height (1.1
			// versus 1.2); Android keeps whatever bounds the XAML sets.
			if (Device.OS == TargetPlatform.WinPhone) {


				AbsoluteLayout.SetLayoutBounds (Button1, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button2, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button5, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button6, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button7, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button8, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button9, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button10, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button11, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button12, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button13, new Rectangle (0.5, 0.0, 1.5, 1.1f));
				AbsoluteLayout.SetLayoutBounds (Button14, new Rectangle (0.5, 0.0, 1.5, 1.1f));

			}

			if (Device.OS == TargetPlatform.iOS) {



				AbsoluteLayout.SetLayoutBounds (Button1, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button2, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button5, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button6, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button7, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button8, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button9, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button10, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button11, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button12, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button13, new Rectangle (0.5, 0.0, 1.5, 1.2f));
				AbsoluteLayout.SetLayoutBounds (Button14, new Rectangle (0.5, 0.0, 1.5, 1.2f));

			}

			// The loading label follows the same platform split as the button fonts.
			labelLoading.FontSize = Device.OnPlatform (App.FMedium, App.FMedium, App.FLarge);
			labelLoading.FontAttributes = FontAttributes.Bold;

			// The activity indicator is started and shown when the page is built; nothing in this
			// class stops or hides it.
			Indi1.IsRunning = true;
			Indi1.IsVisible = true;


			// Any BuyApp value lacking the substring "Buy" is normalised to "No" and no ad logic
			// runs on this branch.
			if (!Settings.BuyApp.Contains ("Buy")) {
				Settings.BuyApp = "No";
			} else {
				// ShowAds counts visits and Show fires when the count is a multiple of 8 before
				// the increment: 0 shows, 1 to 7 do not, 8 shows, so the first visit also shows.
				if (Settings.ShowAds % 8 == 0) {
					DependencyService.Get<IMyadmobinter> ().Show ();
				}
				Settings.ShowAds++;
			}

		}


		protected override void OnAppearing () {
			
			base.OnAppearing();
			// Re-arms the flag on every appearance, including the return from a ListStore3 page
			// that cleared it in CallStore.
			Settings.ShowMe = true;
			GASConnect.Track_App_Page ("evbedor.Mymenu");

		}


		/// <summary>
		/// ShowMe on the ad service runs only when the page leaves by some route other than
		/// CallStore.
		/// </summary>
		protected override void OnDisappearing()
		{
			if (Settings.ShowMe) {
				DependencyService.Get<IMyadmobinter> ().ShowMe ();
			}
			base.OnDisappearing();
		}




		/// <summary>
		/// Shared by all category handlers, it passes the category to the new page as its
		/// BindingContext rather than through a constructor argument.
		/// </summary>
		void CallStore(string search) {

				// This has to happen before PushAsync, because pushing the page makes this page
				// disappear and OnDisappearing reads the flag at that point.
				Settings.ShowMe = false;
				var page = new ListStore3 ();
				page.BindingContext = search;
				// The push is not awaited, so CallStore returns before navigation finishes.
				Navigation.PushAsync (page);
		}

		// Event handler

		void Button1_Click(object sender, EventArgs e) {
			CallStore ("All");
		}

		void Button2_Click(object sender, EventArgs e) {
			CallStore ("Movie");
		}

		void Button5_Click(object sender, EventArgs e) {
			CallStore ("Kids");
		}

		void Button6_Click(object sender, EventArgs e) {
			CallStore ("Music");
		}

		void Button7_Click(object sender, EventArgs e) {
			CallStore ("Entertainment");
		}

		void Button8_Click(object sender, EventArgs e) {
			CallStore ("Lifestyle");
		}

		void Button9_Click(object sender, EventArgs e) {
			CallStore ("Knowledge");
		}

		void Button10_Click(object sender, EventArgs e) {
			CallStore ("News");
		}

		void Button11_Click(object sender, EventArgs e) {
			CallStore ("Sports");
		}

		void Button12_Click(object sender, EventArgs e) {
			CallStore ("Religion");
		}

		void Button13_Click(object sender, EventArgs e) {
			CallStore ("Oriental");
		}

		void Button14_Click(object sender, EventArgs e) {
			CallStore ("Local");
		}





		/// <summary>
		/// Scales a value by App.PMulti and casts the product to int, so a fractional result is
		/// truncated toward zero; with PMulti at 1.5, 10 gives 15 and 7 gives 10.
		/// </summary>
		int PMultiChange(int source )
		{ 
			return (int)(source * App.PMulti);
		}



	}
}
