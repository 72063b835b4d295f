/*
 * Navigation page whose root is a new WebView page.
 */
using Xamarin.Forms;

namespace NordeFen.View
{
	public class MasterPageView : NavigationPage
	{
		public MasterPageView() : base(new WebView())
		{
		}
	}
}
