/*
 * Keeps one HTTP client for the school server with its own cookie jar, so cookies set by responses
 * such as login are kept for later calls and can be handed on as CookieModel values. Logar posts
 * the credentials and app uuid and stores the returned session string, which ValidarSession then
 * sends back. The assembly Dependency attribute lets DependencyService.Get hand out one shared
 * instance, and with it one shared session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using NordeFen.Models;
using Xamarin.Forms;

[assembly: Dependency(typeof(NordeFen.Helpers.HttpClientHelper))]
namespace NordeFen.Helpers
{
	public class HttpClientHelper
	{
		private readonly CookieContainer _cookies = new CookieContainer();
		private readonly HttpClient _client;

		public HttpClientHelper()
		{
			_client = new HttpClient(new HttpClientHandler { CookieContainer = _cookies }) { BaseAddress = new Uri(GlobalSettings.WebServerUrl) };
		}

		public string Session { get; set; } = "";

		public List<CookieModel> Cookies => _cookies.GetCookies(_client.BaseAddress).Cast<Cookie>()
			.Select(c => new CookieModel { Domain = GlobalSettings.WebServerUrl, Name = c.Name, Value = c.Value }).ToList();

		public async Task<bool> Logar(string usuario, string senha)
		{
			var dados = new FormUrlEncodedContent(new Dictionary<string, string> { ["usuario"] = usuario, ["senha"] = senha, ["uuid"] = SettingsKeys.UuidApp });
			// The path is resolved against BaseAddress, which needs a trailing slash:
			// ".../escolaexemplo/" gives ".../escolaexemplo/login.asp", while ".../escolaexemplo"
			// would give ".../login.asp".
			var resposta = await _client.PostAsync("login.asp", dados);
			Session = (string)JObject.Parse(await resposta.Content.ReadAsStringAsync())["session"];
			return Session != "";
		}

		public async Task<int> ValidarSession()
		{
			return int.Parse(await _client.GetStringAsync("validarsession.asp?session=" + Uri.EscapeDataString(Session)));
		}
	}
}
