namespace RenreLin.Admin
{
    partial class ConfirmDeleteEnvironment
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
            Telerik.WinControls.UI.RadButton Delete;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDeleteEnvironment));
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.ConfirmEnvironmentName = new Telerik.WinControls.UI.RadTextBox();
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            Delete = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(Delete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfirmEnvironmentName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Delete
            // 
            Delete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Delete.DialogResult = System.Windows.Forms.DialogResult.OK;
            Delete.Font = new System.Drawing.Font("Roboto", 10F);
            Delete.Location = new System.Drawing.Point(335, 142);
            Delete.Name = "Delete";
            Delete.Size = new System.Drawing.Size(94, 36);
            Delete.TabIndex = 17;
            Delete.Text = "Delete";
            Delete.ThemeName = "Material";
            Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Location = new System.Drawing.Point(12, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(442, 44);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "To delete this environment, please enter the environment name.";
            this.radLabel1.ThemeName = "Material";
            // 
            // ConfirmEnvironmentName
            // 
            this.ConfirmEnvironmentName.Location = new System.Drawing.Point(22, 66);
            this.ConfirmEnvironmentName.Name = "ConfirmEnvironmentName";
            this.ConfirmEnvironmentName.Size = new System.Drawing.Size(315, 36);
            this.ConfirmEnvironmentName.TabIndex = 1;
            this.ConfirmEnvironmentName.ThemeName = "Material";
            // 
            // Cancel
            // 
            this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
            this.Cancel.Location = new System.Drawing.Point(435, 142);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 18;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // ConfirmDeleteEnvironment
            // 
            this.AcceptButton = Delete;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 190);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(Delete);
            this.Controls.Add(this.ConfirmEnvironmentName);
            this.Controls.Add(this.radLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmDeleteEnvironment";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm Delete Environment";
            this.ThemeName = "Material";
            ((System.ComponentModel.ISupportInitialize)(Delete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfirmEnvironmentName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadTextBox ConfirmEnvironmentName;
        private Telerik.WinControls.UI.RadButton Cancel;
    }
}
