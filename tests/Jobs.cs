using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NordeFen;
using NordeFen.Helpers;
using NordeFen.View;
using Xamarin.Forms;
using Xunit;

// One test a job, through the phone's MainActivity, against the server stand-in on a free port.
public class Jobs
{
	static readonly string Url = $"http://127.0.0.1:{Porta()}/escolaexemplo/";
	static Servidor _servidor;
	readonly StringWriter _saida = new StringWriter();

	// Before the first phone starts, since GlobalSettings reads WEBSERVER_URL once.
	static Jobs() => _servidor = Iniciar();

	public Jobs()
	{
		// On Linux, LocalApplicationData follows XDG_DATA_HOME, so each test starts with an empty
		// database and settings folder.
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
		// Console is process-wide, but tests of one xUnit class run one at a time, so this writer
		// collects this test's output.
		Console.SetOut(_saida);
	}

	static int Porta()
	{
		// Port 0 lets the system pick a free port, which is released again so the server can take
		// it.
		var ouvinte = new TcpListener(IPAddress.Loopback, 0);
		ouvinte.Start();
		var porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
		ouvinte.Stop();
		return porta;
	}

	static Servidor Iniciar()
	{
		Environment.SetEnvironmentVariable("WEBSERVER_URL", Url);
		var servidor = new Servidor(Url, Servidor.Usuarios);
		servidor.Iniciar();
		return servidor;
	}

	static string Session => DependencyService.Get<HttpClientHelper>().Session;

	void Esperar(Func<bool> condicao)
	{
		// Polls up to 100 times, 100 ms apart (about 10 s), then asserts with the captured output
		// as the failure message.
		for (var i = 0; i < 100 && !condicao(); i++)
			Thread.Sleep(100);
		Assert.True(condicao(), _saida.ToString());
	}

	void Esperar<T>() => Esperar(() => Application.Current.MainPage is T);

	void Logar(Telefone telefone, string senha)
	{
		// Sets the Entry whose AutomationId or placeholder is txtUsuario; the last step taps the
		// button whose text or AutomationId is Entrar.
		telefone.Executar("txtUsuario=maria");
		telefone.Executar("txtSenha=" + senha);
		telefone.Executar("Entrar");
	}

	Telefone Logado()
	{
		var telefone = new Telefone();
		telefone.Executar("Novo usuário");
		Logar(telefone, "senha123");
		Esperar<MasterPageView>();
		return telefone;
	}

	[Fact]
	public void Inicio_MostraSelecionarUsuarioEGuardaUuid()
	{
		Assert.Equal("== Selecionar usuário\n[Novo usuário]", new Telefone().Tela());
		var uuid = SettingsKeys.UuidApp;
		Assert.NotEqual("", uuid);
		new Telefone();
		Assert.Equal(uuid, SettingsKeys.UuidApp);
	}

	[Fact]
	public void Login_CancelaRecusaEntraESalva()
	{
		var telefone = new Telefone();
		telefone.Executar("Novo usuário");
		telefone.Executar("Cancelar");
		Esperar<SelecionarUsuario>();
		telefone.Executar("Novo usuário");
		Logar(telefone, "errada");
		Esperar(() => _saida.ToString().Contains("[alert] Login: Usuário ou senha inválidos."));
		Assert.Contains("txtSenha: errada\n[Entrar]", telefone.Tela());
		Logar(telefone, "senha123");
		Esperar<MasterPageView>();
		Assert.Contains($"uuid={SettingsKeys.UuidApp}: 200 {{\"session\":\"{Session}\"}}", _saida.ToString());
	}

	[Fact]
	public void UsuarioSalvo_EntraSemDigitar()
	{
		Logado();
		var telefone = new Telefone();
		telefone.Executar("maria");
		Esperar<MasterPageView>();
	}

	[Fact]
	public void Portal_FicaComSessaoEMandaOutrosEnderecosAoNavegador()
	{
		var telefone = Logado();
		// The session cookie from login has reached the web view's cookie store for the portal
		// address.
		Assert.Contains($"web: {Url}default.asp?app=1&token={Session} (cookies: session={Session})", telefone.Tela());
		DependencyService.Get<XFComponents.Ext.PopupManager>().LoadingPopup("Abrindo");
		telefone.Executar($"open {Url}aluno/");
		telefone.Executar("open https://example.org/a.docx");
		telefone.Executar("open https://example.org/");
		Assert.Contains($"web: {Url}aluno/ ", telefone.Tela());
		Assert.EndsWith("[popup closed] Abrindo\n[browser] https://view.officeapps.live.com/op/view.aspx?src=https%3A%2F%2Fexample.org%2Fa.docx\n[browser] https://example.org/\n", _saida.ToString());
	}

	[Fact]
	public void Notificacoes_AbremNaWebView()
	{
		var telefone = Logado();
		telefone.Executar("Notificações");
		Assert.Contains($"web: {Url}notificacoes.asp?app=1&token={Session} ", telefone.Tela());
	}

	[Fact]
	public void Resume_FicaComSessaoValidaEVoltaSemEla()
	{
		var telefone = Logado();
		telefone.Executar("resume");
		Esperar(() => _saida.ToString().EndsWith(" 200 1\n[popup closed] Carregando...\n"));
		Assert.IsType<MasterPageView>(Application.Current.MainPage);
		// A new server on the same address has no sessions, so the next resume should fail
		// validation and log out.
		_servidor.Parar();
		_servidor = Iniciar();
		telefone.Executar("resume");
		Esperar<SelecionarUsuario>();
		Assert.Equal("", Session);
	}
}
