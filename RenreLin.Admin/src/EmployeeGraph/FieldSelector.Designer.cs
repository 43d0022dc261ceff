namespace RenreLin.Admin.EmployeeGraph
{
    partial class FieldSelector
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Entity = new Telerik.WinControls.UI.RadDropDownList();
            this.Field = new Telerik.WinControls.UI.RadDropDownList();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.FieldDescription = new Telerik.WinControls.UI.RadLabel();
            this.Code = new Telerik.WinControls.UI.RadDropDownList();
            this.CodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.FieldBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Entity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Field)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Code)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CodeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Entity
            // 
            this.Entity.DropDownAnimationEnabled = true;
            this.Entity.DropDownHeight = 186;
            this.Entity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.Entity.Font = new System.Drawing.Font("Roboto", 10F);
            this.Entity.ItemHeight = 32;
            this.Entity.Location = new System.Drawing.Point(0, 0);
            this.Entity.Margin = new System.Windows.Forms.Padding(6);
            this.Entity.Name = "Entity";
            this.Entity.Size = new System.Drawing.Size(254, 36);
            this.Entity.TabIndex = 0;
            this.Entity.ThemeName = "Material";
            this.Entity.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.Entity_SelectedIndexChanged);
            // 
            // Field
            // 
            this.Field.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.Field.DataSource = this.FieldBindingSource;
            this.Field.DisplayMember = "DisplayName";
            this.Field.DropDownAnimationEnabled = true;
            this.Field.DropDownHeight = 186;
            this.Field.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.Field.Font = new System.Drawing.Font("Roboto", 10F);
            this.Field.ItemHeight = 32;
            this.Field.Location = new System.Drawing.Point(266, 0);
            this.Field.Margin = new System.Windows.Forms.Padding(6);
            this.Field.Name = "Field";
            this.Field.Size = new System.Drawing.Size(291, 36);
            this.Field.TabIndex = 1;
            this.Field.ThemeName = "Material";
            this.Field.ValueMember = "Path";
            this.Field.DataBindingComplete += new Telerik.WinControls.UI.ListBindingCompleteEventHandler(this.Field_DataBindingComplete);
            this.Field.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.Field_SelectedIndexChanged);
            // 
            // FieldDescription
            // 
            this.FieldDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F);
            this.FieldDescription.Location = new System.Drawing.Point(4, 80);
            this.FieldDescription.Margin = new System.Windows.Forms.Padding(4);
            this.FieldDescription.Name = "FieldDescription";
            this.FieldDescription.Size = new System.Drawing.Size(19, 20);
            this.FieldDescription.TabIndex = 2;
            this.FieldDescription.Text = "...";
            this.FieldDescription.ThemeName = "Material";
            // 
            // Code
            // 
            this.Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.Code.DataSource = this.CodeBindingSource;
            this.Code.DisplayMember = "DisplayName";
            this.Code.DropDownAnimationEnabled = true;
            this.Code.DropDownHeight = 186;
            this.Code.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.Code.Font = new System.Drawing.Font("Roboto", 10F);
            this.Code.ItemHeight = 32;
            this.Code.Location = new System.Drawing.Point(266, 48);
            this.Code.Margin = new System.Windows.Forms.Padding(6);
            this.Code.Name = "Code";
            this.Code.Size = new System.Drawing.Size(291, 36);
            this.Code.TabIndex = 3;
            this.Code.ThemeName = "Material";
            this.Code.ValueMember = "Path";
            this.Code.Visible = false;
            // 
            // FieldSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Code);
            this.Controls.Add(this.FieldDescription);
            this.Controls.Add(this.Field);
            this.Controls.Add(this.Entity);
            this.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FieldSelector";
            this.Size = new System.Drawing.Size(566, 167);
            this.Load += new System.EventHandler(this.FieldSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Entity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Field)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Code)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CodeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Telerik.WinControls.UI.RadDropDownList Entity;
        private Telerik.WinControls.UI.RadDropDownList Field;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadLabel FieldDescription;
        private Telerik.WinControls.UI.RadDropDownList Code;
        private System.Windows.Forms.BindingSource CodeBindingSource;
        private System.Windows.Forms.BindingSource FieldBindingSource;
    }
}
