namespace RenreLin.Admin.Pro
{
    partial class CheckTALMENEXProAPIConnection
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
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTimeSpanColumn gridViewTimeSpanColumn1 = new Telerik.WinControls.UI.GridViewTimeSpanColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckTALMENEXProAPIConnection));
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.PingResulsGridView = new Telerik.WinControls.UI.RadGridView();
            this.PingResultBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PingResultsWaitingBar = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultsWaitingBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PingResulsGridView
            // 
            this.PingResulsGridView.AutoScroll = true;
            this.PingResulsGridView.BackColor = System.Drawing.Color.White;
            this.PingResulsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.PingResulsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PingResulsGridView.Font = new System.Drawing.Font("Roboto", 10F);
            this.PingResulsGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.PingResulsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PingResulsGridView.Location = new System.Drawing.Point(0, 0);
            this.PingResulsGridView.Margin = new System.Windows.Forms.Padding(564);
            // 
            // 
            // 
            this.PingResulsGridView.MasterTemplate.AllowAddNewRow = false;
            this.PingResulsGridView.MasterTemplate.AllowColumnChooser = false;
            this.PingResulsGridView.MasterTemplate.AllowColumnReorder = false;
            this.PingResulsGridView.MasterTemplate.AllowDeleteRow = false;
            this.PingResulsGridView.MasterTemplate.AllowDragToGroup = false;
            this.PingResulsGridView.MasterTemplate.AllowEditRow = false;
            this.PingResulsGridView.MasterTemplate.AllowRowResize = false;
            this.PingResulsGridView.MasterTemplate.AutoGenerateColumns = false;
            gridViewImageColumn1.AllowSort = false;
            gridViewImageColumn1.EnableExpressionEditor = false;
            gridViewImageColumn1.FieldName = "Image";
            gridViewImageColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn1.MinWidth = 55;
            gridViewImageColumn1.Name = "Image";
            gridViewImageColumn1.VisibleInColumnChooser = false;
            gridViewImageColumn1.Width = 69;
            gridViewTextBoxColumn1.AllowFiltering = false;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowReorder = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "Name";
            gridViewTextBoxColumn1.HeaderText = "API";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsAutoGenerated = true;
            gridViewTextBoxColumn1.MinWidth = 78;
            gridViewTextBoxColumn1.Name = "Name";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.VisibleInColumnChooser = false;
            gridViewTextBoxColumn1.Width = 335;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "Message";
            gridViewTextBoxColumn2.HeaderText = "Message";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MinWidth = 78;
            gridViewTextBoxColumn2.Name = "Message";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.VisibleInColumnChooser = false;
            gridViewTextBoxColumn2.Width = 350;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "TechInfo";
            gridViewTextBoxColumn3.HeaderText = "URL";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.MinWidth = 78;
            gridViewTextBoxColumn3.Name = "TechInfo";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.VisibleInColumnChooser = false;
            gridViewTextBoxColumn3.Width = 492;
            gridViewTextBoxColumn4.AllowGroup = false;
            gridViewTextBoxColumn4.AllowSort = false;
            gridViewTextBoxColumn4.EnableExpressionEditor = false;
            gridViewTextBoxColumn4.FieldName = "RecordCount";
            gridViewTextBoxColumn4.FormatString = "{0:#,0}";
            gridViewTextBoxColumn4.HeaderText = "Records";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.MinWidth = 78;
            gridViewTextBoxColumn4.Name = "RecordCount";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.VisibleInColumnChooser = false;
            gridViewTextBoxColumn4.Width = 98;
            gridViewTextBoxColumn5.AllowGroup = false;
            gridViewTextBoxColumn5.AllowSort = false;
            gridViewTextBoxColumn5.EnableExpressionEditor = false;
            gridViewTextBoxColumn5.FieldName = "RequestCount";
            gridViewTextBoxColumn5.FormatString = "{0:#,0}";
            gridViewTextBoxColumn5.HeaderText = "Requests";
            gridViewTextBoxColumn5.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn5.MinWidth = 78;
            gridViewTextBoxColumn5.Name = "RequestCount";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.VisibleInColumnChooser = false;
            gridViewTextBoxColumn5.Width = 102;
            gridViewTimeSpanColumn1.AllowGroup = false;
            gridViewTimeSpanColumn1.AllowSort = false;
            gridViewTimeSpanColumn1.EnableExpressionEditor = false;
            gridViewTimeSpanColumn1.FieldName = "Duration";
            gridViewTimeSpanColumn1.FormatInfo = new System.Globalization.CultureInfo("en-US");
            gridViewTimeSpanColumn1.FormatString = "hh:mm:ss.ff";
            gridViewTimeSpanColumn1.HeaderText = "Duration";
            gridViewTimeSpanColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTimeSpanColumn1.MinWidth = 156;
            gridViewTimeSpanColumn1.Name = "Duration";
            gridViewTimeSpanColumn1.ReadOnly = true;
            gridViewTimeSpanColumn1.VisibleInColumnChooser = false;
            gridViewTimeSpanColumn1.Width = 195;
            this.PingResulsGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTimeSpanColumn1});
            this.PingResulsGridView.MasterTemplate.DataSource = this.PingResultBindingSource;
            this.PingResulsGridView.MasterTemplate.EnableGrouping = false;
            this.PingResulsGridView.MasterTemplate.EnableSorting = false;
            this.PingResulsGridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.PingResulsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.PingResulsGridView.Name = "PingResulsGridView";
            this.PingResulsGridView.ReadOnly = true;
            this.PingResulsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PingResulsGridView.ShowGroupPanel = false;
            this.PingResulsGridView.Size = new System.Drawing.Size(984, 369);
            this.PingResulsGridView.TabIndex = 50;
            this.PingResulsGridView.ThemeName = "Material";
            this.PingResulsGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.PingResulsGridView_CellDoubleClick);
            this.PingResulsGridView.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.PingResulsGridView_DataBindingComplete);
            // 
            // PingResultsWaitingBar
            // 
            this.PingResultsWaitingBar.Location = new System.Drawing.Point(858, 271);
            this.PingResultsWaitingBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PingResultsWaitingBar.Name = "PingResultsWaitingBar";
            this.PingResultsWaitingBar.Size = new System.Drawing.Size(88, 88);
            this.PingResultsWaitingBar.TabIndex = 0;
            this.PingResultsWaitingBar.Text = "radWaitingBar1";
            this.PingResultsWaitingBar.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.PingResultsWaitingBar.WaitingIndicatorSize = new System.Drawing.Size(125, 18);
            this.PingResultsWaitingBar.WaitingSpeed = 50;
            this.PingResultsWaitingBar.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
            // 
            // dotsRingWaitingBarIndicatorElement1
            // 
            this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            // 
            // CheckTALMENEXProAPIConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 369);
            this.Controls.Add(this.PingResulsGridView);
            this.Font = new System.Drawing.Font("Roboto", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.Name = "CheckTALMENEXProAPIConnection";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check the TALMENEX API Connection";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.CheckUKGAPIConnection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultsWaitingBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadGridView PingResulsGridView;
        private System.Windows.Forms.BindingSource PingResultBindingSource;
        private Telerik.WinControls.UI.RadWaitingBar PingResultsWaitingBar;
        private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;
    }
}
