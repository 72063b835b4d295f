// Stand-in for Xamarin.Forms.Platform.Android, only what the head calls: Forms.Init installs the
// platform services, LoadApplication shows the pages (and their renderers) and prints alerts.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
	}

	public static class Forms
	{
		public static void Init(object activity, Bundle bundle)
		{
			Device.PlatformServices = new Platform.Android.PlatformServices();
			DependencyService.Register<ISystemResourcesProvider, Platform.Android.PlatformServices>();
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class PlatformServices : IPlatformServices, ISystemResourcesProvider
	{
		public bool IsInvokeRequired => false;
		public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
		public string RuntimePlatform => Device.Android;
		/// <summary>
		/// Runs the action at once on the calling thread, unlike Android, which posts it to the
		/// main looper.
		/// </summary>
		public void BeginInvokeOnMainThread(Action action) => action();
		public Ticker CreateTicker() => null;
		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
		public string GetHash(string input) => null;
		public string GetMD5Hash(string input) => null;
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
		public Color GetNamedColor(string name) => Color.Default;
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => null;
		public IIsolatedStorageFile GetUserStoreForApplication() => null;
		/// <summary>
		/// Prints the address instead of opening it in a browser as Android does.
		/// </summary>
		public void OpenUriAction(Uri uri) => Console.WriteLine("[browser] " + uri);
		/// <summary>
		/// Timers never fire here, unlike on Android.
		/// </summary>
		public void StartTimer(TimeSpan interval, Func<bool> callback) { }
		public void QuitApplication() { }
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}

	public class FormsAppCompatActivity
	{
		Application _app;

		/// <summary>
		/// Every alert is answered at once with false and never shown, unlike the Android dialog,
		/// which waits for a tap.
		/// </summary>
		static FormsAppCompatActivity() => MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (p, a) =>
		{
			Console.WriteLine($"[alert] {a.Title}: {a.Message}");
			a.SetResult(false);
		});

		// For the phone: a page is shown; Android creates the activity or brings it back.
		public event Action Shown;
		public void Create() => OnCreate(null);
		public void Resume() => _app.SendResume();

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		protected void LoadApplication(Application app)
		{
			_app = app;
			app.PropertyChanged += (s, e) => { if (e.PropertyName == "MainPage") Mostrar(); };
			Mostrar();
			app.SendStart();
		}

		void Mostrar()
		{
			Habilitar(_app.MainPage);
			Shown?.Invoke();
		}

		static void Habilitar(Element elemento)
		{
			((VisualElement)elemento).IsPlatformEnabled = true;
			(Registrar.Registered.GetHandlerForObject<IRegisterable>(elemento) as WebViewRenderer)?.SetElement((WebView)elemento);
			foreach (var filho in elemento.LogicalChildren)
				Habilitar(filho);
		}
	}

	public class ElementChangedEventArgs<TElement> : EventArgs
	{
		public ElementChangedEventArgs(TElement newElement) => NewElement = newElement;
		public TElement NewElement { get; }
	}

	public class WebViewRenderer : IRegisterable
	{
		public WebView Element { get; private set; }

		public void SetElement(WebView element)
		{
			Element = element;
			element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged(new ElementChangedEventArgs<WebView>(element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<WebView> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}
}
