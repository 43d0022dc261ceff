/*
 * Holds one validation message of a given type, optionally tied to an employee and to a container.
 * The four constructors cover each combination of those two.
 */
namespace RenreLin.Models
{
	public class ProcessValidationMessage
	{
		public string Type { get; set; }
		public string Message { get; set; }
		public Employee Employee { get; set; }
		public string Container { get; set; }
		/// <summary>
		/// Appends the container after " - " only when it has non-whitespace text, so "Missing
		/// email" with container "Sales" becomes "Missing email - Sales".
		/// </summary>
		public string MessageContainer => !string.IsNullOrWhiteSpace(this.Container) ? this.Message + " - " + this.Container : this.Message;
		public ProcessValidationMessage(Employee employee, string type, string message)
		{
			this.Employee = employee;
			this.Type = type;
			this.Message = message;
		}
		public ProcessValidationMessage(Employee employee, string type, string message, string container)
		{
			this.Employee = employee;
			this.Type = type;
			this.Message = message;
			this.Container = container;
		}
		public ProcessValidationMessage(string type, string message)
		{
			this.Type = type;
			this.Message = message;
		}
		public ProcessValidationMessage(string type, string message, string container)
		{
			this.Type = type;
			this.Message = message;
			this.Container = container;
		}
	}
}
