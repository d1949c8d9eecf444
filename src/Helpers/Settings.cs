using System;
using Xamarin.Forms;

namespace Myapp.Helpers
{
	/// <summary>
	/// The app's settings, kept in Application.Current.Properties so that the platform's store carries them between runs.
	/// </summary>
	public static class Settings
	{
		public static string BuyApp
		{
			get { return (string)Get("BuyApp", ""); }
			set { Application.Current.Properties["BuyApp"] = value; }
		}

		// A store may bring a number back as another type, so it is turned back into an int.
		public static int ShowAds
		{
			get { return Convert.ToInt32(Get("ShowAds", 0)); }
			set { Application.Current.Properties["ShowAds"] = value; }
		}

		public static bool ShowMe
		{
			get { return (bool)Get("ShowMe", false); }
			set { Application.Current.Properties["ShowMe"] = value; }
		}

		static object Get(string key, object unset)
		{
			object value;
			return Application.Current.Properties.TryGetValue(key, out value) ? value : unset;
		}
	}
}
