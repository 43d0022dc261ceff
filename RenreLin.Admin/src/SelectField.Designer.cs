namespace RenreLin.Admin
{
    partial class SelectField
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectField));
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.OK = new Telerik.WinControls.UI.RadButton();
            this.SearchTerm = new Telerik.WinControls.UI.RadTextBox();
            this.SearchedFieldsGridView = new Telerik.WinControls.UI.RadGridView();
            this.FieldsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.radMenu1 = new Telerik.WinControls.UI.RadMenu();
            this.radMenuBrowse = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSearch = new Telerik.WinControls.UI.RadMenuItem();
            this.SelectPanel = new System.Windows.Forms.Panel();
            this.FieldDescription = new Telerik.WinControls.UI.RadLabel();
            this.SearchPanel = new System.Windows.Forms.Panel();
            this.fieldSelector1 = new RenreLin.Admin.EmployeeGraph.FieldSelector();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchedFieldsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchedFieldsGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).BeginInit();
            this.SelectPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription)).BeginInit();
            this.SearchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Cancel.Location = new System.Drawing.Point(536, 215);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 20;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.OK.Location = new System.Drawing.Point(436, 215);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(94, 36);
            this.OK.TabIndex = 19;
            this.OK.Text = "OK";
            this.OK.ThemeName = "Material";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // SearchTerm
            // 
            this.SearchTerm.Location = new System.Drawing.Point(12, 8);
            this.SearchTerm.Name = "SearchTerm";
            this.SearchTerm.NullText = "enter key words";
            this.SearchTerm.ShowNullText = true;
            this.SearchTerm.Size = new System.Drawing.Size(327, 36);
            this.SearchTerm.TabIndex = 21;
            this.SearchTerm.ThemeName = "Material";
            this.SearchTerm.TextChanged += new System.EventHandler(this.SearchTerm_TextChanged);
            // 
            // SearchedFieldsGridView
            // 
            this.SearchedFieldsGridView.BackColor = System.Drawing.Color.White;
            this.SearchedFieldsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.SearchedFieldsGridView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.SearchedFieldsGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.SearchedFieldsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SearchedFieldsGridView.Location = new System.Drawing.Point(0, 68);
            // 
            // 
            // 
            this.SearchedFieldsGridView.MasterTemplate.AllowAddNewRow = false;
            this.SearchedFieldsGridView.MasterTemplate.AllowColumnChooser = false;
            this.SearchedFieldsGridView.MasterTemplate.AllowColumnReorder = false;
            this.SearchedFieldsGridView.MasterTemplate.AllowDeleteRow = false;
            this.SearchedFieldsGridView.MasterTemplate.AllowDragToGroup = false;
            this.SearchedFieldsGridView.MasterTemplate.AllowEditRow = false;
            this.SearchedFieldsGridView.MasterTemplate.AutoGenerateColumns = false;
            this.SearchedFieldsGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "Name";
            gridViewTextBoxColumn1.HeaderText = "Name";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsVisible = false;
            gridViewTextBoxColumn1.Name = "Name";
            gridViewTextBoxColumn1.Width = 46;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "FullPath";
            gridViewTextBoxColumn2.HeaderText = "Field";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.Name = "DisplayName";
            gridViewTextBoxColumn2.Width = 244;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "Description";
            gridViewTextBoxColumn3.HeaderText = "Description";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.Name = "Description";
            gridViewTextBoxColumn3.Width = 440;
            this.SearchedFieldsGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3});
            this.SearchedFieldsGridView.MasterTemplate.DataSource = this.FieldsBindingSource;
            this.SearchedFieldsGridView.MasterTemplate.EnableGrouping = false;
            this.SearchedFieldsGridView.MasterTemplate.EnableSorting = false;
            this.SearchedFieldsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.SearchedFieldsGridView.Name = "SearchedFieldsGridView";
            this.SearchedFieldsGridView.ReadOnly = true;
            this.SearchedFieldsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SearchedFieldsGridView.ShowGroupPanel = false;
            this.SearchedFieldsGridView.Size = new System.Drawing.Size(704, 262);
            this.SearchedFieldsGridView.TabIndex = 22;
            this.SearchedFieldsGridView.ThemeName = "Material";
            this.SearchedFieldsGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.SearchedFieldsGridView_CellDoubleClick);
            this.SearchedFieldsGridView.Click += new System.EventHandler(this.SearchedFieldsGridView_Click);
            this.SearchedFieldsGridView.DoubleClick += new System.EventHandler(this.SearchedFieldsGridView_DoubleClick);
            // 
            // FieldsBindingSource
            // 
            this.FieldsBindingSource.DataSource = typeof(RenreLin.Models.Field);
            // 
            // radMenu1
            // 
            this.radMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuBrowse,
            this.radMenuSearch});
            this.radMenu1.Location = new System.Drawing.Point(0, 0);
            this.radMenu1.Name = "radMenu1";
            this.radMenu1.Size = new System.Drawing.Size(642, 50);
            this.radMenu1.TabIndex = 25;
            this.radMenu1.ThemeName = "Material";
            // 
            // radMenuBrowse
            // 
            this.radMenuBrowse.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.radMenuBrowse.Image = global::RenreLin.Admin.Properties.Resources.field24;
            this.radMenuBrowse.Name = "radMenuBrowse";
            this.radMenuBrowse.StretchVertically = true;
            this.radMenuBrowse.Text = "Return";
            this.radMenuBrowse.ToolTipText = "Select a field from the list of available fields";
            this.radMenuBrowse.UseCompatibleTextRendering = false;
            this.radMenuBrowse.Click += new System.EventHandler(this.radMenuBrowse_Click);
            // 
            // radMenuSearch
            // 
            this.radMenuSearch.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.radMenuSearch.Image = global::RenreLin.Admin.Properties.Resources.search;
            this.radMenuSearch.Name = "radMenuSearch";
            this.radMenuSearch.Text = "Refresh";
            this.radMenuSearch.ToolTipText = "Search for a field";
            this.radMenuSearch.UseCompatibleTextRendering = false;
            this.radMenuSearch.Click += new System.EventHandler(this.radMenuSearch_Click);
            // 
            // SelectPanel
            // 
            this.SelectPanel.Controls.Add(this.FieldDescription);
            this.SelectPanel.Controls.Add(this.fieldSelector1);
            this.SelectPanel.Location = new System.Drawing.Point(0, 66);
            this.SelectPanel.Name = "SelectPanel";
            this.SelectPanel.Size = new System.Drawing.Size(585, 116);
            this.SelectPanel.TabIndex = 26;
            // 
            // FieldDescription
            // 
            this.FieldDescription.Location = new System.Drawing.Point(31, 112);
            this.FieldDescription.Name = "FieldDescription";
            this.FieldDescription.Size = new System.Drawing.Size(2, 2);
            this.FieldDescription.TabIndex = 1;
            this.FieldDescription.ThemeName = "Material";
            // 
            // SearchPanel
            // 
            this.SearchPanel.Controls.Add(this.SearchedFieldsGridView);
            this.SearchPanel.Controls.Add(this.SearchTerm);
            this.SearchPanel.Location = new System.Drawing.Point(0, 66);
            this.SearchPanel.Name = "SearchPanel";
            this.SearchPanel.Size = new System.Drawing.Size(707, 338);
            this.SearchPanel.TabIndex = 27;
            this.SearchPanel.Visible = false;
            // 
            // fieldSelector1
            // 
            this.fieldSelector1.AllowUserFields = false;
            this.fieldSelector1.Fields = null;
            this.fieldSelector1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fieldSelector1.Location = new System.Drawing.Point(31, 15);
            this.fieldSelector1.Margin = new System.Windows.Forms.Padding(4);
            this.fieldSelector1.Name = "fieldSelector1";
            this.fieldSelector1.ObjectType = null;
            this.fieldSelector1.Size = new System.Drawing.Size(584, 169);
            this.fieldSelector1.SourceType = "";
            this.fieldSelector1.TabIndex = 0;
            this.fieldSelector1.TargetType = null;
            // 
            // SelectField
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(642, 263);
            this.Controls.Add(this.radMenu1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.SearchPanel);
            this.Controls.Add(this.SelectPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectField";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a Field";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.SelectField_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchedFieldsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchedFieldsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).EndInit();
            this.SelectPanel.ResumeLayout(false);
            this.SelectPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FieldDescription)).EndInit();
            this.SearchPanel.ResumeLayout(false);
            this.SearchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private RenreLin.Admin.EmployeeGraph.FieldSelector fieldSelector1;
        private Telerik.WinControls.UI.RadButton Cancel;
        private Telerik.WinControls.UI.RadButton OK;
        private Telerik.WinControls.UI.RadTextBox SearchTerm;
        private Telerik.WinControls.UI.RadGridView SearchedFieldsGridView;
        private System.Windows.Forms.BindingSource FieldsBindingSource;
        private Telerik.WinControls.UI.RadMenu radMenu1;
        private Telerik.WinControls.UI.RadMenuItem radMenuBrowse;
        private Telerik.WinControls.UI.RadMenuItem radMenuSearch;
        private System.Windows.Forms.Panel SelectPanel;
        private System.Windows.Forms.Panel SearchPanel;
        private Telerik.WinControls.UI.RadLabel FieldDescription;
    }
}
