/*
 * Sets up the local login table, opens on the user-selection page and makes sure an app identifier
 * exists. When the app resumes on the master page, it shows a loading popup while it checks the
 * session with the server.
 */
using NordeFen.Helpers;
using NordeFen.Models;
using NordeFen.View;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeFen
{
	public partial class App : Application
	{
        private readonly HttpClientHelper _httpClientHelper;
        private readonly XFComponents.Ext.PopupManager _popupManager;

		public App()
		{
			InitializeComponent();
            // Runs before MainPage is assigned, so the login table is created before the first
            // page is built.
            StartDatabases();
			MainPage = new SelecionarUsuario();
            _httpClientHelper = DependencyService.Get<HttpClientHelper>();
            _popupManager = DependencyService.Get<XFComponents.Ext.PopupManager>();
        }

        private void StartDatabases()
        {
            var conn = DatabaseHelper.GetConnection();
            conn.CreateTable<UsuarioLoginModel>();
        }

        protected override void OnStart()
        {
            // A new GUID is made only while the stored value is empty; an existing identifier is
            // kept.
            if (SettingsKeys.UuidApp == "")
            {
                SettingsKeys.UuidApp = Guid.NewGuid().ToString();
            }
        }

        protected override async void OnResume()
        {
            // The session check runs only when the current page is the master page.
            if (MainPage.GetType() == typeof(MasterPageView))
            {
                await _popupManager.LoadingPopup("Carregando...");
                await CheckLogin();
                _popupManager.ClosePopup();
            }
        }

        async Task CheckLogin()
        {
            // A result of zero swaps back to user selection and empties the session value.
            if (await _httpClientHelper.ValidarSession() == 0)
            {
                MainPage = new SelecionarUsuario();
                _httpClientHelper.Session = "";
            }
        }
    }
}
