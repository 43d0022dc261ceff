using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.ProcessLogging
{
    /// <summary>
    /// The note shown in the process viewer's callout: one line of text.
    /// </summary>
    public class ProcessMessagesCallout : UserControl
    {
        private readonly RadLabel MessageLabel = new RadLabel { Dock = DockStyle.Fill };

        public ProcessMessagesCallout()
        {
            Controls.Add(MessageLabel);
        }

        /// <summary>
        /// The text shown.
        /// </summary>
        public string Message
        {
            get { return MessageLabel.Text; }
            set { MessageLabel.Text = value; }
        }
    }
}
