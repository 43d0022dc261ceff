namespace RenreLin.Admin.EmployeeGraph
{
    partial class QuickExpression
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
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.MultipleEmployeesByEmployeeNumber = new Telerik.WinControls.UI.RadLabel();
            this.CopyMultipleEmployeesByEmployeeNumber = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MultipleEmployeesByEmployeeNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyMultipleEmployeesByEmployeeNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(13, 13);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(315, 21);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Select multiple employees by employee number";
            this.radLabel1.ThemeName = "Material";
            // 
            // MultipleEmployeesByEmployeeNumber
            // 
            this.MultipleEmployeesByEmployeeNumber.Location = new System.Drawing.Point(13, 52);
            this.MultipleEmployeesByEmployeeNumber.Name = "MultipleEmployeesByEmployeeNumber";
            this.MultipleEmployeesByEmployeeNumber.Size = new System.Drawing.Size(425, 21);
            this.MultipleEmployeesByEmployeeNumber.TabIndex = 1;
            this.MultipleEmployeesByEmployeeNumber.Text = "Employment.EmployeeNumber.OneOf(\"001111,002222,003333\")";
            this.MultipleEmployeesByEmployeeNumber.ThemeName = "Material";
            // 
            // CopyMultipleEmployeesByEmployeeNumber
            // 
            this.CopyMultipleEmployeesByEmployeeNumber.Location = new System.Drawing.Point(498, 37);
            this.CopyMultipleEmployeesByEmployeeNumber.Name = "CopyMultipleEmployeesByEmployeeNumber";
            this.CopyMultipleEmployeesByEmployeeNumber.Size = new System.Drawing.Size(39, 36);
            this.CopyMultipleEmployeesByEmployeeNumber.TabIndex = 2;
            this.CopyMultipleEmployeesByEmployeeNumber.Text = "copy";
            this.CopyMultipleEmployeesByEmployeeNumber.ThemeName = "Material";
            this.CopyMultipleEmployeesByEmployeeNumber.Click += new System.EventHandler(this.CopyMultipleEmployeesByEmployeeNumber_Click);
            // 
            // QuickExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 442);
            this.Controls.Add(this.CopyMultipleEmployeesByEmployeeNumber);
            this.Controls.Add(this.MultipleEmployeesByEmployeeNumber);
            this.Controls.Add(this.radLabel1);
            this.Name = "QuickExpression";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "QuickExpression";
            this.ThemeName = "Material";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MultipleEmployeesByEmployeeNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyMultipleEmployeesByEmployeeNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel MultipleEmployeesByEmployeeNumber;
        private Telerik.WinControls.UI.RadButton CopyMultipleEmployeesByEmployeeNumber;
    }
}
