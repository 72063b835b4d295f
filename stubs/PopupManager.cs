// Stand-in for XFComponents.Ext.PopupManager: a stack of open popups, each shown as a line of text.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(XFComponents.Ext.PopupManager))]
namespace XFComponents.Ext
{
	public class PopupManager
	{
		readonly Stack<string> _abertos = new Stack<string>();

		public Task LoadingPopup(string texto)
		{
			_abertos.Push(texto);
			Console.WriteLine("[popup] " + texto);
			return Task.CompletedTask;
		}

		public void ClosePopup()
		{
			if (_abertos.Count > 0)
				Console.WriteLine("[popup closed] " + _abertos.Pop());
		}

		public void CloseAllPopup()
		{
			while (_abertos.Count > 0)
				ClosePopup();
		}
	}
}
