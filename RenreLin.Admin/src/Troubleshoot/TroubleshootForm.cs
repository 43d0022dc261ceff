/*
 * Reads one employee record from a TALMENEX Ready or Pro source and writes a single email or phone
 * value back to it. The constructor picks the backend from environment.SourceType and fills the
 * Operation list with items whose Value encodes the target field. Get fetches and shows the record
 * and enables Send. Send asks for confirmation, calls the matching writer service and shows the
 * outcome. Changing the operation or the identifier runs ResetResults, so every Send follows a
 * fresh Get for the same record and field. SetBusy locks the inputs while a call is in flight.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using RenreLin.TALMENEXService.Pro;
using RenreLin.TALMENEXService.Ready;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.Troubleshoot
{
	public partial class TroubleshootForm : RadForm
	{
		private readonly Models.Environment _environment;
		private readonly bool _isReady;
		/// <summary>
		/// The field's value read by a Ready Get, passed as the old value on Send. It stays null
		/// after a Pro Get, or when the node is missing.
		/// </summary>
		private string _currentValue;

		private System.ComponentModel.IContainer components;
		private RadPageView ScenarioPageView;
		private RadPageViewPage WritebackPage;
		private RadLabel OperationLabel;
		private RadDropDownList Operation;
		private RadLabel IdentifierLabel;
		private RadTextBox Identifier;
		private RadLabel NewValueLabel;
		private RadTextBox NewValue;
		private RadButton GetButton;
		private RadButton SendButton;
		private RadLabel PayloadLabel;
		private RadTextBox Payload;
		private RadLabel ResponseLabel;
		private RadTextBox Response;
		private Telerik.WinControls.Themes.MaterialTheme materialTheme1;

		public TroubleshootForm(Models.Environment environment)
		{
			InitializeComponent();

			_environment = environment;
			// Any source type other than "ready" (case-insensitive) is handled as TALMENEX Pro.
			_isReady = string.Equals(environment.SourceType, "ready", StringComparison.OrdinalIgnoreCase);

			Text = "Troubleshoot - " + environment.Description;

			if (_isReady)
			{
				IdentifierLabel.Text = "Account ID";
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Primary Email") { Value = "Person.PrimaryEmail" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Secondary Email") { Value = "Person.SecondaryEmail" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Work Phone") { Value = "Person.WorkPhone" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Cell Phone") { Value = "Person.CellPhone" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Home Phone") { Value = "Person.HomePhone" });
			}
			else
			{
				IdentifierLabel.Text = "Employee Number";
				// Pro values are "prefix|field". The prefix (us, global, phone) picks the lookup
				// and the email region, and the part after the bar is the field name handed to the
				// writer.
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Email - USA/Canada") { Value = "us|Person.EmailAddress" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Alternate Email - USA/Canada") { Value = "us|Person.EmailAddressAlternate" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Email - Global") { Value = "global|Person.EmailAddress" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Alternate Email - Global") { Value = "global|Person.EmailAddressAlternate" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Work Phone") { Value = "phone|Employment.WorkPhoneNumber" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Home Phone") { Value = "phone|Person.HomePhone" });
				Operation.Items.Add(new Telerik.WinControls.UI.RadListDataItem("Work Phone Extension") { Value = "phone|Employment.WorkPhoneExtension" });
			}

			// This is set before the handler below is attached, so the default selection does not
			// trigger a reset.
			Operation.SelectedIndex = 0;
			Operation.SelectedIndexChanged += (s, e) => ResetResults();
			// Editing the identifier does the same, so a write never reuses a value read for a
			// different record.
			Identifier.TextChanged += (s, e) => ResetResults();
		}

		private string SelectedOperation
		{
			get
			{
				// This is null when no item is selected; the Split calls in Get and Send would
				// then throw into their catch blocks.
				return (Operation.SelectedItem?.Value as string);
			}
		}

		private void ResetResults()
		{
			_currentValue = null;
			Payload.Text = string.Empty;
			Response.Text = string.Empty;
			// Send is enabled again only by a successful Get.
			SendButton.Enabled = false;
		}

		private async void GetButton_Click(object sender, EventArgs e)
		{
			string id = Identifier.Text?.Trim();

			// A blank identifier only writes a message and leaves the previous results in place.
			if (string.IsNullOrWhiteSpace(id))
			{
				Payload.Text = IdentifierLabel.Text + " is required.";
				return;
			}

			// The reset comes before SetBusy, so Send ends up enabled only if a branch below sets
			// it during the call.
			ResetResults();
			SetBusy(true);

			try
			{
				if (_isReady)
				{
					ReadyAPIWriterService service = new ReadyAPIWriterService(_environment.SourceInfo);
					string xml = await service.GetEmployeeAsync(id);

					if (string.IsNullOrWhiteSpace(xml))
					{
						Payload.Text = "No employee record was returned. Check the Account ID and the TALMENEX Ready connection.";
						return;
					}

					_currentValue = ExtractReadyValue(xml, SelectedOperation);
					Payload.Text = PrettyXml(xml);
					SendButton.Enabled = true;
				}
				else
				{
					ProAPIWriterService service = new ProAPIWriterService(_environment.SourceInfo);

					// Login runs only when there is no token yet, on a thread-pool task so the UI
					// thread keeps running.
					if (string.IsNullOrEmpty(_environment.SourceInfo.Token))
					{
						await Task.Run(() => service.Login());
					}

					string[] parts = SelectedOperation.Split('|');
					object record;

					// us goes to FindPersonAsync, global to FindGlobalEmployeeAsync, and any other
					// prefix (phone) to FindEmployeePhoneAsync.
					if (parts[0] == "us")
					{
						record = await service.FindPersonAsync(id);
					}
					else if (parts[0] == "global")
					{
						record = await service.FindGlobalEmployeeAsync(id);
					}
					else
					{
						record = await service.FindEmployeePhoneAsync(id);
					}

					if (record == null)
					{
						// Trim drops the trailing space when LastApiResponse is empty.
						Payload.Text = ("No record was returned for employee number " + id + ". " + service.LastApiResponse).Trim();
						return;
					}

					// The Pro branch sets no _currentValue, because the Pro write calls below take
					// no old value.
					Payload.Text = SerializeDataContract(record);
					SendButton.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				// Send stays disabled here, since ResetResults already cleared it.
				Payload.Text = "Get failed: " + ex.Message;
			}
			finally
			{
				SetBusy(false);
			}
		}

		private async void SendButton_Click(object sender, EventArgs e)
		{
			// Send re-reads the identifier; an edit made after Get disables Send until Get runs
			// again.
			string id = Identifier.Text?.Trim();
			// A blank new value is allowed, and the confirmation shows it as "(blank)".
			string newValue = NewValue.Text?.Trim();

			DialogResult confirm = MessageBox.Show(this,
				"This will write to TALMENEX " + (_isReady ? "Ready" : "Pro")
				+ "." + Environment.NewLine + Environment.NewLine +
				"Operation: " + Operation.Text + Environment.NewLine +
				IdentifierLabel.Text + ": " + id + Environment.NewLine +
				"New value: " + (string.IsNullOrEmpty(newValue) ? "(blank)" : newValue) + Environment.NewLine + Environment.NewLine +
				"Continue?",
				"Send writeback",
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Warning);

			if (confirm != DialogResult.OK)
			{
				return;
			}

			SetBusy(true);

			try
			{
				bool success;
				string raw;

				if (_isReady)
				{
					ReadyAPIWriterService service = new ReadyAPIWriterService(_environment.SourceInfo);
					string operation = SelectedOperation;

					// Ready routes the two email operations to the email update; everything else
					// is treated as a phone field.
					if (operation == "Person.PrimaryEmail" || operation == "Person.SecondaryEmail")
					{
						success = await service.UpdateEmployeeEmailAsync(id, id, _currentValue, newValue, operation);
					}
					else
					{
						success = await service.UpdateEmployeeTelephoneAsync(id, id, _currentValue, newValue, operation, "Troubleshoot");
					}

					raw = service.LastApiResponse;
				}
				else
				{
					ProAPIWriterService service = new ProAPIWriterService(_environment.SourceInfo);
					string[] parts = SelectedOperation.Split('|');

					// The Pro writer receives an Employee that carries only the employee ID and an
					// empty Location.
					Models.Employee employee = new Models.Employee(_environment.SourceType, _environment.TargetType)
					{
						Person = new Models.Source.Pro.Person { EmployeeId = id },
						Location = new Models.Source.Pro.Location()
					};

					if (parts[0] == "phone")
					{
						success = await service.UpdateEmployeeTelephoneAsync(employee, id, newValue, parts[1], "Troubleshoot");
					}
					else
					{
						// The us prefix maps to region "USA", and global to "GLOBAL".
						success = await service.UpdateTALMENEXEmployeeEmailAsync(employee, id, newValue, parts[1], parts[0] == "us" ? "USA" : "GLOBAL");
					}

					raw = service.LastApiResponse;
				}

				// Example: a failed write with a response body shows "FAILED" followed by that
				// body on the next line.
				Response.Text = (success ? "SUCCESS" : "FAILED") + (string.IsNullOrWhiteSpace(raw) ? string.Empty : Environment.NewLine + raw);
			}
			catch (Exception ex)
			{
				Response.Text = "Send failed: " + ex.Message;
			}
			finally
			{
				// After a send, Send stays disabled until the next Get. SetBusy(true) cleared it,
				// and SetBusy(false) cannot turn it back on.
				SetBusy(false);
			}
		}

		private void SetBusy(bool busy)
		{
			GetButton.Enabled = !busy;
			// This can only turn Send off; re-enabling it is left to Get.
			SendButton.Enabled = !busy && SendButton.Enabled;
			Operation.Enabled = !busy;
			Identifier.Enabled = !busy;
			NewValue.Enabled = !busy;
			Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
		}

		/// <summary>
		/// Maps the operation to an XPath into the Ready employee XML. An unmatched operation falls
		/// back to home_phone, and a parse error or a missing node yields null.
		/// </summary>
		private static string ExtractReadyValue(string xml, string operation)
		{
			try
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(xml);

				string xpath;
				switch (operation)
				{
					case "Person.PrimaryEmail":
						xpath = "//employee/primary_email";
						break;
					case "Person.SecondaryEmail":
						xpath = "//employee/secondary_email";
						break;
					case "Person.WorkPhone":
						xpath = "//employee/phones/work_phone";
						break;
					case "Person.CellPhone":
						xpath = "//employee/phones/cell_phone";
						break;
					default:
						xpath = "//employee/phones/home_phone";
						break;
				}

				XmlNode node = document.SelectSingleNode(xpath);
				return node?.InnerText;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Re-indents the XML without a declaration; if parsing fails, the input is returned
		/// unchanged.
		/// </summary>
		private static string PrettyXml(string xml)
		{
			try
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(xml);

				StringBuilder builder = new StringBuilder();
				using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
				{
					document.WriteTo(writer);
				}

				return builder.ToString();
			}
			catch
			{
				return xml;
			}
		}

		/// <summary>
		/// Writes any DataContract-serializable object as indented XML. Get calls it only after
		/// checking that the record is not null.
		/// </summary>
		private static string SerializeDataContract(object value)
		{
			DataContractSerializer serializer = new DataContractSerializer(value.GetType());

			StringBuilder builder = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				serializer.WriteObject(writer, value);
			}

			return builder.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer-created components when disposing explicitly.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
