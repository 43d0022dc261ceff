/*
 * Shows a fixed-size help dialog with two example employee status filter expressions and what each
 * one makes the sync process do. The constructor picks the expression syntax from the source type
 * passed in. A link label opens an online guide, and Close dismisses the dialog.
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
    public class EmployeeFilter : RadForm
    {
        private IContainer components;
        private RadLabel Text1;
        private RadLabel LearnMoreLink;
        private RadButton Close;
        private MaterialBlueGreyTheme materialBlueGreyTheme1;
        private RadLabel EmployeeStatusFilterActive;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadLabel EmployeeStatusFilterNotTerminated;

        public string SourceType { get; set; }
       
        public EmployeeFilter(string sourceType)
        {
            // This must run first, because it creates the labels set below and fills them with
            // designer defaults that would otherwise overwrite the chosen text.
            InitializeComponent();

            SourceType = sourceType;

            // Only the exact string "pro" picks the status-code syntax; any other value, null
            // included, picks the status-name syntax.
            if (SourceType == "pro")
            {
                EmployeeStatusFilterActive.Text = "Employment.EmployeeStatusCode == 'A'";
                EmployeeStatusFilterNotTerminated.Text = "Employment.EmployeeStatusCode != 'T'";
            }
            else
            {
                EmployeeStatusFilterActive.Text = "Employment.EmployeeStatus == 'Active'";
                EmployeeStatusFilterNotTerminated.Text = "Employment.EmployeeStatus != 'Terminated'";
            }
        }

        private void LearnMoreLink_Click(object sender, EventArgs e)
        {
            // This reads the global environment rather than the SourceType property, so the guide
            // and the labels can follow different settings.
            string _sourceType = Globals.Environment.SourceType == "pro" ? "talmenex-pro" : "talmenex-ready";
            string _targetType = Globals.Environment.TargetType == "onprem" ? "active-directory" : "entra";

            Process.Start($"https://renrelin.com/guide/employee-filter?source={_sourceType}&target={_targetType}");
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // The Close button field hides the inherited Close method, so only base reaches the
            // form's own Close.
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmployeeFilter));
            this.Text1 = new RadLabel();
            this.LearnMoreLink = new RadLabel();
            this.Close = new RadButton();
            this.materialBlueGreyTheme1 = new MaterialBlueGreyTheme();
            this.EmployeeStatusFilterActive = new RadLabel();
            this.radLabel1 = new RadLabel();
            this.radLabel2 = new RadLabel();
            this.EmployeeStatusFilterNotTerminated = new RadLabel();
            ((ISupportInitialize)(this.Text1)).BeginInit();
            ((ISupportInitialize)(this.LearnMoreLink)).BeginInit();
            ((ISupportInitialize)(this.Close)).BeginInit();
            ((ISupportInitialize)(this.EmployeeStatusFilterActive)).BeginInit();
            ((ISupportInitialize)(this.radLabel1)).BeginInit();
            ((ISupportInitialize)(this.radLabel2)).BeginInit();
            ((ISupportInitialize)(this.EmployeeStatusFilterNotTerminated)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Text1
            // 
            this.Text1.AutoSize = false;
            this.Text1.Location = new Point(14, 12);
            this.Text1.Name = "Text1";
            this.Text1.Size = new Size(711, 76);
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
            this.LearnMoreLink.Location = new Point(12, 271);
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
            this.Close.Location = new Point(661, 263);
            this.Close.Name = "Close";
            this.Close.Size = new Size(81, 36);
            this.Close.TabIndex = 20;
            this.Close.Text = "Close";
            this.Close.ThemeName = "MaterialBlueGrey";
            this.Close.Click += new EventHandler(this.Close_Click);
            // 
            // EmployeeStatusFilterActive
            // 
            this.EmployeeStatusFilterActive.AutoSize = false;
            this.EmployeeStatusFilterActive.Location = new Point(14, 78);
            this.EmployeeStatusFilterActive.Name = "EmployeeStatusFilterActive";
            this.EmployeeStatusFilterActive.Size = new Size(711, 42);
            this.EmployeeStatusFilterActive.TabIndex = 21;
            this.EmployeeStatusFilterActive.Text = "Employment.EmployeeStatusCode == 'A'";
            this.EmployeeStatusFilterActive.ThemeName = "MaterialBlueGrey";
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Location = new Point(14, 111);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(711, 32);
            this.radLabel1.TabIndex = 22;
            this.radLabel1.Text = "This expression states that the sync process should only work with Active TALMENEX employees.";
            this.radLabel1.ThemeName = "MaterialBlueGrey";
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = false;
            this.radLabel2.Location = new Point(14, 192);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new Size(711, 32);
            this.radLabel2.TabIndex = 24;
            this.radLabel2.Text = "This expression states that the sync process should only work with TALMENEX employees that are not Terminated.";
            this.radLabel2.ThemeName = "MaterialBlueGrey";
            // 
            // EmployeeStatusFilterNotTerminated
            // 
            this.EmployeeStatusFilterNotTerminated.AutoSize = false;
            this.EmployeeStatusFilterNotTerminated.Location = new Point(14, 159);
            this.EmployeeStatusFilterNotTerminated.Name = "EmployeeStatusFilterNotTerminated";
            this.EmployeeStatusFilterNotTerminated.Size = new Size(711, 42);
            this.EmployeeStatusFilterNotTerminated.TabIndex = 23;
            this.EmployeeStatusFilterNotTerminated.Text = "Employment.EmployeeStatusCode != 'T'";
            this.EmployeeStatusFilterNotTerminated.ThemeName = "MaterialBlueGrey";
            // 
            // EmployeeFilter
            // 
            this.AcceptButton = this.Close;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(752, 309);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.EmployeeStatusFilterNotTerminated);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.EmployeeStatusFilterActive);
            this.Controls.Add(this.Close);
            this.Controls.Add(this.LearnMoreLink);
            this.Controls.Add(this.Text1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmployeeFilter";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Employee Filter";
            this.ThemeName = "MaterialBlueGrey";
            ((ISupportInitialize)(this.Text1)).EndInit();
            ((ISupportInitialize)(this.LearnMoreLink)).EndInit();
            ((ISupportInitialize)(this.Close)).EndInit();
            ((ISupportInitialize)(this.EmployeeStatusFilterActive)).EndInit();
            ((ISupportInitialize)(this.radLabel1)).EndInit();
            ((ISupportInitialize)(this.radLabel2)).EndInit();
            ((ISupportInitialize)(this.EmployeeStatusFilterNotTerminated)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
