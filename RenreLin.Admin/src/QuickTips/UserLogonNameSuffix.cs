/*
 * Shows a fixed-size help dialog about the user logon name suffix, with its explanation text
 * loaded from the form's resources. Clicking the link label opens an online guide chosen from the
 * global source and target types. Pressing Enter or clicking Close shuts the dialog with
 * DialogResult.OK.
 */
using RenreLin.Helpers;
using RenreLin.Models;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.QuickTips
{
    public class UserLogonNameSuffix : RadForm
    {
        private IContainer components;
        private RadLabel Text1;
        private RadLabel LearnMoreLink;
        private RadButton Close;
        private MaterialBlueGreyTheme materialBlueGreyTheme1;

        public UserLogonNameSuffix()
        {
            InitializeComponent();
        }

        private void LearnMoreLink_Click(object sender, EventArgs e)
        {
            // Only exactly "pro" selects talmenex-pro, and only exactly "onprem" selects
            // active-directory. Every other value, null included, opens the talmenex-ready or entra
            // guide.
            string _sourceType = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            string _targetType = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";

            Process.Start($"https://renrelin.com/guide/user-logon-name?source={_sourceType}&target={_targetType}");
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // The Close button field hides the inherited Close method, so base is needed to reach
            // the form's Close.
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three controls are configured inside BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout, so their properties are applied as one batch without a
        /// relayout after each setting.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserLogonNameSuffix));
            this.Text1 = new RadLabel();
            this.LearnMoreLink = new RadLabel();
            this.Close = new RadButton();
            this.materialBlueGreyTheme1 = new MaterialBlueGreyTheme();
            ((ISupportInitialize)(this.Text1)).BeginInit();
            ((ISupportInitialize)(this.LearnMoreLink)).BeginInit();
            ((ISupportInitialize)(this.Close)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Text1
            // 
            this.Text1.AutoSize = false;
            this.Text1.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.Text1.Location = new Point(12, 12);
            this.Text1.Name = "Text1";
            this.Text1.Size = new Size(569, 94);
            this.Text1.TabIndex = 0;
            this.Text1.Text = resources.GetString("Text1.Text");
            this.Text1.ThemeName = "MaterialBlueGrey";
            // 
            // LearnMoreLink
            // 
            this.LearnMoreLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.LearnMoreLink.AutoSize = false;
            this.LearnMoreLink.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Italic);
            this.LearnMoreLink.ForeColor = Color.Blue;
            this.LearnMoreLink.Location = new Point(12, 143);
            this.LearnMoreLink.Name = "LearnMoreLink";
            this.LearnMoreLink.Size = new Size(199, 28);
            this.LearnMoreLink.TabIndex = 3;
            this.LearnMoreLink.Text = "To learn more click here";
            this.LearnMoreLink.ThemeName = "MaterialBlueGrey";
            this.LearnMoreLink.Click += new EventHandler(this.LearnMoreLink_Click);
            // 
            // Close
            // 
            this.Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Close.DialogResult = DialogResult.OK;
            this.Close.Font = new Font("Roboto", 10F);
            this.Close.Location = new Point(515, 135);
            this.Close.Name = "Close";
            this.Close.Size = new Size(81, 36);
            this.Close.TabIndex = 20;
            this.Close.Text = "Close";
            this.Close.ThemeName = "MaterialBlueGrey";
            this.Close.Click += new EventHandler(this.Close_Click);
            // 
            // UserLogonNameSuffix
            // 
            this.AcceptButton = this.Close;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(606, 181);
            this.Controls.Add(this.Close);
            this.Controls.Add(this.LearnMoreLink);
            this.Controls.Add(this.Text1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserLogonNameSuffix";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "User Logon Name Suffix";
            this.ThemeName = "MaterialBlueGrey";
            ((ISupportInitialize)(this.Text1)).EndInit();
            ((ISupportInitialize)(this.LearnMoreLink)).EndInit();
            ((ISupportInitialize)(this.Close)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
