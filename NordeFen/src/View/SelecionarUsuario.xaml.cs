/*
 * User-selection page that builds its XAML controls, then binds them to a view model that loads
 * the saved logins.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NordeFen.ViewModel;

namespace NordeFen.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelecionarUsuario : ContentPage
	{
		public SelecionarUsuario()
		{
			InitializeComponent();

			BindingContext = new SelecionarUsuarioViewModel();
		}
	}
}
