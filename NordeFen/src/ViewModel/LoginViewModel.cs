/*
 * View model of the login form. CmdLogar sends the typed user and password; on success it saves
 * them and swaps in the portal page, and otherwise it shows an alert. CmdFechar goes back to user
 * selection.
 */
using System.Windows.Input;
using NordeFen.Helpers;
using NordeFen.Models;
using NordeFen.View;
using Xamarin.Forms;

namespace NordeFen.ViewModel
{
	public class LoginViewModel : BindableObject
	{
		private bool _isLogando;

		public LoginViewModel()
		{
			CmdLogar = new Command(async () =>
			{
				// Hides the inputs while waiting. It is not reset on success, because the whole
				// page is replaced.
				IsLogando = true;
				if (await DependencyService.Get<HttpClientHelper>().Logar(Usuario, Senha))
				{
					DatabaseHelper.GetConnection().InsertOrReplace(new UsuarioLoginModel { Usuario = Usuario, Senha = Senha });
					Application.Current.MainPage = new MasterPageView();
				}
				else
				{
					IsLogando = false;
					await Application.Current.MainPage.DisplayAlert("Login", "Usuário ou senha inválidos.", "OK");
				}
			});
		}

		/// <summary>
		/// These are plain properties without change notice, so setting them in code does not
		/// refresh any bound control.
		/// </summary>
		public string Usuario { get; set; }
		public string Senha { get; set; }

		public bool IsLogando
		{
			get => _isLogando;
			set
			{
				_isLogando = value;
				OnPropertyChanged();
				OnPropertyChanged(nameof(IsHiddenInputs));
			}
		}

		public bool IsHiddenInputs => !IsLogando;

		public ICommand CmdLogar { get; }

		public ICommand CmdFechar { get; } = new Command(() => Application.Current.MainPage = new SelecionarUsuario());
	}
}
