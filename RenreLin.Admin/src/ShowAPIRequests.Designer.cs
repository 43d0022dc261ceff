namespace RenreLin.Admin
{
    partial class ShowAPIRequests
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowAPIRequests));
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn14 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn32 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn33 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTimeSpanColumn gridViewTimeSpanColumn1 = new Telerik.WinControls.UI.GridViewTimeSpanColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn18 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn19 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn34 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn35 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition11 = new Telerik.WinControls.UI.TableViewDefinition();
            APIRequestsGridView = new Telerik.WinControls.UI.RadGridView();
            APIStateBindingSource = new System.Windows.Forms.BindingSource(components);
            PingResultsWaitingBar = new Telerik.WinControls.UI.RadWaitingBar();
            dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)APIRequestsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)APIRequestsGridView.MasterTemplate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)APIStateBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PingResultsWaitingBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // APIRequestsGridView
            // 
            APIRequestsGridView.AutoScroll = true;
            APIRequestsGridView.BackColor = System.Drawing.Color.White;
            APIRequestsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            APIRequestsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            APIRequestsGridView.Font = new System.Drawing.Font("Roboto", 10F);
            APIRequestsGridView.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            APIRequestsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            APIRequestsGridView.Location = new System.Drawing.Point(0, 0);
            APIRequestsGridView.Margin = new System.Windows.Forms.Padding(564);
            APIRequestsGridView.MasterTemplate.AllowAddNewRow = false;
            APIRequestsGridView.MasterTemplate.AllowColumnChooser = false;
            APIRequestsGridView.MasterTemplate.AllowDeleteRow = false;
            APIRequestsGridView.MasterTemplate.AllowDragToGroup = false;
            APIRequestsGridView.MasterTemplate.AllowEditRow = false;
            APIRequestsGridView.MasterTemplate.AllowRowResize = false;
            APIRequestsGridView.MasterTemplate.AutoGenerateColumns = false;
            gridViewImageColumn14.AllowSort = false;
            gridViewImageColumn14.EnableExpressionEditor = false;
            gridViewImageColumn14.FieldName = "Image";
            gridViewImageColumn14.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn14.MinWidth = 31;
            gridViewImageColumn14.Name = "Image";
            gridViewImageColumn14.VisibleInColumnChooser = false;
            gridViewImageColumn14.Width = 45;
            gridViewTextBoxColumn32.AllowGroup = false;
            gridViewTextBoxColumn32.AllowSort = false;
            gridViewTextBoxColumn32.EnableExpressionEditor = false;
            gridViewTextBoxColumn32.FieldName = "URL";
            gridViewTextBoxColumn32.HeaderText = "URL";
            gridViewTextBoxColumn32.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn32.MinWidth = 62;
            gridViewTextBoxColumn32.Name = "URL";
            gridViewTextBoxColumn32.ReadOnly = true;
            gridViewTextBoxColumn32.VisibleInColumnChooser = false;
            gridViewTextBoxColumn32.Width = 312;
            gridViewTextBoxColumn33.AllowGroup = false;
            gridViewTextBoxColumn33.AllowSort = false;
            gridViewTextBoxColumn33.EnableExpressionEditor = false;
            gridViewTextBoxColumn33.FieldName = "Count";
            gridViewTextBoxColumn33.FormatString = "{0:#,0}";
            gridViewTextBoxColumn33.HeaderText = "Records";
            gridViewTextBoxColumn33.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn33.MinWidth = 62;
            gridViewTextBoxColumn33.Name = "Count";
            gridViewTextBoxColumn33.ReadOnly = true;
            gridViewTextBoxColumn33.VisibleInColumnChooser = false;
            gridViewTextBoxColumn33.Width = 80;
            gridViewTimeSpanColumn1.AllowGroup = false;
            gridViewTimeSpanColumn1.AllowSort = false;
            gridViewTimeSpanColumn1.EnableExpressionEditor = false;
            gridViewTimeSpanColumn1.FieldName = "Duration";
            gridViewTimeSpanColumn1.Format = "hh:mm:ss.fff";
            gridViewTimeSpanColumn1.FormatInfo = new System.Globalization.CultureInfo("en-US");
            gridViewTimeSpanColumn1.FormatString = "hh:mm:ss.ff";
            gridViewTimeSpanColumn1.HeaderText = "Duration";
            gridViewTimeSpanColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTimeSpanColumn1.MinWidth = 62;
            gridViewTimeSpanColumn1.Name = "Duration";
            gridViewTimeSpanColumn1.ReadOnly = true;
            gridViewTimeSpanColumn1.VisibleInColumnChooser = false;
            gridViewTimeSpanColumn1.Width = 81;
            gridViewDateTimeColumn18.AllowGroup = false;
            gridViewDateTimeColumn18.AllowSort = false;
            gridViewDateTimeColumn18.EnableExpressionEditor = false;
            gridViewDateTimeColumn18.FieldName = "StartTime";
            gridViewDateTimeColumn18.HeaderText = "Start Time";
            gridViewDateTimeColumn18.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn18.MinWidth = 62;
            gridViewDateTimeColumn18.Name = "StartTime";
            gridViewDateTimeColumn18.ReadOnly = true;
            gridViewDateTimeColumn18.VisibleInColumnChooser = false;
            gridViewDateTimeColumn18.Width = 139;
            gridViewDateTimeColumn19.AllowGroup = false;
            gridViewDateTimeColumn19.AllowSort = false;
            gridViewDateTimeColumn19.EnableExpressionEditor = false;
            gridViewDateTimeColumn19.FieldName = "EndTime";
            gridViewDateTimeColumn19.HeaderText = "End Time";
            gridViewDateTimeColumn19.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn19.MinWidth = 62;
            gridViewDateTimeColumn19.Name = "EndTime";
            gridViewDateTimeColumn19.ReadOnly = true;
            gridViewDateTimeColumn19.VisibleInColumnChooser = false;
            gridViewDateTimeColumn19.Width = 130;
            gridViewTextBoxColumn34.AllowGroup = false;
            gridViewTextBoxColumn34.AllowSort = false;
            gridViewTextBoxColumn34.EnableExpressionEditor = false;
            gridViewTextBoxColumn34.FieldName = "Retries";
            gridViewTextBoxColumn34.FormatString = "{0:#,0}";
            gridViewTextBoxColumn34.HeaderText = "Retries";
            gridViewTextBoxColumn34.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn34.MinWidth = 62;
            gridViewTextBoxColumn34.Name = "Retries";
            gridViewTextBoxColumn34.ReadOnly = true;
            gridViewTextBoxColumn34.VisibleInColumnChooser = false;
            gridViewTextBoxColumn34.Width = 80;
            gridViewTextBoxColumn35.AllowGroup = false;
            gridViewTextBoxColumn35.AllowSort = false;
            gridViewTextBoxColumn35.EnableExpressionEditor = false;
            gridViewTextBoxColumn35.FieldName = "Error";
            gridViewTextBoxColumn35.HeaderText = "Error";
            gridViewTextBoxColumn35.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn35.MinWidth = 125;
            gridViewTextBoxColumn35.Name = "Error";
            gridViewTextBoxColumn35.ReadOnly = true;
            gridViewTextBoxColumn35.VisibleInColumnChooser = false;
            gridViewTextBoxColumn35.Width = 372;
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewImageColumn14);
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn32);
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn33);
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewTimeSpanColumn1);
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn18);
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn19);
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn34);
            APIRequestsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn35);
            APIRequestsGridView.MasterTemplate.DataSource = APIStateBindingSource;
            APIRequestsGridView.MasterTemplate.EnableGrouping = false;
            APIRequestsGridView.MasterTemplate.EnableSorting = false;
            APIRequestsGridView.MasterTemplate.ShowRowHeaderColumn = false;
            APIRequestsGridView.MasterTemplate.ViewDefinition = tableViewDefinition11;
            APIRequestsGridView.Name = "APIRequestsGridView";
            APIRequestsGridView.ReadOnly = true;
            APIRequestsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            APIRequestsGridView.ShowGroupPanel = false;
            APIRequestsGridView.Size = new System.Drawing.Size(903, 243);
            APIRequestsGridView.TabIndex = 51;
            APIRequestsGridView.ThemeName = "Material";
            APIRequestsGridView.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(APIRequestsGridView_DataBindingComplete);
            // 
            // PingResultsWaitingBar
            // 
            PingResultsWaitingBar.Location = new System.Drawing.Point(602, 190);
            PingResultsWaitingBar.Margin = new System.Windows.Forms.Padding(6);
            PingResultsWaitingBar.Name = "PingResultsWaitingBar";
            PingResultsWaitingBar.Size = new System.Drawing.Size(138, 138);
            PingResultsWaitingBar.TabIndex = 2;
            PingResultsWaitingBar.Text = "radWaitingBar1";
            PingResultsWaitingBar.WaitingIndicators.Add(dotsRingWaitingBarIndicatorElement1);
            PingResultsWaitingBar.WaitingIndicatorSize = new System.Drawing.Size(195, 28);
            PingResultsWaitingBar.WaitingSpeed = 50;
            PingResultsWaitingBar.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.RingsAndArcs;
            dotsRingWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            dotsRingWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dotsRingWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // ShowAPIRequests
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(903, 243);
            Controls.Add(APIRequestsGridView);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "ShowAPIRequests";
            RootElement.ApplyShapeToControl = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "TALMENEX API Requests";
            ThemeName = "Material";
            Load += CheckTALMENEXOnboardingAPIConnection_Load;
            ((System.ComponentModel.ISupportInitialize)APIRequestsGridView.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)APIRequestsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)APIStateBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)PingResultsWaitingBar).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadGridView APIRequestsGridView;
        private Telerik.WinControls.UI.RadWaitingBar PingResultsWaitingBar;
        private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;
        private System.Windows.Forms.BindingSource APIStateBindingSource;
    }
}
