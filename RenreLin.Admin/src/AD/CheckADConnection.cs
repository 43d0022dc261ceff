/*
 * Shows a dialog that pings Active Directory once on load and lists the single result in a
 * read-only grid. The constructor stores which ping to run. The Load handler shows a spinner over
 * the grid, awaits PingGCAsync or PingAsync, and binds a one-item list. The grid's
 * binding-complete handler then sets each row's icon from its result.
 */
using System;
using System.Collections.Generic;
using RenreLin.Admin.Properties;
using RenreLin.ADService;
using RenreLin.Models;
using Telerik.WinControls.UI;

namespace RenreLin.Admin.AD
{
    public class CheckADConnection : RadForm
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.BindingSource PingResultBindingSource;
        private RadGridView PingResulsGridView;
        private RadWaitingBar PingResultsWaitingBar;
        private DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;

        public PingResult CheckADConnectionPingResult { get; set; }
        public List<PingResult> PingResults { get; set; }

        public bool PingGC { get; set; }

        /// <summary>
        /// pingGC is stored here because Load reads PingGC to choose which ping to run.
        /// </summary>
        public CheckADConnection(bool pingGC)
        {
            InitializeComponent();
            PingGC = pingGC;
            PingResulsGridView.MasterView.TableHeaderRow.Height = 40;
            // Ties the spinner that Load starts and stops to the grid it covers.
            PingResultsWaitingBar.AssociatedControl = PingResulsGridView;
        }

        private async void CheckADConnection_Load(object sender, EventArgs e)
        {
            PingResultsWaitingBar.StartWaiting();

            var reader = new ADReaderService(Globals.Environment);

            if (PingGC)
            {
                CheckADConnectionPingResult = await reader.PingGCAsync();
            }
            else
            {
                CheckADConnectionPingResult = await reader.PingAsync();
            }

            // Wrapping the single result in a list gives the binding source a collection to bind,
            // which makes the grid rebind and raise DataBindingComplete.
            PingResults = new List<PingResult> { CheckADConnectionPingResult };
            PingResultBindingSource.DataSource = PingResults;

            PingResultsWaitingBar.StopWaiting();
        }

        private void PingResulsGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            // Returns early when no rows are bound, for example before Load has set the data
            // source.
            if (PingResulsGridView.Rows == null || PingResulsGridView.Rows.Count == 0)
            { return; }

            foreach (var row in PingResulsGridView.Rows)
            {
                // Only PingResultTypes.Success gets the green check; every other result gets the
                // warning icon.
                if (((PingResult)row.DataBoundItem).Result == PingResultTypes.Success)
                {
                    row.Cells["Image"].Value = Resources.check_green24;
                }
                else
                {
                    row.Cells["Image"].Value = Resources.log_warn;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoGenerateColumns is off, so the Name, Message and TechInfo FieldNames must match
        /// PingResult property names to show data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckADConnection));
            GridViewImageColumn gridViewImageColumn1 = new GridViewImageColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.PingResultBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PingResulsGridView = new RadGridView();
            this.PingResultsWaitingBar = new RadWaitingBar();
            this.dotsRingWaitingBarIndicatorElement1 = new DotsRingWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView.MasterTemplate)).BeginInit();
            this.PingResulsGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultsWaitingBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "check-green.png");
            this.imageList1.Images.SetKeyName(1, "log-warn.png");
            // 
            // PingResulsGridView
            // 
            this.PingResulsGridView.AutoScroll = true;
            this.PingResulsGridView.BackColor = System.Drawing.Color.White;
            this.PingResulsGridView.Controls.Add(this.PingResultsWaitingBar);
            this.PingResulsGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.PingResulsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PingResulsGridView.Font = new System.Drawing.Font("Roboto", 10F);
            this.PingResulsGridView.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.PingResulsGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PingResulsGridView.Location = new System.Drawing.Point(0, 0);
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
            this.PingResulsGridView.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridViewImageColumn1.AllowSort = false;
            gridViewImageColumn1.EnableExpressionEditor = false;
            gridViewImageColumn1.FieldName = "Image";
            gridViewImageColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn1.MinWidth = 50;
            gridViewImageColumn1.Name = "Image";
            gridViewImageColumn1.VisibleInColumnChooser = false;
            gridViewImageColumn1.Width = 71;
            gridViewTextBoxColumn1.AllowFiltering = false;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowReorder = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "Name";
            gridViewTextBoxColumn1.HeaderText = "API";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsAutoGenerated = true;
            gridViewTextBoxColumn1.MinWidth = 100;
            gridViewTextBoxColumn1.Name = "Name";
            gridViewTextBoxColumn1.VisibleInColumnChooser = false;
            gridViewTextBoxColumn1.Width = 180;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "Message";
            gridViewTextBoxColumn2.HeaderText = "Message";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MinWidth = 100;
            gridViewTextBoxColumn2.Name = "Message";
            gridViewTextBoxColumn2.VisibleInColumnChooser = false;
            gridViewTextBoxColumn2.Width = 372;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "TechInfo";
            gridViewTextBoxColumn3.HeaderText = "URL";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.MinWidth = 100;
            gridViewTextBoxColumn3.Name = "TechInfo";
            gridViewTextBoxColumn3.VisibleInColumnChooser = false;
            gridViewTextBoxColumn3.Width = 227;
            this.PingResulsGridView.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3});
            this.PingResulsGridView.MasterTemplate.DataSource = this.PingResultBindingSource;
            this.PingResulsGridView.MasterTemplate.EnableGrouping = false;
            this.PingResulsGridView.MasterTemplate.EnableSorting = false;
            this.PingResulsGridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.PingResulsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.PingResulsGridView.Name = "PingResulsGridView";
            this.PingResulsGridView.ReadOnly = true;
            this.PingResulsGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PingResulsGridView.ShowGroupPanel = false;
            this.PingResulsGridView.Size = new System.Drawing.Size(850, 239);
            this.PingResulsGridView.TabIndex = 52;
            this.PingResulsGridView.ThemeName = "Material";
            this.PingResulsGridView.DataBindingComplete += new GridViewBindingCompleteEventHandler(this.PingResulsGridView_DataBindingComplete);
            // 
            // PingResultsWaitingBar
            // 
            this.PingResultsWaitingBar.Location = new System.Drawing.Point(733, 88);
            this.PingResultsWaitingBar.Name = "PingResultsWaitingBar";
            this.PingResultsWaitingBar.Size = new System.Drawing.Size(70, 70);
            this.PingResultsWaitingBar.TabIndex = 1;
            this.PingResultsWaitingBar.Text = "radWaitingBar1";
            this.PingResultsWaitingBar.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.PingResultsWaitingBar.WaitingIndicatorSize = new System.Drawing.Size(100, 14);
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
            // CheckADConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 239);
            this.Controls.Add(this.PingResulsGridView);
            this.Font = new System.Drawing.Font("Roboto", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckADConnection";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check Active Directory Connection";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.CheckADConnection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PingResultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PingResulsGridView)).EndInit();
            this.PingResulsGridView.ResumeLayout(false);
            this.PingResulsGridView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PingResultsWaitingBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
