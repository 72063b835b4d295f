// Stand-in for the Android (Mono.Android) types that the head calls; CookieManager really keeps the
// cookies it is given, by address.
using System;
using System.Net;

namespace Android.OS
{
	public class Bundle { }
}

namespace Android.App
{
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}
}

namespace Android.Webkit
{
	public class CookieManager
	{
		CookieContainer _cookies = new CookieContainer();

		public static CookieManager Instance { get; } = new CookieManager();
		public void SetAcceptCookie(bool accept) { }
		public void RemoveAllCookie() => _cookies = new CookieContainer();
		public void SetCookie(string url, string value) => _cookies.SetCookies(new Uri(url), value);
		public string GetCookie(string url) => _cookies.GetCookieHeader(new Uri(url));
	}
}
