namespace RenreLin.Admin.QuickTips
{
    partial class UserMustChangePasswordAtNextLogon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMustChangePasswordAtNextLogon));
            this.materialBlueGreyTheme1 = new Telerik.WinControls.Themes.MaterialBlueGreyTheme();
            this.Close = new Telerik.WinControls.UI.RadButton();
            this.LearnMoreLink = new Telerik.WinControls.UI.RadLabel();
            this.Text1 = new Telerik.WinControls.UI.RadLabel();
            this.materialBlueGreyTheme2 = new Telerik.WinControls.Themes.MaterialBlueGreyTheme();
            ((System.ComponentModel.ISupportInitialize)(this.Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LearnMoreLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Text1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Close
            // 
            this.Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Close.Location = new System.Drawing.Point(529, 83);
            this.Close.Name = "Close";
            this.Close.Size = new System.Drawing.Size(81, 36);
            this.Close.TabIndex = 23;
            this.Close.Text = "Close";
            this.Close.ThemeName = "MaterialBlueGrey";
            // 
            // LearnMoreLink
            // 
            this.LearnMoreLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LearnMoreLink.AutoSize = false;
            this.LearnMoreLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Italic);
            this.LearnMoreLink.ForeColor = System.Drawing.Color.Blue;
            this.LearnMoreLink.Location = new System.Drawing.Point(12, 91);
            this.LearnMoreLink.Name = "LearnMoreLink";
            this.LearnMoreLink.Size = new System.Drawing.Size(199, 28);
            this.LearnMoreLink.TabIndex = 22;
            this.LearnMoreLink.Text = "To learn more click here";
            this.LearnMoreLink.ThemeName = "MaterialBlueGrey";
            this.LearnMoreLink.Click += new System.EventHandler(this.LearnMoreLink_Click);
            // 
            // Text1
            // 
            this.Text1.AutoSize = false;
            this.Text1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text1.Location = new System.Drawing.Point(12, 12);
            this.Text1.Name = "Text1";
            this.Text1.Size = new System.Drawing.Size(578, 66);
            this.Text1.TabIndex = 21;
            this.Text1.Text = "When provisioning a user account, you can set whether the user must change their p" +
    "assword at next logon";
            this.Text1.ThemeName = "MaterialBlueGrey";
            // 
            // UserMustChangePasswordAtNextLogon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 131);
            this.Controls.Add(this.Close);
            this.Controls.Add(this.LearnMoreLink);
            this.Controls.Add(this.Text1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserMustChangePasswordAtNextLogon";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account Type";
            this.ThemeName = "MaterialBlueGrey";
            ((System.ComponentModel.ISupportInitialize)(this.Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LearnMoreLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Text1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.Themes.MaterialBlueGreyTheme materialBlueGreyTheme1;
        private Telerik.WinControls.UI.RadButton Close;
        private Telerik.WinControls.UI.RadLabel LearnMoreLink;
        private Telerik.WinControls.UI.RadLabel Text1;
        private Telerik.WinControls.Themes.MaterialBlueGreyTheme materialBlueGreyTheme2;
    }
}
