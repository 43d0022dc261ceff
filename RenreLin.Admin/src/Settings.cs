/*
 * Loads product activation, version and SMTP settings into the form's controls when it loads.
 * Saving writes the SMTP values to SMTPStore, then creates or deletes the notification scheduled
 * task to match the Enabled toggle. Reading the task back afterwards makes the toggle reflect the
 * scheduler's real state. Change handlers set SMTPChanged, and a successful store clears it. Both
 * drop-downs must be filled before LoadSMTPInfo assigns SelectedValue, because a value can only be
 * selected once an item with that value exists.
 */
using RenreLin.Admin.Notification;
using RenreLin.Models;
using RenreLin.Service;
using RenreLin.Store;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace RenreLin.Admin
{
  public partial class Settings : RadForm
  {
    /// <summary>
    /// Set to true by the wired change handlers and the auth-type handler, and reset to false only
    /// after StoreSMTPSettings succeeds.
    /// </summary>
    public bool SMTPChanged { get; set; }

    public Settings()
    {
      InitializeComponent();
    }

    private void Apply_Click(object sender, EventArgs e)
    {

    }

    private void ProductActivation_Click(object sender, EventArgs e)
    {
      // The activation dialog is modal, so the labels are reloaded only after it closes and pick
      // up any newly stored key.
      ProductActivation ProductActivation = new ProductActivation();
      ProductActivation.ShowDialog(this);
      LoadProductActivationInfo();
    }

    private void Settings_Load(object sender, EventArgs e)
    {
      LoadProductActivationInfo();
      LoadVersionInfo();
      // The item values "Basic" and "OAuth2" are what AuthType stores and what UpdateAuthPanels
      // compares against.
      authtypeDropDown.Items.Add(new RadListDataItem("Basic", "Basic"));
      authtypeDropDown.Items.Add(new RadListDataItem("OAuth2", "OAuth2"));
      // This is subscribed before LoadSMTPInfo, so assigning the stored AuthType there already
      // runs the handler and switches panels.
      authtypeDropDown.SelectedValueChanged += AuthtypeDropDown_SelectedValueChanged;

      LoadSMTPInfo();
      // This covers the case with no stored settings: with nothing selected, the Basic panel is
      // shown.
      UpdateAuthPanels();

      // Page 0 is the Activation page, by the order the pages are added to the page view.
      SettingsPageView.SelectedPage = SettingsPageView.Pages[0] as RadPageViewPage;
    }

    private void LoadVersionInfo()
    {
      VersionManager versionManager = new VersionManager();
      AppVersion.Text = versionManager.AppVersion.ToString();

      VersionManagerStore versionManagerStore = new VersionManagerStore();
      DatabaseVersion.Text = versionManagerStore.GetDatabaseVersion().ToString();
      DatabaseLocation.Text = versionManagerStore.GetDatabaseLocation();
    }

    private void LoadProductActivationInfo()
    {
      ProductActivationKey ProductActivationKey = ProductActivationStore.GetProductActivationKey();
      if (ProductActivationKey == null)
      {
        // With no key, the labels keep their design-time "Not activated" text.
        return;
      }

      ProductActivationCompant.Text = ProductActivationKey.Company;
      // Renders the end date as abbreviated month, two-digit day and four-digit year, followed by
      // the remaining day count.
      ProductActivationExpiresOn.Text = $"{ProductActivationKey.LicenseEndDate.ToString("MMM dd yyyy")} - {ProductActivationKey.DaysToLicenseEndDate} days remaining";
      ProductActivationIssuedOn.Text = ProductActivationKey.IssuedDate.ToString("MMM dd yyyy");
    }

    private void LoadSMTPInfo()
    {
      // Items are added without clearing, so this must run only once per form instance or the
      // options would appear twice.
      LoadSecureSocketOptions();

      SMTPSetting SMTPSetting = SMTPStore.GetSMTPSettings();
      if (SMTPSetting != null)
      {
        SMTPHost.Text = SMTPSetting.Host;
        SMTPPort.Value = SMTPSetting.Port;
        // Matches against the item values such as "SslOnConnect", not the display text such as
        // "SSL On Connect".
        SMTPSecureSocketOptions.SelectedValue = SMTPSetting.SecureSocketOption;
        SMTPUserName.Text = SMTPSetting.UserName;
        SMTPPassword.Text = SMTPSetting.Password;
        SMTPSenderAddress.Text = SMTPSetting.SenderAddress;
        // The retry spinner's minimum is 1, so a stored 0 is shown as 1 (0 → 1, 3 → 3). Saving
        // then writes 1 back.
        SMTPRetryAttempts.Value = (SMTPSetting.RetryAttempts == 0) ? 1 : Convert.ToDecimal(SMTPSetting.RetryAttempts);
        SMTPIntervalDelaySeconds.Value = Convert.ToDecimal(SMTPSetting.IntervalDelaySeconds);
        authtypeDropDown.SelectedValue = SMTPSetting.AuthType;
        authorityTextBox.Text = SMTPSetting.Authority;
        clientIDTextBox.Text = SMTPSetting.ClientId;
        clientSecretTextBox.Text = SMTPSetting.ClientSecret;
        scopeTextBox.Text = SMTPSetting.Scope;
        // Only reached when settings exist, so without stored settings the Enabled toggle is never
        // read from the scheduler.
        LoadNotificationTaskInfo();
      }
    }

    private void Export_Click(object sender, EventArgs e)
    {
      saveConfigFileDialog.Filter = "Data Files (*.db)|*.db";
      saveConfigFileDialog.DefaultExt = "db";
      saveConfigFileDialog.AddExtension = true;
      // Hyphens replace the colons in the time because colons are not allowed in Windows file
      // names. The result follows the pattern renrelin-config-yyyy-MM-dd HH-mm-ss.db.
      saveConfigFileDialog.FileName = "renrelin-config-" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".db";

      if (saveConfigFileDialog.ShowDialog() == DialogResult.OK)
      {
        string sourceFile = DataFolder.Combine("config.db");
        string destinationFile = saveConfigFileDialog.FileName;

        try
        {
          // The true argument overwrites an existing file of the same name; the save dialog
          // already prompts for that by default.
          File.Copy(sourceFile, destinationFile, true);
          MessageBox.Show(this, "The config.db file has been saved to " + saveConfigFileDialog.FileName, "Config File Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        catch (Exception ex)
        {
          // Any copy failure, such as a locked or missing source, is reported instead of thrown,
          // and the message box caption carries the context.
          MessageBox.Show(this, ex.Message, "An error occurred while exporting the config.db file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void Download_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Process.Start("https://www.vendor.example/downloads");
    }

    private void Help_Click(object sender, EventArgs e)
    {
      // Any SourceType other than "pro" maps to talmenex-ready. Any TargetType other than "onprem" maps
      // to entra.
      string source = (Globals.Environment.SourceType == "pro") ? "talmenex-pro" : "talmenex-ready";
      string target = (Globals.Environment.TargetType == "onprem") ? "active-directory" : "entra";
      Process.Start("https://www.vendor.example/guide/activate-license?source=" + source + "&target=" + target);
    }

    private void SaveSMTPSettings_Click(object sender, EventArgs e)
    {
      // The task step runs only after the settings were stored. SMTPChanged is cleared even if the
      // task step then fails.
      if (StoreSMTPSettings())
      {
        SMTPChanged = false;
        if (SaveNotificationServiceTask())
        {
          MessageBox.Show(this, "The SMTP settings have been saved successfully", "SMTP Settings Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
    }

    private bool StoreSMTPSettings()
    {
      try
      {
        if (SMTPSettingsValid())
        {
          // Calling ToString on a null SelectedValue throws, so an empty secure-socket or
          // auth-type choice ends up in the catch block and returns false.
          SMTPSetting smtpSetting = new SMTPSetting
          {
            Host = SMTPHost.Text,
            Port = Convert.ToInt32(SMTPPort.Value),
            SecureSocketOption = SMTPSecureSocketOptions.SelectedValue.ToString(),
            UserName = SMTPUserName.Text,
            Password = SMTPPassword.Text,
            SenderAddress = SMTPSenderAddress.Text,
            RetryAttempts = Convert.ToInt32(SMTPRetryAttempts.Value),
            IntervalDelaySeconds = Convert.ToInt32(SMTPIntervalDelaySeconds.Value),
            AuthType = authtypeDropDown.SelectedValue.ToString(),
            Authority = authorityTextBox.Text,
            ClientId = clientIDTextBox.Text,
            ClientSecret = clientSecretTextBox.Text,
            Scope = scopeTextBox.Text
          };

          SMTPStore.UpdateSMTPSettings(smtpSetting);
        }
        else
        {
          // Throwing here sends the invalid case through the same message box and false result as
          // a store failure.
          throw new Exception("The SMTP settings are not valid");
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, ex.Message, "Save SMTP Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }

    private bool SaveNotificationServiceTask()
    {
      try
      {
        // The toggle chooses between creating and deleting the task; either failure becomes an
        // exception with its own message.
        if (SMTPEnabled.Value)
        {
          if (!new TaskSchedulerService().SaveNotificationSchedule())
          {
            throw new Exception("An error occurred while trying to create the notification task.");
          }
        }
        else
        {
          if (!new TaskSchedulerService().DeleteNotificationSchedule())
          {
            throw new Exception("An error occurred while trying to delete the notification task.");
          }
        }

        // Re-reading the task makes the toggle and account label show what the scheduler actually
        // holds after the change.
        LoadNotificationTaskInfo();
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, ex.Message, "Save Notification Service Task", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }

    private bool SMTPSettingsValid()
    {
      return true;
    }

    private void LoadNotificationTaskInfo()
    {
      var SMTPTask = new TaskSchedulerService().GetNotificationServiceTask();

      // A task's presence is what enables the toggle. Assigning Value runs
      // SMTPEnabled_ValueChanged when the value differs, which shows or hides the label.
      bool Enabled = (SMTPTask != null) ? true : false;
      SMTPEnabled.Value = Enabled;

      if (Enabled)
      {
        // A null principal account is shown as empty text, while the tooltip appends the account
        // as is.
        RunningAsTaskUserAccount.Text = SMTPTask.Definition.Principal.Account ?? String.Empty;
        this.toolTip1.SetToolTip(RunningAsTaskUserAccount, "This task can be viewed or modified in Task Scheduler using an account that has the ability to view tasks running with the security context of " + SMTPTask.Definition.Principal.Account);
      }
      else
      {
        // Only hides the label; its text is left unchanged here.
        RunningAsTaskUserAccount.Visible = false;
      }
    }

    private void Test_Click(object sender, EventArgs e)
    {
      // Passes the sender box's current text, so unsaved edits are used for the test.
      var notification = new SendTestNotification(SMTPSenderAddress.Text);
      notification.ShowDialog();
    }

    private void SMTPHost_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }
    private void SMTPPort_ValueChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }
    private void SMTPUseSSL_ValueChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }
    private void SMTPUserName_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }
    private void SMTPPassword_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }
    private void SMTPSenderAddress_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }
    private void SMTPRetryAttempts_ValueChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }
    private void SMTPIntervalDelaySeconds_ValueChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }

    private void SMTPAuthority_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }

    private void SMTPClientID_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }

    private void SMTPClientSecret_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }

    private void SMTPScope_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }

    private void SMTPRefreshToken_TextChanged(object sender, EventArgs e)
    {
      SMTPChanged = true;
    }

    private void SMTPEnabled_ValueChanged(object sender, EventArgs e)
    {
      if (SMTPEnabled.Value)
      {
        RunningAsTaskUserAccount.Visible = true;
      }
      else
      {
        // Clearing the text keeps a stale account from reappearing if the toggle is switched back
        // on before the task is reloaded.
        RunningAsTaskUserAccount.Text = String.Empty;
        RunningAsTaskUserAccount.Visible = false;
      }
    }

    #region Auth Type
    private void AuthtypeDropDown_SelectedValueChanged(object sender, EventArgs e)
    {
      // Switching the auth type counts as an SMTP change, just like editing a text field.
      SMTPChanged = true;
      UpdateAuthPanels();
    }

    private void UpdateAuthPanels()
    {
      // The null-conditional treats no selection as not OAuth2, so the Basic panel shows. Exactly
      // one of the two overlapping panels is ever visible.
      bool isOAuth2 = authtypeDropDown.SelectedValue?.ToString() == "OAuth2";
      basicAuthPanel.Visible = !isOAuth2;
      oAuthPanel.Visible = isOAuth2;
    }
    #endregion
    private void LoadSecureSocketOptions()
    {
      SMTPSecureSocketOptions.Items.Add(new RadListDataItem("None", "None"));
      SMTPSecureSocketOptions.Items.Add(new RadListDataItem("Auto", "Auto"));
      // Display text and stored value differ for the multi-word options; the value is what gets
      // persisted.
      SMTPSecureSocketOptions.Items.Add(new RadListDataItem("SSL On Connect", "SslOnConnect"));
      SMTPSecureSocketOptions.Items.Add(new RadListDataItem("Start TLS", "StartTls"));
      SMTPSecureSocketOptions.Items.Add(new RadListDataItem("Start TLS When Available", "StartTlsWhenAvailable"));
    }

    private void SMTPHelp_Click(object sender, EventArgs e)
    {
      // Same source and target mapping as Help_Click; only the guide page in the address differs.
      string source = (Globals.Environment.SourceType == "pro") ? "talmenex-pro" : "talmenex-ready";
      string target = (Globals.Environment.TargetType == "onprem") ? "active-directory" : "entra";
      Process.Start("https://www.vendor.example/guide/smtp-settings?source=" + source + "&target=" + target);
    }
  }
}
