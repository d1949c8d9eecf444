// Stand-in for the phone platform's part of Xamarin.Forms, as on an Android device: its platform services,
// system resources, the store that keeps Application.Properties between runs, and the ad network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Myapp;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Dependency(typeof(PhoneResources))]
[assembly: Dependency(typeof(PhoneProperties))]
[assembly: Dependency(typeof(PhoneAds))]

namespace Myapp
{
	// Work for the main thread runs inline; what the app doesn't call is not supported.
	class PhoneServices : IPlatformServices
	{
		public bool IsInvokeRequired => false;
		public string RuntimePlatform => Device.Android;
		public OSAppTheme RequestedTheme => OSAppTheme.Light;
		public void BeginInvokeOnMainThread(Action action) => action();
		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
			size == NamedSize.Large ? 22 : size == NamedSize.Medium ? 18 : 14;
		public Ticker CreateTicker() => throw new NotSupportedException();
		public string GetHash(string input) => throw new NotSupportedException();
		public string GetMD5Hash(string input) => throw new NotSupportedException();
		public Color GetNamedColor(string name) => throw new NotSupportedException();
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
		public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
		public void OpenUriAction(Uri uri) => throw new NotSupportedException();
		public void QuitApplication() => throw new NotSupportedException();
		public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
	}

	class PhoneResources : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}

	// Keeps Application.Properties in a file beside the program.
	public class PhoneProperties : IDeserializer
	{
		public static readonly string StoreFile = Path.Combine(AppContext.BaseDirectory, "properties.json");

		public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
			Task.FromResult(File.Exists(StoreFile) ? JsonConvert.DeserializeObject<IDictionary<string, object>>(File.ReadAllText(StoreFile)) : null);

		public Task SerializePropertiesAsync(IDictionary<string, object> properties)
		{
			File.WriteAllText(StoreFile, JsonConvert.SerializeObject(properties));
			return Task.CompletedTask;
		}
	}

	// The ad network: prints the advert it would show.
	class PhoneAds : IMyadmobinter
	{
		public void Show() => Console.WriteLine("interstitial");
		public void ShowMe() => Console.WriteLine("exit advert");
	}
}
