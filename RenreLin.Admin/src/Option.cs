/*
 * Holds four strings, a code, value, type and description, that the constructor sets together and
 * public setters can change later.
 */
namespace RenreLin.Admin
{
    public class Option
    {
        public string Code { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public string Desc { get; set; }
        public Option(string code, string value, string type, string desc)
        {
            Code = code;
            Value = value;
            Type = type;
            Desc = desc;
        }
    }
}
