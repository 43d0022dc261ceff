namespace RenreLin.Admin.Onboarding
{
    partial class CheckTALMENEXOnboardingAPIConnection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckTALMENEXOnboardingAPIConnection));
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn2 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTimeSpanColumn gridViewTimeSpanColumn1 = new Telerik.WinControls.UI.GridViewTimeSpanColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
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
            this.PingResulsGridView.Margin = new System.Windows.Forms.Padding(148);
            this.PingResulsGridView.MasterTemplate.AllowAddNewRow = false;
            this.PingResulsGridView.MasterTemplate.AllowColumnChooser = false;
            this.PingResulsGridView.MasterTemplate.AllowColumnReorder = false;
            this.PingResulsGridView.MasterTemplate.AllowDeleteRow = false;
            this.PingResulsGridView.MasterTemplate.AllowDragToGroup = false;
            this.PingResulsGridView.MasterTemplate.AllowEditRow = false;
            this.PingResulsGridView.MasterTemplate.AllowRowResize = false;
            this.PingResulsGridView.MasterTemplate.AutoGenerateColumns = false;
            gridViewImageColumn2.AllowSort = false;
            gridViewImageColumn2.EnableExpressionEditor = false;
            gridViewImageColumn2.FieldName = "Image";
            gridViewImageColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn2.MinWidth = 39;
            gridViewImageColumn2.Name = "Image";
            gridViewImageColumn2.VisibleInColumnChooser = false;
            gridViewImageColumn2.Width = 65;
            gridViewTextBoxColumn3.AllowFiltering = false;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowReorder = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "Name";
            gridViewTextBoxColumn3.HeaderText = "API";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.IsAutoGenerated = true;
            gridViewTextBoxColumn3.MinWidth = 62;
            gridViewTextBoxColumn3.Name = "Name";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.VisibleInColumnChooser = false;
            gridViewTextBoxColumn3.Width = 262;
            gridViewTextBoxColumn4.AllowGroup = false;
            gridViewTextBoxColumn4.AllowSort = false;
            gridViewTextBoxColumn4.EnableExpressionEditor = false;
            gridViewTextBoxColumn4.FieldName = "Message";
            gridViewTextBoxColumn4.HeaderText = "Message";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.MinWidth = 62;
            gridViewTextBoxColumn4.Name = "Message";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.VisibleInColumnChooser = false;
            gridViewTextBoxColumn4.Width = 344;
            gridViewTextBoxColumn7.AllowGroup = false;
            gridViewTextBoxColumn7.AllowSort = false;
            gridViewTextBoxColumn7.EnableExpressionEditor = false;
            gridViewTextBoxColumn7.FieldName = "TechInfo";
            gridViewTextBoxColumn7.HeaderText = "URL";
            gridViewTextBoxColumn7.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn7.MinWidth = 62;
            gridViewTextBoxColumn7.Name = "TechInfo";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.VisibleInColumnChooser = false;
            gridViewTextBoxColumn7.Width = 372;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "RecordCount";
            gridViewTextBoxColumn1.FormatString = "{0:#,0}";
            gridViewTextBoxColumn1.HeaderText = "Records";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.MinWidth = 62;
            gridViewTextBoxColumn1.Name = "RecordCount";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.VisibleInColumnChooser = false;
            gridViewTextBoxColumn1.Width = 86;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "RequestCount";
            gridViewTextBoxColumn2.FormatString = "{0:#,0}";
            gridViewTextBoxColumn2.HeaderText = "Requests";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MinWidth = 62;
            gridViewTextBoxColumn2.Name = "RequestCount";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.VisibleInColumnChooser = false;
            gridViewTextBoxColumn2.Width = 95;
            gridViewTimeSpanColumn1.AllowGroup = false;
            gridViewTimeSpanColumn1.AllowSort = false;
            gridViewTimeSpanColumn1.EnableExpressionEditor = false;
            gridViewTimeSpanColumn1.FieldName = "Duration";
            gridViewTimeSpanColumn1.FormatInfo = new System.Globalization.CultureInfo("en-US");
            gridViewTimeSpanColumn1.FormatString = "hh:mm:ss.ff";
            gridViewTimeSpanColumn1.HeaderText = "Duration";
            gridViewTimeSpanColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTimeSpanColumn1.MinWidth = 62;
            gridViewTimeSpanColumn1.Name = "Duration";
            gridViewTimeSpanColumn1.ReadOnly = true;
            gridViewTimeSpanColumn1.VisibleInColumnChooser = false;
            gridViewTimeSpanColumn1.Width = 152;
            this.PingResulsGridView.MasterTemplate.Columns.Add(gridViewImageColumn2);
            this.PingResulsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.PingResulsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.PingResulsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.PingResulsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.PingResulsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.PingResulsGridView.MasterTemplate.Columns.Add(gridViewTimeSpanColumn1);
            this.PingResulsGridView.MasterTemplate.DataSource = this.PingResultBindingSource;
            this.PingResulsGridView.MasterTemplate.EnableGrouping = false;
            this.PingResulsGridView.MasterTemplate.EnableSorting = false;
            this.PingResulsGridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.PingResulsGridView.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.PingResulsGridView.Name = "PingResulsGridView";
            this.PingResulsGridView.ReadOnly = true;
            this.PingResulsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PingResulsGridView.ShowGroupPanel = false;
            this.PingResulsGridView.Size = new System.Drawing.Size(903, 243);
            this.PingResulsGridView.TabIndex = 51;
            this.PingResulsGridView.ThemeName = "Material";
            this.PingResulsGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.PingResulsGridView_CellDoubleClick);
            this.PingResulsGridView.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.PingResulsGridView_DataBindingComplete);
            // 
            // PingResultsWaitingBar
            // 
            this.PingResultsWaitingBar.Location = new System.Drawing.Point(482, 152);
            this.PingResultsWaitingBar.Margin = new System.Windows.Forms.Padding(5);
            this.PingResultsWaitingBar.Name = "PingResultsWaitingBar";
            this.PingResultsWaitingBar.Size = new System.Drawing.Size(110, 110);
            this.PingResultsWaitingBar.TabIndex = 2;
            this.PingResultsWaitingBar.Text = "radWaitingBar1";
            this.PingResultsWaitingBar.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.PingResultsWaitingBar.WaitingIndicatorSize = new System.Drawing.Size(156, 22);
            this.PingResultsWaitingBar.WaitingSpeed = 50;
            this.PingResultsWaitingBar.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
            // 
            // dotsRingWaitingBarIndicatorElement1
            // 
            this.dotsRingWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            this.dotsRingWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // CheckTALMENEXOnboardingAPIConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 243);
            this.Controls.Add(this.PingResulsGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CheckTALMENEXOnboardingAPIConnection";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check the TALMENEX API Connection";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.CheckTALMENEXOnboardingAPIConnection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultsWaitingBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadGridView PingResulsGridView;
        private Telerik.WinControls.UI.RadWaitingBar PingResultsWaitingBar;
        private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;
        private System.Windows.Forms.BindingSource PingResultBindingSource;
    }
}
