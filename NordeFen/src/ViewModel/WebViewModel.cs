/*
 * Supplies the portal page address, built from the server URL and the shared client's session
 * token, plus that client's cookies. The notifications command points the address at another page.
 */
using System.Collections.Generic;
using System.Windows.Input;
using NordeFen.Helpers;
using NordeFen.Models;
using Xamarin.Forms;

namespace NordeFen.ViewModel
{
	public class WebViewModel : BindableObject
	{
		private readonly HttpClientHelper _httpClientHelper = DependencyService.Get<HttpClientHelper>();
		private string _url;

		public WebViewModel()
		{
			Url = Pagina("default");
			CmdOpenNotifications = new Command(() => Url = Pagina("notificacoes"));
		}

		public string Title => GlobalSettings.AppName;

		public string Url
		{
			get => _url;
			set
			{
				_url = value;
				OnPropertyChanged();
			}
		}

		public List<CookieModel> Cookies => _httpClientHelper.Cookies;

		public string IconeNotification => "notificacao.png";

		public ICommand CmdOpenNotifications { get; }

		/// <summary>
		/// For example, server ".../escolaexemplo/" and session "abc" give
		/// ".../escolaexemplo/default.asp?app=1&amp;token=abc".
		/// </summary>
		private string Pagina(string nome) => GlobalSettings.WebServerUrl + nome + ".asp?app=1&token=" + _httpClientHelper.Session;
	}
}
