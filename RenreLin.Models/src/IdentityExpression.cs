/*
 * Plain settable holder for three expression strings and an example string, all initially null.
 */
namespace RenreLin.Models
{
    public class IdentityExpression
    {
        public string Expression { get; set; }
        public string Expression2 { get; set; }
        public string Expression3 { get; set; }
        public string Example { get; set; }

        public IdentityExpression() { }
    }
}
