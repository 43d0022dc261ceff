namespace RenreLin.Admin.ProcessLogging
{
    partial class EmployeeChanges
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeChanges));
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.TypeImageList = new System.Windows.Forms.ImageList(this.components);
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.EmployeeChangesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.EmployeeChangesGridView = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeChangesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeChangesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeChangesGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // TypeImageList
            // 
            this.TypeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TypeImageList.ImageStream")));
            this.TypeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TypeImageList.Images.SetKeyName(0, "field.png");
            this.TypeImageList.Images.SetKeyName(1, "group16.png");
            // 
            // EmployeeChangesGridView
            // 
            this.EmployeeChangesGridView.AutoScroll = true;
            this.EmployeeChangesGridView.BackColor = System.Drawing.Color.White;
            this.EmployeeChangesGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.EmployeeChangesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmployeeChangesGridView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.EmployeeChangesGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.EmployeeChangesGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.EmployeeChangesGridView.Location = new System.Drawing.Point(0, 0);
            this.EmployeeChangesGridView.MasterTemplate.AllowAddNewRow = false;
            this.EmployeeChangesGridView.MasterTemplate.AllowColumnChooser = false;
            this.EmployeeChangesGridView.MasterTemplate.AllowDragToGroup = false;
            this.EmployeeChangesGridView.MasterTemplate.AllowSearchRow = true;
            this.EmployeeChangesGridView.MasterTemplate.AutoGenerateColumns = false;
            this.EmployeeChangesGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewImageColumn1.AllowSort = false;
            gridViewImageColumn1.EnableExpressionEditor = false;
            gridViewImageColumn1.FieldName = "TypeImage";
            gridViewImageColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn1.MaxWidth = 50;
            gridViewImageColumn1.MinWidth = 50;
            gridViewImageColumn1.Name = "TypeImage";
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "Mapping";
            gridViewTextBoxColumn1.HeaderText = "Mapping";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsAutoGenerated = true;
            gridViewTextBoxColumn1.MinWidth = 100;
            gridViewTextBoxColumn1.Name = "Mapping";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 255;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "NewValue";
            gridViewTextBoxColumn2.HeaderText = "New";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MinWidth = 100;
            gridViewTextBoxColumn2.Name = "NewValue";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 185;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "OldValue";
            gridViewTextBoxColumn3.HeaderText = "Old";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.MinWidth = 100;
            gridViewTextBoxColumn3.Name = "OldValue";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 266;
            gridViewDateTimeColumn1.AllowGroup = false;
            gridViewDateTimeColumn1.AllowSort = false;
            gridViewDateTimeColumn1.EnableExpressionEditor = false;
            gridViewDateTimeColumn1.FieldName = "CreatedOn";
            gridViewDateTimeColumn1.HeaderText = "Created On";
            gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn1.IsAutoGenerated = true;
            gridViewDateTimeColumn1.IsVisible = false;
            gridViewDateTimeColumn1.MinWidth = 50;
            gridViewDateTimeColumn1.Name = "CreatedOn";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 93;
            this.EmployeeChangesGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewDateTimeColumn1});
            this.EmployeeChangesGridView.MasterTemplate.DataSource = this.EmployeeChangesBindingSource;
            this.EmployeeChangesGridView.MasterTemplate.EnableAlternatingRowColor = true;
            this.EmployeeChangesGridView.MasterTemplate.EnableGrouping = false;
            this.EmployeeChangesGridView.MasterTemplate.EnableSorting = false;
            this.EmployeeChangesGridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.EmployeeChangesGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.EmployeeChangesGridView.Name = "EmployeeChangesGridView";
            this.EmployeeChangesGridView.ReadOnly = true;
            this.EmployeeChangesGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.EmployeeChangesGridView.ShowGroupPanel = false;
            this.EmployeeChangesGridView.Size = new System.Drawing.Size(756, 368);
            this.EmployeeChangesGridView.TabIndex = 2;
            this.EmployeeChangesGridView.ThemeName = "Material";
            this.EmployeeChangesGridView.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.EmployeeChangesGridView_CellFormatting);
            this.EmployeeChangesGridView.ViewCellFormatting += GridView_ViewCellFormatting;
            this.EmployeeChangesGridView.ContextMenuOpening += GridView_ContextMenuOpening;
            // 
            // EmployeeChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 368);
            this.Controls.Add(this.EmployeeChangesGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmployeeChanges";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Employee Changes";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.EmployeeChanges_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeChangesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeChangesGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeChangesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList TypeImageList;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private System.Windows.Forms.BindingSource EmployeeChangesBindingSource;
        private Telerik.WinControls.UI.RadGridView EmployeeChangesGridView;
    }
}
