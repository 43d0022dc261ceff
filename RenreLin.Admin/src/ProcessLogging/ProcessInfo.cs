/*
 * Lists one process run as "Name: value" lines in a read-only scrolling text box with a single
 * Close button. The lines come from reflection over the run's public properties.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenreLin.Models.ProcessLogging;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.ProcessLogging
{
    /// <summary>
    /// Lists the stored plain values (numbers, texts, dates, flags) of one process run.
    /// </summary>
    public class ProcessInfo : RadForm
    {
        public ProcessInfo(Process process)
        {
            Text = "Process " + process.Id;
            ClientSize = new Size(560, 480);
            StartPosition = FormStartPosition.CenterParent;

            // Only settable properties whose type is a value type or string are kept, so computed
            // read-only properties and collections or other objects are left out. A Nullable
            // property holding null prints as an empty value.
            var values = process.GetType().GetProperties()
                .Where(p => p.CanWrite && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                .Select(p => p.Name + ": " + p.GetValue(process));
            var text = new RadTextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Location = new Point(12, 12),
                Size = new Size(536, 408),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Text = string.Join(System.Environment.NewLine, values)
            };
            var close = new RadButton { Text = "Close", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(454, 432), Size = new Size(94, 36) };
            Controls.AddRange(new Control[] { close, text });
            // Close is both the accept and the cancel button, so Enter and Escape also close the
            // form, each with OK.
            AcceptButton = CancelButton = close;
        }
    }
}
