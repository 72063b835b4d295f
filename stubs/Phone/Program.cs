// Stand-in phone: creates MainActivity as Android does, prints the screen as text after each change
// and input line; input as the README says, end of input quits.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Webkit;
using NordeFen.Droid;
using Xamarin.Forms;

var telefone = new Telefone();
for (string linha; (linha = Console.ReadLine()) != null; Console.WriteLine(telefone.Tela()))
	try { telefone.Executar(linha.Trim()); }
	catch (InvalidOperationException) { Console.WriteLine("? nada na tela com esse nome: " + linha); }

public class Telefone
{
	readonly MainActivity _atividade = new MainActivity();
	(WebView, string) _carregado;
	string _endereco;

	public Telefone()
	{
		_atividade.Shown += () => Console.WriteLine(Tela());
		_atividade.Create();
	}

	static Page Pagina => Application.Current.MainPage is NavigationPage n ? n.CurrentPage : Application.Current.MainPage;

	static IEnumerable<Element> Visiveis(Element e) => e is VisualElement v && !v.IsVisible ? new Element[0] : e.LogicalChildren.SelectMany(Visiveis).Prepend(e);

	public void Executar(string linha)
	{
		var itens = Visiveis(Pagina).ToList();
		var partes = linha.Split('=', 2);
		if (linha == "resume")
			_atividade.Resume();
		else if (linha.StartsWith("open "))
			Abrir(itens.OfType<WebView>().First(), linha.Substring(5));
		else if (partes.Length == 2)
			itens.OfType<Entry>().First(e => (e.AutomationId ?? e.Placeholder) == partes[0]).Text = partes[1];
		else if (itens.OfType<Button>().FirstOrDefault(b => b.Text == linha || b.AutomationId == linha) is IButtonController botao)
			botao.SendClicked();
		else
			((IMenuItemController)Pagina.ToolbarItems.First(t => t.Text == linha)).Activate();
	}

	// As Android's WebView loads a page.
	void Abrir(WebView web, string url)
	{
		var navegando = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, url);
		web.SendNavigating(navegando);
		if (navegando.Cancel)
			return;
		_endereco = url;
		// The page is never fetched. Navigated reports Success at once, whereas a real Android
		// WebView reports only after loading and gives Failure on errors.
		web.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, url, WebNavigationResult.Success));
	}

	public string Tela()
	{
		lock (this)
		{
			var pagina = Pagina;
			var linhas = new List<string> { "== " + pagina.Title };
			foreach (var elemento in Visiveis(pagina))
				if (elemento is Label label && label.Text != "")
					linhas.Add(label.Text);
				else if (elemento is Entry entry)
					linhas.Add($"{entry.AutomationId ?? entry.Placeholder}: {entry.Text}");
				else if (elemento is Button button)
					linhas.Add($"[{button.Text}]");
				else if (elemento is Image)
					linhas.Add("(image)");
				else if (elemento is WebView web)
				{
					if ((web, (web.Source as UrlWebViewSource)?.Url) is var fonte && fonte != _carregado)
					{
						_carregado = fonte;
						_endereco = "about:blank";
						Abrir(web, fonte.Item2);
					}
					linhas.Add($"web: {_endereco} (cookies: {CookieManager.Instance.GetCookie(_endereco)})");
				}
			linhas.AddRange(pagina.ToolbarItems.Select(t => $"[{t.Text}]"));
			return string.Join("\n", linhas);
		}
	}
}
