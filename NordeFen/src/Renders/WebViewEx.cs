/*
 * WebView whose Cookies property hides the base CookieContainer with a bindable CookieModel list,
 * so cookies can be bound from a view model.
 */
using System.Collections.Generic;
using NordeFen.Models;
using Xamarin.Forms;

namespace NordeFen.Renders
{
	public class WebViewEx : WebView
	{
		public static new readonly BindableProperty CookiesProperty = BindableProperty.Create(nameof(Cookies), typeof(List<CookieModel>), typeof(WebViewEx));

		public new List<CookieModel> Cookies
		{
			get => (List<CookieModel>)GetValue(CookiesProperty);
			set => SetValue(CookiesProperty, value);
		}
	}
}
