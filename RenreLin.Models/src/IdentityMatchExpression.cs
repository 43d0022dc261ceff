/*
 * Pairs a directory attribute name with a match expression. The attribute's display name is
 * resolved by reflecting over a fresh Entra or AD user object chosen by TargetType. Name and
 * FullName repeat this lookup on every read; FullName appends the raw attribute name in
 * parentheses.
 */
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using RenreLin.Models.Target;
using RenreLin.Models.Target.Entra;
using RenreLin.Models.Target.AD;
namespace RenreLin.Models {
	public class IdentityMatchExpression {
		public int Id { get; set; }
		public int MappingId { get; set; }
		public string LDAPAttribute { get; set; }
		public string Expression { get; set; }
		public string ExpressionResult { get; set; }
		public string SourceType { get; set; }
		public string TargetType { get; set; }
		public string Name {
			get {
				if(string.IsNullOrEmpty(LDAPAttribute))
					return string.Empty;
				IUser instance;
				// Only the exact string "entra" selects the Entra user type; any other value,
				// including null, falls back to AD.
				if(TargetType == "entra")
					instance = new EntraUser("pro");
				else
					instance = new ADUser("pro");
				// Hyphens become underscores, so an attribute such as employee-id maps to a
				// property named employee_id; an attribute with no such property gives an empty
				// name.
				var prop = instance.GetType().GetProperty(this.LDAPAttribute.Replace("-", "_"));
				if(prop == null)
					return string.Empty;
				// SingleOrDefault throws if a property carries more than one DisplayAttribute; a
				// property without one gives an empty name.
				var attribute = prop.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
				if(attribute == null)
					return string.Empty;
				return attribute.Name;
			}
		}
		public string FullName {
			get {
				if(string.IsNullOrEmpty(LDAPAttribute))
					return string.Empty;
				IUser instance;
				if(TargetType == "entra")
					instance = new EntraUser("pro");
				else
					instance = new ADUser("pro");
				var prop = instance.GetType().GetProperty(this.LDAPAttribute.Replace("-", "_"));
				if(prop == null)
					return string.Empty;
				var attribute = prop.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
				if(attribute == null)
					return string.Empty;
				return attribute.Name + " (" + this.LDAPAttribute + ")";
			}
		}
		public IdentityMatchExpression() {

		}
		public IdentityMatchExpression(string sourceType, string targetType, string ldapAttribute, string expression) {
			this.SourceType = sourceType;
			this.TargetType = targetType;
			this.LDAPAttribute = ldapAttribute;
			this.Expression = expression;
		}
		public IdentityMatchExpression(string sourceType, string targetType, string ldapAttribute, string expression, string expressionResult) {
			this.SourceType = sourceType;
			this.TargetType = targetType;
			this.LDAPAttribute = ldapAttribute;
			this.Expression = expression;
			this.ExpressionResult = expressionResult;
		}
	}
}
