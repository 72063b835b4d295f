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
			
			// The check runs on a fixed address, so the development warning shows only if that
			// literal contains "dev".
			if ("https://www.galremex.com.br/evlelia/".Contains("dev"))
			{
				verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
			}

			BindingContext = new LoginViewModel();
		}
	}
}
