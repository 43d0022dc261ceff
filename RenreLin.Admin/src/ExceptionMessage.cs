/*
 * Shows a given message in a read-only, vertically scrolling text box inside a resizable dialog
 * with a single Close button that returns OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// Shows the error text of one employee log entry.
    /// </summary>
    public class ExceptionMessage : RadForm
    {
        public ExceptionMessage(string message)
        {
            Text = "Error";
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;

            // Anchoring on all four sides makes the text box grow with the window. The Close
            // button is anchored bottom-right, so it stays in that corner.
            var text = new RadTextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Location = new Point(12, 12),
                Size = new Size(536, 248),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Text = message
            };
            var close = new RadButton { Text = "Close", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(454, 272), Size = new Size(94, 36) };
            Controls.AddRange(new Control[] { close, text });
            // The same button serves for both Enter and Escape, so either key closes the dialog
            // with OK.
            AcceptButton = CancelButton = close;
        }
    }
}
