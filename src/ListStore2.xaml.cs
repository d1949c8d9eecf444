using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace Myapp
{
	/// <summary>
	/// Lists the guide's channels of the category in BindingContext ("All": every channel), each with its programme on now.
	/// </summary>
	public partial class ListStore2 : ContentPage
	{
		public ListStore2()
		{
			InitializeComponent();
		}

		// The guide's field shown beside each channel.
		protected virtual string Programme => "Now";

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			var search = (string)BindingContext;
			Title = search;
			IsBusy = true;
			Indi1.IsRunning = true;
			try
			{
				var guide = JArray.Parse(await new HttpClient().GetStringAsync(App.GuideUrl));
				List1.ItemsSource = guide.Where(c => search == "All" || (string)c["Category"] == search)
					.Select(c => c["Channel"] + ": " + c[Programme]).ToList();
				labelLoading.Text = "";
			}
			catch (HttpRequestException)
			{
				labelLoading.Text = "The TV guide can't be reached.";
			}
			IsBusy = false;
			Indi1.IsRunning = false;
		}
	}
}
