/*
 * Shows one session's logs in a Telerik window. It starts with a process-level list and, on
 * double-click, drills into the employee-level entries for the chosen row. StoreLogger supplies
 * each list; every load replaces the BindingList property and rebinds the matching BindingSource,
 * and the grid follows that source. Both grids sit in one panel, and their Visible flags are the
 * only view state: refresh reads them to decide which list to reload. The return item switches
 * back to the process grid, and export writes the session's logs to a CSV file through CsvHelper.
 */
using RenreLin.Admin.Properties;
using RenreLin.Models.Logging;
using RenreLin.Store;
using CsvHelper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace RenreLin.Admin;

public class LogViewer : RadForm {
    /// <summary>Required designer variable.</summary>
    private IContainer components = null;

    /// <summary>
    /// Set once in the constructor; every load and the export query logs for this session.
    /// </summary>
    public int SessionId { get; set; }
    public BindingList<ProcessLog> ProcessLogs { get; set; }
    public BindingList<EmployeeLog> EmployeeLogs { get; set; }
    public StoreLogger StoreLogger { get; set; }
    /// <summary>
    /// Set by a double-click on the process grid. LoadActiveLog reads its EmployeeId whenever the
    /// employee grid is visible. That grid only becomes visible right after this property is set to
    /// a row with a non-empty EmployeeId.
    /// </summary>
    public ProcessLog SelectedProcessLog { get; set; }

    /// <summary>
    /// Derived from grid visibility rather than a separate flag, so showing or hiding a grid is
    /// what switches the active view.
    /// </summary>
    public bool ProcessLogIsActive {
        get => ProcessLogsGridView.Visible;
    }

    public bool EmployeeLogIsActive {
        get => EmployeeLogsGridView.Visible;
    }

    public LogViewer(int sessionId) {
        InitializeComponent();
        SessionId = sessionId;
        // The logger is bound to the current environment id and used by every load and the export.
        StoreLogger = new(Globals.Environment.Id);
    }

    /// <summary>
    /// Only the process list is fetched here. The employee list is filled later, when a process row
    /// is double-clicked.
    /// </summary>
    private void LogViewer_Load(object sender, EventArgs e) {
        //Get the logs
        LoadProcessLogs();

        //Header height
        ProcessLogsGridView.MasterView.TableHeaderRow.Height = 40;
        EmployeeLogsGridView.MasterView.TableHeaderRow.Height = 40;

        // The search row is set to deferred search, so typing does not filter on every keystroke.
        ProcessLogsGridView.MasterView.TableSearchRow.DeferredSearch = true;
        EmployeeLogsGridView.MasterView.TableSearchRow.DeferredSearch = true;

        ProcessLogsBindingSource.DataSource = ProcessLogs;
        EmployeeLogsBindingSource.DataSource = EmployeeLogs;
    }

    private void SearchLogs_Click(object sender, EventArgs e) {
        LoadActiveLog();
    }

    private void Refresh_Click(object sender, EventArgs e) {
        LoadActiveLog();
    }

    /// <summary>
    /// Reloads whichever grid is showing. The employee branch reuses the stored selection's
    /// EmployeeId. If neither grid is visible, nothing is loaded.
    /// </summary>
    private void LoadActiveLog() {
        if (ProcessLogIsActive) {
            LoadProcessLogs();
        } else if (EmployeeLogIsActive) {
            LoadEmployeeLogs(SelectedProcessLog.EmployeeId);
        }
    }

    /// <summary>
    /// Same switch as the return menu item: hides the employee grid, shows the process grid and
    /// hides the return button.
    /// </summary>
    private void Back_Click(object sender, EventArgs e) {

        EmployeeLogsGridView.Visible = false;
        ProcessLogsGridView.Visible = true;
        radMenuReturn.Visibility = ElementVisibility.Hidden;
        return;
    }

    /// <summary>
    /// Each call fetches a fresh list and rebinds it, so the grid shows the store's current rows
    /// for the session.
    /// </summary>
    private void LoadProcessLogs() {
        ProcessLogs = StoreLogger.GetProcessLogs(SessionId);
        ProcessLogsBindingSource.DataSource = ProcessLogs;
    }

    private void ProcessLogsGridView_CellFormatting(object sender, CellFormattingEventArgs e) {
        // Acts only on the column named TypeImage; that Name is shared by both grids, even though
        // the process grid's FieldName differs. The icon comes from Type, falling back to Level
        // when Type is null. For example, Type null and Level "Warning" gives warning24 with
        // tooltip "Warning". A value that matches no case sets nothing.
        if (e.CellElement.ColumnInfo.Name == "TypeImage") {
            var type = ((ProcessLog)e.Row.DataBoundItem).Type;
            var level = ((ProcessLog)e.Row.DataBoundItem).Level;

            if (type == null) {
                type = level; // sometimes type is null so use the level instead (should contain the same values)
            }
            switch (type) {
                case "Information":
                    e.CellElement.Image = Resources.check_green24;
                    e.CellElement.ToolTipText = "Information";
                    break;
                case "Warning":
                    e.CellElement.Image = Resources.warning24;
                    e.CellElement.ToolTipText = "Warning";
                    break;
                case "Debug":
                    e.CellElement.Image = Resources.verbose24;
                    e.CellElement.ToolTipText = "Debug";
                    break;
                case "Verbose":
                    e.CellElement.Image = Resources.verbose24;
                    e.CellElement.ToolTipText = "Verbose";
                    break;
                case "Error":
                // Error and Fatal share one icon and the tooltip "Error".
                case "Fatal":
                    e.CellElement.Image = Resources.error24;
                    e.CellElement.ToolTipText = "Error";
                    break;
                case "emp":
                    e.CellElement.Image = Resources.log_info_employee24;
                    e.CellElement.ToolTipText = "Processing Employee";
                    break;
                // Insert and update successes share an icon and differ only by tooltip; the
                // warning pair below works the same way.
                case "successInsert":
                    e.CellElement.Image = Resources.user_update24;
                    e.CellElement.ToolTipText = "Employee Inserted";
                    break;
                case "successUpdate":
                    e.CellElement.Image = Resources.user_update24;
                    e.CellElement.ToolTipText = "Employee Updated";
                    break;
                case "warnInsert":
                    e.CellElement.Image = Resources.user_warn24;
                    e.CellElement.ToolTipText = "Employee Inserted (with warnings)";
                    break;
                case "warnUpdate":
                    e.CellElement.Image = Resources.user_warn24;
                    e.CellElement.ToolTipText = "Employee Updated (with warnings)";
                    break;
            }
        }
    }

    /// <summary>
    /// Same icon mapping and Type-to-Level fallback as the process grid, applied to employee rows.
    /// </summary>
    private void EmployeeLogsGridView_CellFormatting(object sender, CellFormattingEventArgs e) {
        if (e.CellElement.ColumnInfo.Name == "TypeImage") {
            var type = ((EmployeeLog)e.Row.DataBoundItem).Type;
            var level = ((EmployeeLog)e.Row.DataBoundItem).Level;

            if (type == null) {
                type = level; // sometimes type is null so use the level instead (should contain the same values)
            }
            switch (type) {
                case "Information":
                    e.CellElement.Image = Resources.check_green24;
                    e.CellElement.ToolTipText = "Information";
                    break;
                case "Warning":
                    e.CellElement.Image = Resources.warning24;
                    e.CellElement.ToolTipText = "Warning";
                    break;
                case "Debug":
                    e.CellElement.Image = Resources.verbose24;
                    e.CellElement.ToolTipText = "Debug";
                    break;
                case "Verbose":
                    e.CellElement.Image = Resources.verbose24;
                    e.CellElement.ToolTipText = "Debug";
                    break;
                case "Error":
                case "Fatal":
                    e.CellElement.Image = Resources.error24;
                    e.CellElement.ToolTipText = "Error";
                    break;
                case "emp":
                    e.CellElement.Image = Resources.log_info_employee24;
                    e.CellElement.ToolTipText = "Processing Employee";
                    break;
                case "successInsert":
                    e.CellElement.Image = Resources.user_update24;
                    e.CellElement.ToolTipText = "Employee Inserted";
                    break;
                case "successUpdate":
                    e.CellElement.Image = Resources.user_update24;
                    e.CellElement.ToolTipText = "Employee Updated";
                    break;
                case "warnInsert":
                    e.CellElement.Image = Resources.user_warn24;
                    e.CellElement.ToolTipText = "Employee Inserted (with warnings)";
                    break;
                case "warnUpdate":
                    e.CellElement.Image = Resources.user_warn24;
                    e.CellElement.ToolTipText = "Employee Updated (with warnings)";
                    break;
            }
        }
    }

    /// <summary>
    /// Ignores rows with no bound item. Any ErrorMessage is shown first. A row without an
    /// EmployeeId then stops here, so the view stays on the process grid.
    /// </summary>
    private void MasterTemplate_CellDoubleClick(object sender, GridViewCellEventArgs e) {
        if (e.Row.DataBoundItem == null)
            return;

        // Stored in a property so that a later refresh can reload the same employee's logs.
        SelectedProcessLog = (ProcessLog)ProcessLogsGridView.CurrentCell.RowInfo.DataBoundItem;

        if (!string.IsNullOrEmpty(SelectedProcessLog.ErrorMessage)) {
            MessageBox.Show(this, SelectedProcessLog.ErrorMessage, "Error");
        }

        if (string.IsNullOrEmpty(SelectedProcessLog.EmployeeId))
            return;

        // The employee list is loaded before the grids swap, so the employee grid appears already
        // bound to the new rows.
        LoadEmployeeLogs(SelectedProcessLog.EmployeeId);
        EmployeeLogsGridView.Visible = true;
        ProcessLogsGridView.Visible = false;
        radMenuReturn.Visibility = ElementVisibility.Visible;
    }

    /// <summary>
    /// Filters by both the session and the employee, replacing whatever employee list was bound
    /// before.
    /// </summary>
    private void LoadEmployeeLogs(string employeeId) {
        EmployeeLogs = StoreLogger.GetEmployeeLogs(SessionId, employeeId);
        EmployeeLogsBindingSource.DataSource = EmployeeLogs;
    }

    /// <summary>
    /// Only shows detail: a non-empty ErrorMessage opens a modal ExceptionMessage dialog, and
    /// nothing navigates.
    /// </summary>
    private void EmployeeLogsGridView_CellDoubleClick(object sender, GridViewCellEventArgs e) {
        if (e.Row.DataBoundItem == null)
            return;

        var currentLog = (EmployeeLog)EmployeeLogsGridView.CurrentCell.RowInfo.DataBoundItem;

        if (!string.IsNullOrEmpty(currentLog.ErrorMessage)) {
            var em = new ExceptionMessage(currentLog.ErrorMessage);
            em.ShowDialog(this);
        }
    }

    private void radMenuRefresh_Click(object sender, EventArgs e) {
        LoadActiveLog();
    }

    /// <summary>
    /// Switches back without reloading, so the process grid shows the list as it was last loaded.
    /// </summary>
    private void radMenuReturn_Click(object sender, EventArgs e) {
        EmployeeLogsGridView.Visible = false;
        ProcessLogsGridView.Visible = true;
        radMenuReturn.Visibility = ElementVisibility.Hidden;
    }

    private void radMenuExport_Click(object sender, EventArgs e) {
        saveDataFileDialog.Filter = "CSV (Comma delimited) (*.csv)|*.csv";
        saveDataFileDialog.DefaultExt = "csv";
        saveDataFileDialog.AddExtension = true;
        // The default name carries the current time. Hyphens separate the time parts because
        // colons are not valid in Windows file names.
        saveDataFileDialog.FileName = "renrelin-log-" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".csv";

        // Cancelling the dialog returns without touching any file.
        if (saveDataFileDialog.ShowDialog() != DialogResult.OK) {
            return;
        }

        string FileName = saveDataFileDialog.FileName;

        try {
            // Export asks the store for the session's logs on its own, so the output does not
            // depend on which grid is visible or on any search text.
            var logs = StoreLogger.GetLogsForExport(SessionId);
                        
            using (var writer = new StreamWriter(FileName))
            using (var csv = new CsvWriter(writer, System.Globalization.CultureInfo.InvariantCulture, false)) {
                csv.Context.RegisterClassMap<Log>();
                csv.WriteRecords(logs);
            }   

            MessageBox.Show(this, "The log data has been saved to " + saveDataFileDialog.FileName, "Log Data File Saved", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
        } catch (Exception exception) {
            MessageBox.Show(this, exception.Message, "An error occurred while exporting the data to the CSV (Comma delimited) file.", MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
            return;
        }
    }

    /// <summary>
    /// Removes every item the grid would put in its context menu.
    /// </summary>
    private void GridView_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e) {
        e.ContextMenu.Items.Clear();
    }

    /// <summary>
    /// Linear search by exact Text; returns null when no item matches.
    /// </summary>
    private RadMenuItemBase GetRadMenuItemByText(RadDropDownMenu menu, string title) {
        foreach (RadMenuItemBase radMenuItemBase in menu.Items) {
            if (radMenuItemBase.Text == title)
                return radMenuItemBase;
        }
        return null;
    }

    /// <summary>
    /// Hides the options button in the search row cell, leaving only the search box.
    /// </summary>
    private void EmployeeLogsGridView_ViewCellFormatting(object sender, CellFormattingEventArgs e) {
        GridSearchCellElement searchCell = (e.CellElement as GridSearchCellElement);
        if (searchCell != null) {
            searchCell.OptionsButton.Visibility = ElementVisibility.Collapsed;
        }
    }

    private void ProcessLogsGridView_ViewCellFormatting(object sender, CellFormattingEventArgs e) {
        GridSearchCellElement searchCell = (e.CellElement as GridSearchCellElement);
        if (searchCell != null) {
            searchCell.OptionsButton.Visibility = ElementVisibility.Collapsed;
        }
    }

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing) {
        // The components container owns the two binding sources created with it, so disposing it
        // releases them with the form.
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
        Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn2 = new Telerik.WinControls.UI.GridViewImageColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewer));
        materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
        EmployeeLogsGridView = new Telerik.WinControls.UI.RadGridView();
        EmployeeLogsBindingSource = new BindingSource(components);
        ProcessLogsGridView = new Telerik.WinControls.UI.RadGridView();
        ProcessLogsBindingSource = new BindingSource(components);
        LogsPanel = new Telerik.WinControls.UI.RadPanel();
        radMenuRefresh = new Telerik.WinControls.UI.RadMenuItem();
        radMenuReturn = new Telerik.WinControls.UI.RadMenuItem();
        radMenu1 = new Telerik.WinControls.UI.RadMenu();
        radMenuExport = new Telerik.WinControls.UI.RadMenuItem();
        saveDataFileDialog = new SaveFileDialog();
        ((System.ComponentModel.ISupportInitialize)EmployeeLogsGridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)EmployeeLogsGridView.MasterTemplate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)EmployeeLogsBindingSource).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ProcessLogsGridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ProcessLogsGridView.MasterTemplate).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ProcessLogsBindingSource).BeginInit();
        ((System.ComponentModel.ISupportInitialize)LogsPanel).BeginInit();
        LogsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)radMenu1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // EmployeeLogsGridView
        // 
        EmployeeLogsGridView.AutoScroll = true;
        EmployeeLogsGridView.BackColor = Color.White;
        EmployeeLogsGridView.Cursor = Cursors.Default;
        EmployeeLogsGridView.Dock = DockStyle.Fill;
        EmployeeLogsGridView.Font = new Font("Microsoft Sans Serif", 9F);
        EmployeeLogsGridView.ForeColor = Color.FromArgb(32,32,32);
        EmployeeLogsGridView.ImeMode = ImeMode.NoControl;
        EmployeeLogsGridView.Location = new Point(0, 0);
        EmployeeLogsGridView.MasterTemplate.AllowAddNewRow = false;
        EmployeeLogsGridView.MasterTemplate.AllowColumnChooser = false;
        EmployeeLogsGridView.MasterTemplate.AllowColumnReorder = false;
        EmployeeLogsGridView.MasterTemplate.AllowDragToGroup = false;
        EmployeeLogsGridView.MasterTemplate.AllowSearchRow = true;
        EmployeeLogsGridView.MasterTemplate.AutoGenerateColumns = false;
        EmployeeLogsGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
        gridViewImageColumn1.AllowSort = false;
        gridViewImageColumn1.EnableExpressionEditor = false;
        gridViewImageColumn1.FieldName = "TypeImage";
        gridViewImageColumn1.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewImageColumn1.MinWidth = 10;
        gridViewImageColumn1.Name = "TypeImage";
        gridViewImageColumn1.Width = 55;
        gridViewTextBoxColumn1.EnableExpressionEditor = false;
        gridViewTextBoxColumn1.FieldName = "EmployeeId";
        gridViewTextBoxColumn1.HeaderText = "EmployeeId";
        gridViewTextBoxColumn1.IsAutoGenerated = true;
        gridViewTextBoxColumn1.IsVisible = false;
        gridViewTextBoxColumn1.Name = "EmployeeId";
        gridViewTextBoxColumn2.AllowGroup = false;
        gridViewTextBoxColumn2.AllowSort = false;
        gridViewTextBoxColumn2.EnableExpressionEditor = false;
        gridViewTextBoxColumn2.FieldName = "Message";
        gridViewTextBoxColumn2.HeaderText = "Message";
        gridViewTextBoxColumn2.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewTextBoxColumn2.IsAutoGenerated = true;
        gridViewTextBoxColumn2.MinWidth = 10;
        gridViewTextBoxColumn2.Name = "Message";
        gridViewTextBoxColumn2.ReadOnly = true;
        gridViewTextBoxColumn2.Width = 776;
        gridViewDateTimeColumn1.AllowGroup = false;
        gridViewDateTimeColumn1.AllowSort = false;
        gridViewDateTimeColumn1.EnableExpressionEditor = false;
        gridViewDateTimeColumn1.FieldName = "CreatedOn";
        gridViewDateTimeColumn1.HeaderText = "Created On";
        gridViewDateTimeColumn1.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewDateTimeColumn1.IsAutoGenerated = true;
        gridViewDateTimeColumn1.MinWidth = 10;
        gridViewDateTimeColumn1.Name = "CreatedOn";
        gridViewDateTimeColumn1.ReadOnly = true;
        gridViewDateTimeColumn1.Width = 236;
        gridViewTextBoxColumn3.AllowGroup = false;
        gridViewTextBoxColumn3.AllowSort = false;
        gridViewTextBoxColumn3.EnableExpressionEditor = false;
        gridViewTextBoxColumn3.FieldName = "Exception";
        gridViewTextBoxColumn3.HeaderText = "Exception";
        gridViewTextBoxColumn3.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewTextBoxColumn3.IsAutoGenerated = true;
        gridViewTextBoxColumn3.IsVisible = false;
        gridViewTextBoxColumn3.MinWidth = 10;
        gridViewTextBoxColumn3.Name = "Exception";
        gridViewTextBoxColumn3.ReadOnly = true;
        gridViewTextBoxColumn3.Width = 119;
        EmployeeLogsGridView.MasterTemplate.Columns.Add(gridViewImageColumn1);
        EmployeeLogsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
        EmployeeLogsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
        EmployeeLogsGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
        EmployeeLogsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
        EmployeeLogsGridView.MasterTemplate.DataSource = EmployeeLogsBindingSource;
        EmployeeLogsGridView.MasterTemplate.EnableAlternatingRowColor = true;
        EmployeeLogsGridView.MasterTemplate.EnableGrouping = false;
        EmployeeLogsGridView.MasterTemplate.EnableSorting = false;
        EmployeeLogsGridView.MasterTemplate.ShowRowHeaderColumn = false;
        EmployeeLogsGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
        EmployeeLogsGridView.Name = "EmployeeLogsGridView";
        EmployeeLogsGridView.ReadOnly = true;
        EmployeeLogsGridView.RightToLeft = RightToLeft.No;
        EmployeeLogsGridView.ShowGroupPanel = false;
        EmployeeLogsGridView.Size = new Size(1067, 628);
        EmployeeLogsGridView.TabIndex = 0;
        EmployeeLogsGridView.ThemeName = "Material";
        EmployeeLogsGridView.Visible = false;
        EmployeeLogsGridView.CellFormatting += EmployeeLogsGridView_CellFormatting;
        EmployeeLogsGridView.ViewCellFormatting += EmployeeLogsGridView_ViewCellFormatting;
        EmployeeLogsGridView.CellDoubleClick += EmployeeLogsGridView_CellDoubleClick;
        EmployeeLogsGridView.ContextMenuOpening += GridView_ContextMenuOpening;
        // 
        // EmployeeLogsBindingSource
        // 
        EmployeeLogsBindingSource.DataSource = typeof(EmployeeLog);
        // 
        // ProcessLogsGridView
        // 
        ProcessLogsGridView.BackColor = Color.White;
        ProcessLogsGridView.Cursor = Cursors.Default;
        ProcessLogsGridView.Dock = DockStyle.Fill;
        ProcessLogsGridView.Font = new Font("Microsoft Sans Serif", 9F);
        ProcessLogsGridView.ForeColor = Color.FromArgb(32,32,32);
        ProcessLogsGridView.ImeMode = ImeMode.NoControl;
        ProcessLogsGridView.Location = new Point(0, 0);
        ProcessLogsGridView.MasterTemplate.AllowAddNewRow = false;
        ProcessLogsGridView.MasterTemplate.AllowColumnChooser = false;
        ProcessLogsGridView.MasterTemplate.AllowDeleteRow = false;
        ProcessLogsGridView.MasterTemplate.AllowDragToGroup = false;
        ProcessLogsGridView.MasterTemplate.AllowEditRow = false;
        ProcessLogsGridView.MasterTemplate.AllowSearchRow = true;
        ProcessLogsGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
        gridViewImageColumn2.AllowSort = false;
        gridViewImageColumn2.DataType = typeof(string);
        gridViewImageColumn2.EnableExpressionEditor = false;
        gridViewImageColumn2.FieldName = "ImageType";
        gridViewImageColumn2.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewImageColumn2.ImageLayout = ImageLayout.Stretch;
        gridViewImageColumn2.MinWidth = 10;
        gridViewImageColumn2.Name = "TypeImage";
        gridViewImageColumn2.Width = 60;
        gridViewTextBoxColumn4.AllowGroup = false;
        gridViewTextBoxColumn4.AllowSort = false;
        gridViewTextBoxColumn4.EnableExpressionEditor = false;
        gridViewTextBoxColumn4.FieldName = "Message";
        gridViewTextBoxColumn4.HeaderText = "Message";
        gridViewTextBoxColumn4.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewTextBoxColumn4.IsAutoGenerated = true;
        gridViewTextBoxColumn4.MinWidth = 10;
        gridViewTextBoxColumn4.Name = "Message";
        gridViewTextBoxColumn4.ReadOnly = true;
        gridViewTextBoxColumn4.Width = 774;
        gridViewTextBoxColumn5.AllowGroup = false;
        gridViewTextBoxColumn5.AllowSort = false;
        gridViewTextBoxColumn5.DataType = typeof(DateTime);
        gridViewTextBoxColumn5.EnableExpressionEditor = false;
        gridViewTextBoxColumn5.FieldName = "CreatedOn";
        gridViewTextBoxColumn5.HeaderText = "Created on";
        gridViewTextBoxColumn5.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewTextBoxColumn5.MinWidth = 10;
        gridViewTextBoxColumn5.Name = "CreatedOn";
        gridViewTextBoxColumn5.ReadOnly = true;
        gridViewTextBoxColumn5.Width = 233;
        gridViewTextBoxColumn6.AllowGroup = false;
        gridViewTextBoxColumn6.AllowSort = false;
        gridViewTextBoxColumn6.EnableExpressionEditor = false;
        gridViewTextBoxColumn6.FieldName = "Exception";
        gridViewTextBoxColumn6.HeaderText = "Exception";
        gridViewTextBoxColumn6.HeaderTextAlignment = ContentAlignment.MiddleLeft;
        gridViewTextBoxColumn6.IsVisible = false;
        gridViewTextBoxColumn6.MinWidth = 10;
        gridViewTextBoxColumn6.Name = "Exception";
        gridViewTextBoxColumn6.ReadOnly = true;
        gridViewTextBoxColumn6.Width = 114;
        ProcessLogsGridView.MasterTemplate.Columns.Add(gridViewImageColumn2);
        ProcessLogsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
        ProcessLogsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
        ProcessLogsGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
        ProcessLogsGridView.MasterTemplate.DataSource = ProcessLogsBindingSource;
        ProcessLogsGridView.MasterTemplate.EnableAlternatingRowColor = true;
        ProcessLogsGridView.MasterTemplate.EnableGrouping = false;
        ProcessLogsGridView.MasterTemplate.EnableSorting = false;
        ProcessLogsGridView.MasterTemplate.ShowRowHeaderColumn = false;
        ProcessLogsGridView.MasterTemplate.ViewDefinition = tableViewDefinition2;
        ProcessLogsGridView.Name = "ProcessLogsGridView";
        ProcessLogsGridView.ReadOnly = true;
        ProcessLogsGridView.RightToLeft = RightToLeft.No;
        ProcessLogsGridView.ShowGroupPanel = false;
        ProcessLogsGridView.Size = new Size(1067, 628);
        ProcessLogsGridView.TabIndex = 0;
        ProcessLogsGridView.ThemeName = "Material";
        ProcessLogsGridView.CellFormatting += ProcessLogsGridView_CellFormatting;
        ProcessLogsGridView.ViewCellFormatting += ProcessLogsGridView_ViewCellFormatting;
        ProcessLogsGridView.CellDoubleClick += MasterTemplate_CellDoubleClick;
        ProcessLogsGridView.ContextMenuOpening += GridView_ContextMenuOpening;
        // 
        // ProcessLogsBindingSource
        // 
        ProcessLogsBindingSource.DataSource = typeof(ProcessLog);
        // 
        // LogsPanel
        // 
        LogsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        LogsPanel.Controls.Add(EmployeeLogsGridView);
        LogsPanel.Controls.Add(ProcessLogsGridView);
        LogsPanel.Location = new Point(0, 50);
        LogsPanel.Name = "LogsPanel";
        LogsPanel.Size = new Size(1067, 628);
        LogsPanel.TabIndex = 8;
        LogsPanel.ThemeName = "Material";
        // 
        // radMenuRefresh
        // 
        radMenuRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
        radMenuRefresh.Image = Resources.refresh;
        radMenuRefresh.Name = "radMenuRefresh";
        radMenuRefresh.Text = "Refresh";
        radMenuRefresh.Click += radMenuRefresh_Click;
        // 
        // radMenuReturn
        // 
        radMenuReturn.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
        radMenuReturn.Image = Resources.back;
        radMenuReturn.Name = "radMenuReturn";
        radMenuReturn.StretchVertically = true;
        radMenuReturn.Text = "Return";
        radMenuReturn.Visibility = ElementVisibility.Hidden;
        radMenuReturn.Click += radMenuReturn_Click;
        // 
        // radMenu1
        // 
        radMenu1.Items.AddRange(new RadItem[] { radMenuExport, radMenuRefresh, radMenuReturn });
        radMenu1.Location = new Point(0, 0);
        radMenu1.Name = "radMenu1";
        radMenu1.Size = new Size(1067, 50);
        radMenu1.TabIndex = 10;
        radMenu1.ThemeName = "Material";
        // 
        // radMenuExport
        // 
        radMenuExport.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
        radMenuExport.Image = Resources.export;
        radMenuExport.Name = "radMenuExport";
        radMenuExport.Text = "Export";
        radMenuExport.Click += radMenuExport_Click;
        // 
        // LogViewer
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1067, 678);
        Controls.Add(radMenu1);
        Controls.Add(LogsPanel);
        Icon = (Icon)resources.GetObject("$this.Icon");
        IconScaling = Telerik.WinControls.Enumerations.ImageScaling.None;
        Name = "LogViewer";
        RootElement.ApplyShapeToControl = true;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Log Viewer";
        ThemeName = "Material";
        Load += LogViewer_Load;
        ((System.ComponentModel.ISupportInitialize)EmployeeLogsGridView.MasterTemplate).EndInit();
        ((System.ComponentModel.ISupportInitialize)EmployeeLogsGridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)EmployeeLogsBindingSource).EndInit();
        ((System.ComponentModel.ISupportInitialize)ProcessLogsGridView.MasterTemplate).EndInit();
        ((System.ComponentModel.ISupportInitialize)ProcessLogsGridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)ProcessLogsBindingSource).EndInit();
        ((System.ComponentModel.ISupportInitialize)LogsPanel).EndInit();
        LogsPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)radMenu1).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private Telerik.WinControls.Themes.MaterialTheme materialTheme1;

    /// <summary>
    /// The designer first sets each source to an item type for column layout. At runtime
    /// LoadProcessLogs and LoadEmployeeLogs replace that with the fetched lists.
    /// </summary>
    private BindingSource ProcessLogsBindingSource;
    private BindingSource EmployeeLogsBindingSource;
    private RadGridView EmployeeLogsGridView;
    private RadGridView ProcessLogsGridView;
    private RadPanel LogsPanel;
    private RadMenuItem radMenuRefresh;
    private RadMenuItem radMenuReturn;
    private RadMenu radMenu1;
    private RadMenuItem radMenuExport;
    private SaveFileDialog saveDataFileDialog;
}
