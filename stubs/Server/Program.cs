// Stand-in for the school's web server: login.asp checks a pair against a text file and issues a
// session with a session cookie; validarsession.asp answers 1 for a session it issued, else 0.
// Sessions live in memory, so a restart ends them. Each request is logged as one line.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

new Servidor(args.FirstOrDefault() ?? "http://127.0.0.1:5000/escolaexemplo/", args.Skip(1).FirstOrDefault() ?? Servidor.Usuarios).Iniciar();
Thread.Sleep(Timeout.Infinite);

public class Servidor(string prefixo, string arquivoUsuarios)
{
	public static readonly string Usuarios = Path.Combine(AppContext.BaseDirectory, "usuarios.txt");
	readonly HttpListener _ouvinte = new HttpListener { Prefixes = { prefixo } };
	readonly ConcurrentDictionary<string, string> _sessoes = new();

	public void Iniciar()
	{
		_ouvinte.Start();
		Console.WriteLine("Servidor em " + prefixo);
		Task.Run(async () =>
		{
			while (true)
				Responder(await _ouvinte.GetContextAsync());
		});
	}

	public void Parar() => _ouvinte.Close();

	void Responder(HttpListenerContext contexto)
	{
		var (pedido, resposta) = (contexto.Request, contexto.Response);
		var dados = HttpUtility.ParseQueryString(new StreamReader(pedido.InputStream).ReadToEnd());
		var corpo = _sessoes.ContainsKey(pedido.QueryString["session"] ?? "") ? "1" : "0";
		if (pedido.Url.AbsolutePath.EndsWith("/login.asp"))
		{
			var sessao = File.ReadAllLines(arquivoUsuarios).Contains(dados["usuario"] + " " + dados["senha"]) ? Guid.NewGuid().ToString("N") : "";
			if (sessao != "")
				resposta.AppendHeader("Set-Cookie", "session=" + (_sessoes[sessao] = sessao));
			corpo = $"{{\"session\":\"{sessao}\"}}";
		}
		else if (!pedido.Url.AbsolutePath.EndsWith("/validarsession.asp"))
			resposta.StatusCode = 404;
		Console.WriteLine($"{pedido.HttpMethod} {pedido.RawUrl} usuario={dados["usuario"]} uuid={dados["uuid"]}: {resposta.StatusCode} {corpo}");
		resposta.Close(Encoding.UTF8.GetBytes(corpo), false);
	}
}
