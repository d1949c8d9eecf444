/*
 * Builds a category menu page in Xamarin.Forms: the constructor styles twelve buttons, attaches
 * click handlers and may show an interstitial ad depending on purchase state and a counter. Each
 * click handler passes a fixed category string to CallStore, which pushes a ListStore2 page whose
 * BindingContext is that string. Settings.ShowMe is shared between the lifecycle overrides and
 * CallStore: it is set true whenever the page appears and false just before navigating to a
 * category. OnDisappearing reads it, so the ShowMe ad call runs only when the page is left by some
 * route other than a category button.
 */
using Myapp.Helpers;
using System;
using Xamarin.Forms;

namespace Myapp
{
	public partial class Mymenu : ContentPage
	{
		public Mymenu()
		{           
            InitializeComponent();
            Title = "Now Playing";          
            // Background colors step through four shades in groups of three buttons, from darkest
            // to lightest down the menu.
            Button1.BackgroundColor = Color.FromHex("F4511E");
            Button2.BackgroundColor = Color.FromHex("F4511E");
            Button5.BackgroundColor = Color.FromHex("F4511E");
            Button6.BackgroundColor = Color.FromHex("FF5722");
            Button7.BackgroundColor = Color.FromHex("FF5722");
            Button8.BackgroundColor = Color.FromHex("FF5722");
            Button9.BackgroundColor = Color.FromHex("FF7043");
            Button10.BackgroundColor = Color.FromHex("FF7043");
            Button11.BackgroundColor = Color.FromHex("FF7043");
            Button12.BackgroundColor = Color.FromHex("FF8A65");
            Button13.BackgroundColor = Color.FromHex("FF8A65");
            Button14.BackgroundColor = Color.FromHex("FF8A65");
                      
            Button1.TextColor = Color.FromHex("ffffff");
            Button2.TextColor = Color.FromHex("ffffff");
            Button5.TextColor = Color.FromHex("ffffff");
            Button6.TextColor = Color.FromHex("ffffff");
            Button7.TextColor = Color.FromHex("ffffff");
            Button8.TextColor = Color.FromHex("ffffff");
            Button9.TextColor = Color.FromHex("ffffff");
            Button10.TextColor = Color.FromHex("ffffff");
            Button11.TextColor = Color.FromHex("ffffff");
            Button12.TextColor = Color.FromHex("ffffff");
            Button13.TextColor = Color.FromHex("ffffff");
            Button14.TextColor = Color.FromHex("ffffff");

            // Device.OnPlatform takes its arguments in iOS, Android, Windows Phone order, so iOS
            // and Android get bold App.FMedium and Windows Phone gets bold App.FLarge.
            Button1.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button2.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button5.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button6.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button7.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button8.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button9.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button10.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button11.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button12.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button13.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            Button14.Font = Device.OnPlatform(Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FMedium, FontAttributes.Bold), Font.SystemFontOfSize(App.FLarge, FontAttributes.Bold));
            
            // Handlers are added with += in the constructor, which runs once per page instance, so
            // each button has exactly one subscription.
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
          
            
            
            // Visible labels do not always match the category string sent on click; Button1 shows
            // "All Channel" but Button1_Click passes "All".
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

            // Whether these rectangles are read as proportional or absolute depends on each
            // button's LayoutFlags; Android gets height 1.1 and iOS 1.2, while other platforms
            // keep the bounds they already had.
            if (Device.OS == TargetPlatform.Android)
            {
                AbsoluteLayout.SetLayoutBounds(Button1, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button2, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button5, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button6, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button7, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button8, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button9, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button10, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button11, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button12, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button13, new Rectangle(0.5, 0, 1.5, 1.1f)); 
                AbsoluteLayout.SetLayoutBounds(Button14, new Rectangle(0.5, 0, 1.5, 1.1f)); 

            }
            if (Device.OS == TargetPlatform.iOS)
            {
               
                 AbsoluteLayout.SetLayoutBounds(Button1, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button2, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button5, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button6, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button7, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button8, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button9, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button10, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button11, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button12, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button13, new Rectangle(0.5, 0, 1.5, 1.2f));
                 AbsoluteLayout.SetLayoutBounds(Button14, new Rectangle(0.5, 0, 1.5, 1.2f));
            }
            // Uses the same iOS, Android, Windows Phone argument order as the button fonts, so the
            // loading label matches them in size.
            labelLoading.FontSize = Device.OnPlatform(App.FMedium, App.FMedium, App.FLarge);
            labelLoading.FontAttributes = FontAttributes.Bold;

            // Nothing in this class turns the indicator off again.
            Indi1.IsRunning = true;
            Indi1.IsVisible = true;
            // When BuyApp lacks "Buy" it is normalized to "No" and no ad is shown or counted;
            // otherwise the ad counter below runs.
            if (!Settings.BuyApp.Contains("Buy"))
            { Settings.BuyApp = "No"; }
            else
            { 
               // The ad shows only when the counter is a multiple of 8 before incrementing:
               // starting at 0, it shows on the 1st, 9th and 17th constructions of this page,
               // since ShowAds becomes 1, 9, 17 after those.
               if (Settings.ShowAds % 8 == 0)
               {
                 DependencyService.Get<IMyadmobinter>().Show();
               }
               // The increment follows the check, so the count persisted in Settings is the number
               // of qualifying page constructions so far.
               Settings.ShowAds ++;
             }
		}
        

		/// <summary>
		/// Runs on first display and again whenever the user returns from a pushed ListStore2,
		/// re-arming ShowMe each time.
		/// </summary>
		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Resetting the flag here is what lets a later exit through something other than
			// CallStore trigger the ad in OnDisappearing.
			Settings.ShowMe = true;
			GASConnect.Track_App_Page("evbedor.Mymenu");
		}
		protected override void OnDisappearing()
		{
			// Because CallStore clears ShowMe before pushing, navigating to a category skips this
			// call; leaving the page any other way after it appeared makes the call.
			if (Settings.ShowMe)
			{
				DependencyService.Get<IMyadmobinter>().ShowMe();
			}
			base.OnDisappearing();

		}
		/// <summary>
		/// The search string becomes the BindingContext of a new ListStore2 instance; each click
		/// creates a fresh page rather than reusing one.
		/// </summary>
		private void CallStore(string search)
		{
            // Must happen before PushAsync, since pushing the new page causes this page's
            // OnDisappearing to run and read the flag.
            Settings.ShowMe = false;
			ListStore2 liststore = new ListStore2();
			liststore.BindingContext = search;

			// The returned task is not awaited, so the handler returns before the navigation
			// finishes.
			Navigation.PushAsync(liststore);
		}
		/// <summary>
		/// Each handler below only maps its button to one fixed category string and defers all work
		/// to CallStore.
		/// </summary>
		private void Button1_Click(object sender, EventArgs e)
		{
			CallStore("All");
		}
        private void Button2_Click(object sender, EventArgs e)
        {
            CallStore("Movie");
        }
        private void Button5_Click(object sender, EventArgs e)
        {
            CallStore("Kids");
        }
        private void Button6_Click(object sender, EventArgs e)
        {
            CallStore("Music");
        }
        private void Button7_Click(object sender, EventArgs e)
        {
            CallStore("Entertainment");
        }
        private void Button8_Click(object sender, EventArgs e)
        {
            CallStore("Lifestyle");
        }
        private void Button9_Click(object sender, EventArgs e)
        {
            CallStore("Knowledge");
        }
        private void Button10_Click(object sender, EventArgs e)
        {
            CallStore("News");
        }
        private void Button11_Click(object sender, EventArgs e)
        {
            CallStore("Sports");
        }
        private void Button12_Click(object sender, EventArgs e)
        {
            CallStore("Religion");
        }
        private void Button13_Click(object sender, EventArgs e)
        {
            CallStore("Oriental");
        }
        private void Button14_Click(object sender, EventArgs e)
        {
            CallStore("Local");
        }

        /// <summary>
        /// Scales an integer by App.PMulti and truncates the product toward zero through the int
        /// cast: with PMulti 1.5, 10 gives 15; with 0.75, 10 gives 7.
        /// </summary>
        private int PMultiChange(int source)
        {
            return (int)(source * App.PMulti);
        }
	}
}
