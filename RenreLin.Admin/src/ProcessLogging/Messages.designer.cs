namespace RenreLin.Admin.ProcessLogging
{
    partial class Messages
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
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Messages));
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.ProcessMessagesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ProcessMessagesGridView = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessMessagesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessMessagesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessMessagesGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ProcessMessagesGridView
            // 
            this.ProcessMessagesGridView.AutoScroll = true;
            this.ProcessMessagesGridView.BackColor = System.Drawing.Color.White;
            this.ProcessMessagesGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProcessMessagesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcessMessagesGridView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ProcessMessagesGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.ProcessMessagesGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ProcessMessagesGridView.Location = new System.Drawing.Point(0, 0);
            this.ProcessMessagesGridView.MasterTemplate.AllowAddNewRow = false;
            this.ProcessMessagesGridView.MasterTemplate.AllowColumnChooser = false;
            this.ProcessMessagesGridView.MasterTemplate.AllowColumnReorder = false;
            this.ProcessMessagesGridView.MasterTemplate.AllowDragToGroup = false;
            this.ProcessMessagesGridView.MasterTemplate.AllowSearchRow = true;
            this.ProcessMessagesGridView.MasterTemplate.AutoGenerateColumns = false;
            this.ProcessMessagesGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.ProcessMessagesGridView.MasterTemplate.Columns.Add(gridViewImageColumn1);
            this.ProcessMessagesGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.ProcessMessagesGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
            this.ProcessMessagesGridView.MasterTemplate.Columns[0].AllowSort = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[0].EnableExpressionEditor = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[0].FieldName = "TypeImage";
            this.ProcessMessagesGridView.MasterTemplate.Columns[0].HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ProcessMessagesGridView.MasterTemplate.Columns[0].MaxWidth = 50;
            this.ProcessMessagesGridView.MasterTemplate.Columns[0].MinWidth = 50;
            this.ProcessMessagesGridView.MasterTemplate.Columns[0].Name = "TypeImage";
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].AllowGroup = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].AllowSort = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].EnableExpressionEditor = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].FieldName = "Message";
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].HeaderText = "Message";
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].IsAutoGenerated = true;
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].MinWidth = 100;
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].Name = "Message";
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].ReadOnly = true;
            this.ProcessMessagesGridView.MasterTemplate.Columns[1].Width = 659;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].AllowGroup = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].AllowSort = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].EnableExpressionEditor = false;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].FieldName = "CreatedOn";
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].HeaderText = "Created On";
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].IsAutoGenerated = true;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].MinWidth = 50;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].Name = "CreatedOn";
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].ReadOnly = true;
            this.ProcessMessagesGridView.MasterTemplate.Columns[2].Width = 204;
            this.ProcessMessagesGridView.MasterTemplate.DataSource = this.ProcessMessagesBindingSource;
            this.ProcessMessagesGridView.MasterTemplate.EnableAlternatingRowColor = true;
            this.ProcessMessagesGridView.MasterTemplate.EnableGrouping = false;
            this.ProcessMessagesGridView.MasterTemplate.EnableSorting = false;
            this.ProcessMessagesGridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.ProcessMessagesGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.ProcessMessagesGridView.Name = "ProcessMessagesGridView";
            this.ProcessMessagesGridView.ReadOnly = true;
            this.ProcessMessagesGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ProcessMessagesGridView.ShowGroupPanel = false;
            this.ProcessMessagesGridView.Size = new System.Drawing.Size(913, 343);
            this.ProcessMessagesGridView.TabIndex = 1;
            this.ProcessMessagesGridView.ThemeName = "Material";
            this.ProcessMessagesGridView.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.ProcessMessagesGridView_CellFormatting);
            this.ProcessMessagesGridView.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.GridView_ViewCellFormatting);
            this.ProcessMessagesGridView.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
            // 
            // Messages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(913, 343);
            this.Controls.Add(this.ProcessMessagesGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Messages";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "{} Messages";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.ProcessMessages_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ProcessMessagesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessMessagesGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessMessagesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private System.Windows.Forms.BindingSource ProcessMessagesBindingSource;
        private Telerik.WinControls.UI.RadGridView ProcessMessagesGridView;
    }
}
