namespace RenreLin.Admin.Entra {
    partial class GroupSelector {

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupSelector));
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.OK = new Telerik.WinControls.UI.RadButton();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.GroupsGridView = new Telerik.WinControls.UI.RadGridView();
            this.GroupsGridViewWaitingBar = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridViewWaitingBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
            this.Cancel.Location = new System.Drawing.Point(722, 515);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 18;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Font = new System.Drawing.Font("Roboto", 10F);
            this.OK.Location = new System.Drawing.Point(622, 515);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(94, 36);
            this.OK.TabIndex = 17;
            this.OK.Text = "OK";
            this.OK.ThemeName = "Material";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // radLabel3
            // 
            this.radLabel3.AutoSize = false;
            this.radLabel3.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel3.Location = new System.Drawing.Point(12, 3);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(594, 47);
            this.radLabel3.TabIndex = 21;
            this.radLabel3.Text = "Showing all security and distribution groups within the domain";
            this.radLabel3.ThemeName = "Material";
            // 
            // GroupsGridView
            // 
            this.GroupsGridView.AutoScroll = true;
            this.GroupsGridView.BackColor = System.Drawing.Color.White;
            this.GroupsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.GroupsGridView.Font = new System.Drawing.Font("Roboto", 10F);
            this.GroupsGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.GroupsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GroupsGridView.Location = new System.Drawing.Point(0, 56);
            // 
            // GroupsGridView
            // 
            this.GroupsGridView.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.GroupsGridView.MasterTemplate.AllowAddNewRow = false;
            this.GroupsGridView.MasterTemplate.AllowColumnChooser = false;
            this.GroupsGridView.MasterTemplate.AllowDeleteRow = false;
            this.GroupsGridView.MasterTemplate.AllowEditRow = false;
            this.GroupsGridView.MasterTemplate.AllowSearchRow = true;
            this.GroupsGridView.MasterTemplate.AutoGenerateColumns = false;
            this.GroupsGridView.MasterTemplate.AutoSizeColumnsMode = ((Telerik.WinControls.UI.GridViewAutoSizeColumnsMode)((Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill | Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill)));
            gridViewImageColumn1.AllowResize = false;
            gridViewImageColumn1.AllowSort = false;
            gridViewImageColumn1.EnableExpressionEditor = false;
            gridViewImageColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn1.Name = "Image";
            gridViewImageColumn1.VisibleInColumnChooser = false;
            gridViewTextBoxColumn1.AllowFiltering = false;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowReorder = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "Name";
            gridViewTextBoxColumn1.HeaderText = "Name";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsAutoGenerated = true;
            gridViewTextBoxColumn1.MinWidth = 100;
            gridViewTextBoxColumn1.Name = "Name";
            gridViewTextBoxColumn1.Width = 283;
            gridViewTextBoxColumn2.AllowFiltering = false;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowReorder = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "GroupId";
            gridViewTextBoxColumn2.HeaderText = "Group ID";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.IsAutoGenerated = true;
            gridViewTextBoxColumn2.MinWidth = 100;
            gridViewTextBoxColumn2.Name = "GroupId";
            gridViewTextBoxColumn2.Width = 449;
            this.GroupsGridView.MasterTemplate.Columns.Add(gridViewImageColumn1);
            this.GroupsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.GroupsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.GroupsGridView.MasterTemplate.EnableGrouping = false;
            this.GroupsGridView.MasterTemplate.EnableSorting = false;
            this.GroupsGridView.MasterTemplate.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysShow;
            this.GroupsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.GroupsGridView.Name = "GroupsGridView";
            this.GroupsGridView.ReadOnly = true;
            this.GroupsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GroupsGridView.ShowGroupPanel = false;
            this.GroupsGridView.Size = new System.Drawing.Size(830, 432);
            this.GroupsGridView.TabIndex = 22;
            this.GroupsGridView.ThemeName = "Material";
            this.GroupsGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.GroupsGridView_CellDoubleClick);
            this.GroupsGridView.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.GroupsGridView_DataBindingComplete);
            this.GroupsGridView.Click += new System.EventHandler(this.GroupsGridView_Click);
            // 
            // GroupsGridViewWaitingBar
            // 
            this.GroupsGridViewWaitingBar.Location = new System.Drawing.Point(21, 494);
            this.GroupsGridViewWaitingBar.Name = "GroupsGridViewWaitingBar";
            this.GroupsGridViewWaitingBar.Size = new System.Drawing.Size(57, 57);
            this.GroupsGridViewWaitingBar.TabIndex = 23;
            this.GroupsGridViewWaitingBar.Text = "radWaitingBar1";
            this.GroupsGridViewWaitingBar.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.GroupsGridViewWaitingBar.WaitingIndicatorSize = new System.Drawing.Size(100, 14);
            this.GroupsGridViewWaitingBar.WaitingSpeed = 100;
            this.GroupsGridViewWaitingBar.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // GroupSelector
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(828, 563);
            this.Controls.Add(this.GroupsGridViewWaitingBar);
            this.Controls.Add(this.GroupsGridView);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupSelector";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a Security or Distribution Group";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.GroupSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridViewWaitingBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadButton Cancel;
        private Telerik.WinControls.UI.RadButton OK;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadGridView GroupsGridView;
        private Telerik.WinControls.UI.RadWaitingBar GroupsGridViewWaitingBar;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
    }
}
