/*
 * Android renderer for the shared WebViewEx control that loads its cookie list into the
 * process-wide Android cookie manager when an element attaches or Cookies is set. Each load first
 * clears every stored cookie, so the manager holds only the latest list.
 */
using Android.Webkit;
using NordeFen.Models;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NordeFen.Renders.WebViewEx), typeof(NordeFen.Droid.WebViewExRenderer))]
namespace NordeFen.Droid
{
    public class WebViewExRenderer : WebViewRenderer
    {
        private List<CookieModel> _cookies;

        public List<CookieModel> Cookies
        {
            get
            {
                return _cookies;
            }
            set
            {
                _cookies = value;
                SetCookie(value);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }


        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            var webView = (Renders.WebViewEx)Element;
            // Cookies are applied only on attach; a detach, where NewElement is null, leaves the
            // manager unchanged.
            if (e.NewElement != null)
            {
                SetCookie(webView.Cookies);
            }
        }



        public void SetCookie(List<CookieModel> cookiesList)
        {
           
            var cookieManager = CookieManager.Instance;
            cookieManager.SetAcceptCookie(true);
            cookieManager.RemoveAllCookie();
            foreach (var item in cookiesList)
            {

                // Each cookie is stored under its Domain, with CookieModel's string form as the
                // cookie value.
                cookieManager.SetCookie(item.Domain, item.ToString());
            }

        }
    }
}
