using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NordeFen.ViewModel;

namespace NordeFen.View
{	
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Login : ContentPage
	{

        /// <summary>
        /// Login Construtor
        /// </summary>
		public Login ()
		{
			InitializeComponent();
			
			// The development warning shows when the server address contains "dev".
			if (GlobalSettings.WebServerUrl.Contains("dev"))
			{
				verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
			}

			BindingContext = new LoginViewModel();
		}
	}
}
