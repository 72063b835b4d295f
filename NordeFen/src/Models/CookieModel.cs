/*
 * One cookie as name, value and domain. ToString gives "name=value".
 */
namespace NordeFen.Models
{
	public class CookieModel
	{
		public string Domain { get; set; }
		public string Name { get; set; }
		public string Value { get; set; }

		public override string ToString() => Name + "=" + Value;
	}
}
