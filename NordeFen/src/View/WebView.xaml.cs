/*
 * Hosts the app's web content in a page bound to WebViewModel and decides per navigation whether a
 * link loads inside the view or opens in the device browser. Server links with no extension or
 * carrying the asp app token load inside the view; other links are opened externally unless they
 * contain "navigation.to". After each completed navigation any open popups are closed.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NordeFen.Renders;
using NordeFen.ViewModel;
using System.IO;
using XFComponents.Ext;

namespace NordeFen.View
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WebView : ContentPage
	{
	    private readonly PopupManager _popupManager;

		public WebView ()
		{
			InitializeComponent();

			BindingContext = new WebViewModel();

		    _popupManager = DependencyService.Get<PopupManager>();
		}

	    protected override bool OnBackButtonPressed()
	    {
	        // Consuming the hardware back press keeps this page from being popped.
	        return true;
	    }

	    private void WebViewUi_Navigating(object sender, WebNavigatingEventArgs e)
	    {
	        var extensao = Path.GetExtension(e.Url);

            if(extensao.Contains(".asp?app=1&token=") && e.Url.StartsWith(GlobalSettings.WebServerUrl))
            {
                    
            }
            else if (extensao == "" && e.Url.StartsWith(GlobalSettings.WebServerUrl))
            {
                    
            }
            else
            {
                if (!e.Url.Contains("navigation.to"))
                {
                    // Cancelling first stops the web view from loading the link itself.
                    e.Cancel = true;
                    // Office files go to the online viewer with the encoded address as its source parameter.
                    if (extensao == ".doc" || extensao == ".docx" || extensao == ".ppt" || extensao == ".pptx" ||
                        extensao == ".xls" || extensao == ".xlsx")
                    {
                        AbrirPaginaNoNavegador("https://view.officeapps.live.com/op/view.aspx?src=" + Uri.EscapeDataString(e.Url));
                    }
                    else
                    {
                        AbrirPaginaNoNavegador(e.Url);
                    }
                }
            }
        }

	    private async void AbrirPaginaNoNavegador(string url)
	    {
	        Device.OpenUri(new Uri(url));    
          
        }

	    private void WebViewUi_OnNavigated(object sender, WebNavigatedEventArgs e)
	    {
	        _popupManager.CloseAllPopup();
	    }
	}
}
