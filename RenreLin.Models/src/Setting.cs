/*
 * Code/value pair with a type tag, built empty or from its code.
 */
namespace RenreLin.Models
{
	public class Setting
	{
		public string Code { get; set; }
		public string Value { get; set; }
		public string Type { get; set; }
		public Setting(string code)
		{
			this.Code = code;
		}
		public Setting() { }
	}
}
