namespace RenreLin.Admin.Notification
{
    partial class Notification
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
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn2 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Notification));
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.NotificationMappingsGridView = new Telerik.WinControls.UI.RadGridView();
            this.NotificationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Cancel = new Telerik.WinControls.UI.RadButton();
            this.Apply = new Telerik.WinControls.UI.RadButton();
            this.NotificationsQuickHelp = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationMappingsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationMappingsGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationsQuickHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // NotificationMappingsGridView
            // 
            this.NotificationMappingsGridView.AutoScroll = true;
            this.NotificationMappingsGridView.BackColor = System.Drawing.Color.White;
            this.NotificationMappingsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.NotificationMappingsGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.NotificationMappingsGridView.Font = new System.Drawing.Font("Roboto", 10F);
            this.NotificationMappingsGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.NotificationMappingsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NotificationMappingsGridView.Location = new System.Drawing.Point(0, 0);
            // 
            // NotificationMappingsGridView
            // 
            this.NotificationMappingsGridView.MasterTemplate.AllowAddNewRow = false;
            this.NotificationMappingsGridView.MasterTemplate.AllowColumnChooser = false;
            this.NotificationMappingsGridView.MasterTemplate.AllowColumnReorder = false;
            this.NotificationMappingsGridView.MasterTemplate.AllowDeleteRow = false;
            this.NotificationMappingsGridView.MasterTemplate.AllowDragToGroup = false;
            this.NotificationMappingsGridView.MasterTemplate.AllowEditRow = false;
            this.NotificationMappingsGridView.MasterTemplate.AllowRowResize = false;
            this.NotificationMappingsGridView.MasterTemplate.AutoGenerateColumns = false;
            this.NotificationMappingsGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewImageColumn1.AllowSort = false;
            gridViewImageColumn1.EnableExpressionEditor = false;
            gridViewImageColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn1.MinWidth = 50;
            gridViewImageColumn1.Name = "Image";
            gridViewImageColumn1.Width = 56;
            gridViewTextBoxColumn1.AllowFiltering = false;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowReorder = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "ShortName";
            gridViewTextBoxColumn1.HeaderText = "ShortName";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsAutoGenerated = true;
            gridViewTextBoxColumn1.MinWidth = 100;
            gridViewTextBoxColumn1.Name = "ShortName";
            gridViewTextBoxColumn1.Width = 113;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "DisplayExpression";
            gridViewTextBoxColumn2.HeaderText = "Expression";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MinWidth = 100;
            gridViewTextBoxColumn2.Name = "Expression";
            gridViewTextBoxColumn2.VisibleInColumnChooser = false;
            gridViewTextBoxColumn2.Width = 451;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "Description";
            gridViewTextBoxColumn3.HeaderText = "Description";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.IsVisible = false;
            gridViewTextBoxColumn3.MinWidth = 100;
            gridViewTextBoxColumn3.Name = "Description";
            gridViewTextBoxColumn3.VisibleInColumnChooser = false;
            gridViewTextBoxColumn3.Width = 200;
            gridViewTextBoxColumn4.AllowGroup = false;
            gridViewTextBoxColumn4.AllowResize = false;
            gridViewTextBoxColumn4.AllowSort = false;
            gridViewTextBoxColumn4.EnableExpressionEditor = false;
            gridViewTextBoxColumn4.FieldName = "Name";
            gridViewTextBoxColumn4.HeaderText = "Name";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.IsVisible = false;
            gridViewTextBoxColumn4.Name = "Name";
            gridViewImageColumn2.EnableExpressionEditor = false;
            gridViewImageColumn2.FieldName = "HelpImage";
            gridViewImageColumn2.HeaderText = "HelpImage";
            gridViewImageColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn2.MinWidth = 50;
            gridViewImageColumn2.Name = "HelpImage";
            gridViewImageColumn2.Width = 56;
            this.NotificationMappingsGridView.MasterTemplate.Columns.Add(gridViewImageColumn1);
            this.NotificationMappingsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.NotificationMappingsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.NotificationMappingsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.NotificationMappingsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.NotificationMappingsGridView.MasterTemplate.Columns.Add(gridViewImageColumn2);
            this.NotificationMappingsGridView.MasterTemplate.DataSource = this.NotificationBindingSource;
            this.NotificationMappingsGridView.MasterTemplate.EnableGrouping = false;
            this.NotificationMappingsGridView.MasterTemplate.EnableSorting = false;
            this.NotificationMappingsGridView.MasterTemplate.ShowColumnHeaders = false;
            this.NotificationMappingsGridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.NotificationMappingsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.NotificationMappingsGridView.Name = "NotificationMappingsGridView";
            this.NotificationMappingsGridView.ReadOnly = true;
            this.NotificationMappingsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.NotificationMappingsGridView.ShowGroupPanel = false;
            this.NotificationMappingsGridView.Size = new System.Drawing.Size(676, 328);
            this.NotificationMappingsGridView.TabIndex = 59;
            this.NotificationMappingsGridView.ThemeName = "Material";
            this.NotificationMappingsGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.NotificationMappingsGridView_CellDoubleClick);
            this.NotificationMappingsGridView.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.NotificationMappingsGridView_DataBindingComplete);
            this.NotificationMappingsGridView.Click += new System.EventHandler(this.NotificationMappingsGridView_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Roboto", 10F);
            this.Cancel.Location = new System.Drawing.Point(570, 361);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(94, 36);
            this.Cancel.TabIndex = 61;
            this.Cancel.Text = "Cancel";
            this.Cancel.ThemeName = "Material";
            // 
            // Apply
            // 
            this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.Font = new System.Drawing.Font("Roboto", 10F);
            this.Apply.Location = new System.Drawing.Point(470, 361);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(94, 36);
            this.Apply.TabIndex = 60;
            this.Apply.Text = "Apply";
            this.Apply.ThemeName = "Material";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // NotificationsQuickHelp
            // 
            this.NotificationsQuickHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NotificationsQuickHelp.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.NotificationsQuickHelp.Font = new System.Drawing.Font("Roboto", 10F);
            this.NotificationsQuickHelp.Image = global::RenreLin.Admin.Properties.Resources.help_green;
            this.NotificationsQuickHelp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.NotificationsQuickHelp.Location = new System.Drawing.Point(12, 358);
            this.NotificationsQuickHelp.Name = "NotificationsQuickHelp";
            this.NotificationsQuickHelp.Size = new System.Drawing.Size(36, 36);
            this.NotificationsQuickHelp.TabIndex = 63;
            this.NotificationsQuickHelp.Text = "radButton2";
            this.NotificationsQuickHelp.ThemeName = "Material";
            this.NotificationsQuickHelp.Click += new System.EventHandler(this.NotificationsQuickHelp_Click);
            // 
            // Notification
            // 
            this.AcceptButton = this.Apply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(676, 409);
            this.Controls.Add(this.NotificationsQuickHelp);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.NotificationMappingsGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Notification";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Notification";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.Notification_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NotificationMappingsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationMappingsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Apply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationsQuickHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
