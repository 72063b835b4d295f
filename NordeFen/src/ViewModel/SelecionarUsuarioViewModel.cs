using System.Collections.Generic;
using System.Windows.Input;
using NordeFen.Helpers;
using NordeFen.Models;
using NordeFen.View;
using Xamarin.Forms;

namespace NordeFen.ViewModel
{
	public class SelecionarUsuarioViewModel
	{
		public List<UsuarioLoginModel> Usuarios { get; } = DatabaseHelper.GetConnection().Table<UsuarioLoginModel>().ToList();

		// A saved login goes through the same login as the form, with its saved password.
		public ICommand CmdSelecionar { get; } = new Command<UsuarioLoginModel>(u => new LoginViewModel { Usuario = u.Usuario, Senha = u.Senha }.CmdLogar.Execute(null));

		public ICommand CmdNovo { get; } = new Command(() => Application.Current.MainPage = new Login());
	}
}
