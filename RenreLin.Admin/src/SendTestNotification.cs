/*
 * Sends one test e-mail through NotificationService, from the sender address passed in to the
 * address typed, and shows the outcome in a label inside the dialog. Sending does not close the
 * form, so several addresses can be tried in turn; only Close or Escape ends the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenreLin.Service;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
    /// <summary>
    /// Sends one test e-mail with the stored SMTP settings, from the sender address given, to the
    /// address typed.
    /// </summary>
    public class SendTestNotification : RadForm
    {
        private readonly string FromAddress;
        private readonly RadTextBox ToAddress = new RadTextBox();
        private readonly RadLabel Result = new RadLabel { AutoSize = false };

        public SendTestNotification(string fromAddress)
        {
            FromAddress = fromAddress;

            Text = "Send Test Notification";
            ClientSize = new Size(460, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            ToAddress.Location = new Point(60, 20);
            ToAddress.Size = new Size(388, 24);
            Result.Location = new Point(12, 60);
            Result.Size = new Size(436, 76);
            var send = new RadButton { Text = "Send", Location = new Point(254, 150), Size = new Size(94, 36) };
            var close = new RadButton { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(354, 150), Size = new Size(94, 36) };
            send.Click += Send_Click;
            Controls.Add(new RadLabel { Text = "To", Location = new Point(12, 22) });
            Controls.AddRange(new Control[] { ToAddress, Result, send, close });
            CancelButton = close;
        }

        private void Send_Click(object sender, EventArgs e)
        {
            // The send runs on the UI thread, so the form cannot repaint until it returns. The
            // "Sending..." text and the wait cursor may not show before then.
            Result.Text = "Sending...";
            Cursor = Cursors.WaitCursor;
            var service = new NotificationService();
            // An empty string from Initialize or from SendTestNotification means success. Any
            // other string is error text and is shown as it is.
            string error = service.Initialize();
            if (error == string.Empty)
            {
                // Sending is attempted only when initialization succeeded, so exactly one error
                // message is shown, whichever step failed.
                error = service.SendTestNotification(FromAddress, ToAddress.Text.Trim());
            }
            Cursor = Cursors.Default;
            Result.Text = error == string.Empty ? "The test notification was sent. Please check the inbox." : error;
        }
    }
}
