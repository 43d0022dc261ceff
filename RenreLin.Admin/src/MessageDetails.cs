/*
 * Builds a read-only view of one queued notification: a scrolling text box with its labelled
 * header fields, a blank line and the body, above Delete and Close buttons. The form deletes
 * nothing itself; Delete only ends ShowDialog with OK, and Close or Escape ends it with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// Shows one queued notification. Delete closes with OK, and the caller then deletes it.
    /// </summary>
    public class MessageDetails : RadForm
    {
        public MessageDetails(Models.Notification.Message message)
        {
            Text = message.Subject;
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;

            // String concatenation turns a null field into empty text, so a missing value such as
            // CC still gets its labelled line with nothing after the label.
            var details = new RadTextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Location = new Point(12, 12),
                Size = new Size(616, 408),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Text = string.Join(System.Environment.NewLine,
                    "Type: " + message.Type,
                    "Employee: " + message.EmployeeFullName + " (" + message.EmployeeId + ")",
                    "From: " + message.From,
                    "To: " + message.To,
                    "CC: " + message.CC,
                    "Subject: " + message.Subject,
                    "Created on: " + message.CreatedOn,
                    "Processed on: " + message.ProcessedOn,
                    "State: " + message.State,
                    "Response: " + message.Response,
                    "",
                    message.Body)
            };
            // No AcceptButton is set, so Enter never triggers Delete; only a click on it does.
            var delete = new RadButton { Text = "Delete", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(434, 432), Size = new Size(94, 36) };
            var close = new RadButton { Text = "Close", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(534, 432), Size = new Size(94, 36) };
            // The text box is anchored on all sides and grows with the form, while both buttons
            // stay pinned to the bottom-right corner.
            Controls.AddRange(new Control[] { close, delete, details });
            CancelButton = close;
        }
    }
}
