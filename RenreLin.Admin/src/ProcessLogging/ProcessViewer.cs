/*
 * Shows one stored process run as a grid of employees, with a filter list, a menu of dialogs and a
 * CSV export. The constructor keeps only the id. Load sets up the grid, calls LoadProcess and
 * starts a one-shot timer. LoadProcess reads the run again through ProcessReader, sets the menu
 * items and callout text, and binds the chosen subset of employees to the grid. The filter list
 * and the Refresh item run the same LoadProcess path. CellFormatting draws the row icons, and
 * every other handler reads the shared Process property, so each depends on LoadProcess having run
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI.Localization;
using RenreLin.Models.ProcessLogging;
using RenreLin.ProcessLogging;

namespace RenreLin.Admin.ProcessLogging
{
    /// <summary>
    /// Shows one process run. The process is read again from the reader on load, refresh and every
    /// filter change, so the grid always shows stored data, not an in-memory copy.
    /// </summary>
    public class ProcessViewer : RadForm
    {
        /// <summary>
        /// Container for the binding source and the timer, which are created with it. Dispose
        /// releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Null until LoadProcess first runs. Each reload replaces it with a new read, so the
        /// dialogs opened later get the latest copy.
        /// </summary>
        public Process Process { get; set; }
        /// <summary>
        /// Set once in the constructor and used for every read, so one viewer always shows the same
        /// run.
        /// </summary>
        public int ProcessId { get; set; }

        /// <summary>
        ///  Constructor
        /// </summary>
        public ProcessViewer(int processId)
        {
            // Only the id is kept here. Nothing is read until the Load event calls LoadProcess.
            InitializeComponent();

            this.ProcessId = processId;
        }

        /// <summary>
        /// Runs once, when the form first loads. The search row settings must be in place before
        /// data is bound.
        /// </summary>
        private void ProcessViewer_Load(object sender, EventArgs e)
        {
            //Adjust the header row height greater to accommodate the search row
            this.EmployeesGridView.MasterView.TableHeaderRow.Height = 40;

            //Defer the search to the search button being clicked or enter is pressed
            this.EmployeesGridView.MasterView.TableSearchRow.DeferredSearch = true;

            // Grid settings are applied before the first bind. The timer is started after
            // LoadProcess so Process is set by its first tick.
            LoadProcess();
            this.ShowProcessMessagesTimer.Start();
        }

        /// <summary>
        /// The filter is matched exactly and case-sensitively against the texts below. Any other
        /// text, including the list's own "No Filter", falls to the last branch and shows every
        /// employee.
        /// </summary>
        private void LoadProcess(string filter = "No filter")
        {
            // A new reader is made on every call, using the shared Globals.Environment.
            ProcessReader processReader = new ProcessReader(Globals.Environment);
            // The returned object replaces Process outright. Anything that still holds the old
            // object does not see the new read.
            this.Process = processReader.GetProcess(this.ProcessId, false);

            // Errors outrank warnings for the menu icon. The callout text picks singular or plural
            // from the count, for example 1 gives "There is 1 message."
            if (this.Process.ProcessMessages.Count > 0)
            {
                // Visibility is set explicitly on every call, so a run that gains messages between
                // refreshes shows the item again.
                this.radMenuProcessMessages.Visibility = ElementVisibility.Visible;

                if (this.Process.HasErrors)
                    this.radMenuProcessMessages.Image = RenreLin.Admin.Properties.Resources.error24;
                else
                    this.radMenuProcessMessages.Image = RenreLin.Admin.Properties.Resources.warning24;

                if (this.Process.ProcessMessages.Count == 1)
                    this.processMessagesCallout1.Message = $"There is {this.Process.ProcessMessages.Count} message.";
                else
                    this.processMessagesCallout1.Message = $"There are {this.Process.ProcessMessages.Count} messages.";
            }
            else
            {
                // Hidden rather than removed, so the item can be shown again on a later load.
                this.radMenuProcessMessages.Visibility = ElementVisibility.Hidden;
            }

            // Hiding the item when there is no log session keeps the cast in
            // radMenuViewDebugLog_Click from running on an empty value.
            if(!this.Process.LogSessionId.HasValue)
            {
                // Nothing here sets Visible again, so a hidden item stays hidden for the life of
                // the form.
                this.radMenuViewDebugLog.Visibility = ElementVisibility.Hidden;
            }

            // With no employees, the grid is hidden and the label is shown instead. The binding
            // source is left as it was.
            if (this.Process.Employees.Count > 0)
            {
                if (filter == "No filter")
                {
                    // Binds the process's own list. The filtered branches below bind a new list
                    // from ToList, so filtering never changes Process.Employees.
                    this.EmployeesBindingSource.DataSource = this.Process.Employees;
                }
                else if (filter == "Remove non-links")
                {
                    // Only a null UPN is dropped. An empty string UPN is kept.
                    this.EmployeesBindingSource.DataSource = this.Process.Employees.Where(employee => employee.UPN != null).ToList<Employee>();
                }
                else if (filter == "Only changed employees")
                {
                    // In this branch and those below, a row is kept only when its flag equals
                    // true.
                    this.EmployeesBindingSource.DataSource = this.Process.Employees.Where(employee => employee.HasEmployeeChanges == true).ToList<Employee>();
                }
                else if (filter == "Only errors/warnings")
                {
                    this.EmployeesBindingSource.DataSource = this.Process.Employees.Where(employee => employee.HasEmployeeErrorsOrWarnings == true).ToList<Employee>();
                }
                else if (filter == "Only inserted employees")
                {
                    this.EmployeesBindingSource.DataSource = this.Process.Employees.Where(employee => employee.Inserted == true).ToList<Employee>();
                }
                else if (filter == "Only disabled employees")
                {
                    this.EmployeesBindingSource.DataSource = this.Process.Employees.Where(employee => employee.Disabled == true).ToList<Employee>();
                }
                else
                {
                    this.EmployeesBindingSource.DataSource = this.Process.Employees;
                }

                // Both controls are set on every call, so a refresh that finds employees brings
                // the grid back after an empty read had hidden it.
                this.EmployeesGridView.Visible = true;
                this.NoEmployeesProcessedMessage.Visible = false;
            }
            else
            {
                this.EmployeesGridView.Visible = false;
                this.NoEmployeesProcessedMessage.Visible = true;
            }
        }

        /// <summary>
        /// The grid reuses cell elements across rows, so every branch must set both Image and
        /// ToolTipText. Otherwise a cell keeps the icon or tooltip of the row it last showed.
        /// </summary>
        private void EmployeesGridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Fires for every data cell. Columns are matched by Name, and cells of other columns
            // are left as the grid formats them.
            if(e.CellElement.ColumnInfo.Name == "TypeImage")
            {
                // Data rows are bound to the Employee objects that LoadProcess put in
                // EmployeesBindingSource.
                Employee employee = (Employee)e.Row.DataBoundItem;

                // A "Sync" run shows what was done, from Inserted, Disabled and Updated. Any other
                // type shows what would be done, from IsInsert, IsDisable and IsUpdate, labelled
                // "Potential".
                if(this.Process.Type == "Sync")
                {
                    // An intended insert that failed the provisioning condition wins over every
                    // other flag. The early return skips the checks below.
                    if (employee.IsInsert == true)
                    {
                        // For example, IsInsert true and NotInserted true gives the processed icon
                        // with the provisioning tooltip. If NotInserted is false, the checks below
                        // decide the icon.
                        if (employee.NotInserted == true)
                        {
                            e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_processed24;
                            e.CellElement.ToolTipText = "Processed - Does not meet provisioning condition";
                            return;
                        }
                    }
                    
                    // The first true flag wins, in this order: inserted, disabled, updated. A row
                    // with several flags shows only the first.
                    if (employee.Inserted == true)
                    {
                        // For example, a row with both Inserted and Updated true shows only
                        // "Inserted".
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_insert24;
                        e.CellElement.ToolTipText = "Inserted";
                    }
                    else if(employee.Disabled == true)
                    {
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_disable24;
                        e.CellElement.ToolTipText = "Disabled";
                    }
                    else if (employee.Updated == true)
                    {
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_update24;
                        e.CellElement.ToolTipText = "Updated";
                    }
                    else
                    {
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_processed24;
                        e.CellElement.ToolTipText = "Processed - no changes";
                    }
                }
                else
                {
                    // Same early return as in the Sync branch, with the same icon and tooltip.
                    if (employee.IsInsert == true)
                    {
                        if (employee.NotInserted == true)
                        {
                            e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_processed24;
                            e.CellElement.ToolTipText = "Processed - Does not meet provisioning condition";
                            return;
                        }
                    }
                    
                    // Reached with IsInsert true only when NotInserted is not true. For example,
                    // IsInsert true and NotInserted false gives "Potential Insert".
                    if (employee.IsInsert == true)
                    {
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_insert24;
                        e.CellElement.ToolTipText = "Potential Insert";
                    }
                    else if (employee.IsDisable == true)
                    {
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_disable24;
                        e.CellElement.ToolTipText = "Potential Disable";
                    }
                    else if (employee.IsUpdate == true)
                    {
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_update24;
                        e.CellElement.ToolTipText = "Potential Update";
                    }
                    else
                    {
                        e.CellElement.Image = RenreLin.Admin.Properties.Resources.user_processed24;
                        e.CellElement.ToolTipText = "Processed";
                    }
                }
            }
            else if (e.CellElement.ColumnInfo.Name == "EmployeeMessagesCount")
            {
                // This image column is bound to EmployeeMessagesCount, but the cell shows an icon
                // chosen from the employee's error and warning flags.
                Employee employee = (Employee)e.Row.DataBoundItem;

                // Errors outrank warnings. The else branch clears the icon and tooltip left by a
                // reused cell.
                if (employee.HasEmployeeErrors)
                {
                    e.CellElement.Image = RenreLin.Admin.Properties.Resources.error24;
                    e.CellElement.ToolTipText = $"Has error messages";
                }
                else if (employee.HasEmployeeWarnings)
                {
                    e.CellElement.Image = RenreLin.Admin.Properties.Resources.warning24;
                    e.CellElement.ToolTipText = "Has warning messages";
                }
                else
                {
                    e.CellElement.Image = null;
                    e.CellElement.ToolTipText = "";
                }
            }
        }

        private void ShowProcessMessagesTimer_Tick(object sender, EventArgs e)
        {
            // Stopped on the first tick, so the callout shows at most once, half a second after
            // loading, and only when there are process messages.
            this.ShowProcessMessagesTimer.Stop();
            
            // The callout points at the menu item. Its content is processMessagesCallout1, whose
            // text LoadProcess set.
            if(this.Process.ProcessMessages.Count > 0)
                this.radCallout1.Show(this.radMenuProcessMessages);
        }

        private void radMenuViewDebugLog_Click(object sender, EventArgs e)
        {
            // Modal. The menu item that raises this is hidden when LogSessionId has no value.
            LogViewer log = new LogViewer((int)this.Process.LogSessionId);
            log.ShowDialog(this);
        }

        private void radMenuProcessMessages_Click(object sender, EventArgs e)
        {
            // The same Messages dialog is opened for one employee's messages, with "employee" as
            // the second argument.
            Messages messages = new Messages(this.Process.ProcessMessages, "process");
            messages.ShowDialog(this);
        }

        /// <summary>
        /// Double-clicking opens a modal detail dialog, but only for the two count columns.
        /// </summary>
        private void EmployeesGridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Rows with no bound item, such as the search row, are ignored.
            if (e.Row.DataBoundItem == null)
                return;

            Employee employee = (Employee)e.Row.DataBoundItem;

            // Columns are matched by Name, not FieldName. This column's field is
            // EmployeeChangesCountPretty.
            if (e.Column.Name == "EmployeeChangesCount")
            {
                // No dialog is opened when there is nothing to show.
                if (employee.HasEmployeeChanges == false)
                    return;

                // Modal. The dialog receives the employee object bound to the clicked row.
                EmployeeChanges changesViewer = new EmployeeChanges(employee);
                changesViewer.ShowDialog(this);
            }
            else if (e.Column.Name == "EmployeeMessagesCount")
            {
                if (employee.HasEmployeeMessages == false)
                    return;
                
                // Modal. It is reached only when the employee has messages.
                Messages messages = new Messages(employee.EmployeeMessages, "employee");
                messages.ShowDialog(this);
            }
        }

        private void radMenuProperties_Click(object sender, EventArgs e)
        {
            // Gets the Process as last loaded. A refresh after the dialog opens does not change
            // what the dialog holds.
            ProcessInfo processInfo = new ProcessInfo(this.Process);
            processInfo.ShowDialog(this);
        }

        private void radMenuExportToCSV_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clearing the items before the menu opens leaves nothing to choose.
        /// </summary>
        private void GridView_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Clearing the items leaves the grid's built-in context menu empty.
            e.ContextMenu.Items.Clear();
        }

        private void EmployeesGridView_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Runs for every view cell. Only search cells have the options button to hide.
            GridSearchCellElement element = e.CellElement as GridSearchCellElement;
            if (element != null)
            {
                // Collapsed rather than Hidden, so the button takes up no space in the search
                // cell.
                element.OptionsButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// The handler wired to the Export menu item.
        /// </summary>
        private void radMenuExportToCSV_Click_1(object sender, EventArgs e)
        {
            // The dialog settings are set again on every click.
            this.saveDataFileDialog.Filter = "CSV (Comma delimited) (*.csv)|*.csv";
            this.saveDataFileDialog.DefaultExt = "csv";
            // Together with DefaultExt, this adds .csv to a name typed without an extension.
            this.saveDataFileDialog.AddExtension = true;
            // Hyphens stand in for the time separators because colons are not allowed in Windows
            // file names.
            this.saveDataFileDialog.FileName = "renrelin-process-" + this.Process.Start.ToString("yyyy-MM-dd HH-mm-ss") + ".csv";

            // The suggested name uses the run's start time in 24-hour form. For example, a start
            // at 14:05:09 ends in "14-05-09.csv". Cancelling or closing the dialog writes nothing.
            if (this.saveDataFileDialog.ShowDialog() == DialogResult.OK)
            {
                // After OK, FileName holds the full path the user chose.
                string fileName = this.saveDataFileDialog.FileName;

                try
                {
                    // The CSV is built before the file is opened. If building it fails, no file is
                    // created or overwritten.
                    string csv = this.Process.ToCSV;

                    // This constructor overwrites an existing file of the same name.
                    using (System.IO.StreamWriter fileWriter = new System.IO.StreamWriter(fileName))
                        fileWriter.Write(csv);

                    // Shown only after the writer has been disposed, so the whole file has been
                    // flushed by then.
                    MessageBox.Show(this, "The process data has been saved to " + this.saveDataFileDialog.FileName, "Process Data File Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exception)
                {
                    // Any failure while building or writing is shown to the user and not rethrown.
                    MessageBox.Show(this, exception.Message, "An error occurred while exporting the process data to the CSV (Comma delimited) file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void radMenuRefresh_Click(object sender, EventArgs e)
        {
            // Refresh keeps the current filter and reloads the process.
            string selectedFilter = this.Filter.SelectedItem.Text;
            // Goes through the same path as a filter change and reads the process again from the
            // reader.
            this.LoadProcess(filter: selectedFilter);
        }

        private void RadDropDownListFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the selected item's text, which LoadProcess compares with its filter names. The
            // employee list is read again from the reader, not filtered from the grid.
            string selectedFilter = this.Filter.SelectedItem.Text;
            this.LoadProcess(filter: selectedFilter);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose. components is null if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form then disposes its own controls, including the grid and menu.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn2 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessViewer));
            this.materialTheme1 = new Telerik.WinControls.Themes.MaterialTheme();
            this.radMenuExportToCSV = new Telerik.WinControls.UI.RadMenuItem();
            this.EmployeesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.EmployeesGridView = new Telerik.WinControls.UI.RadGridView();
            this.NoEmployeesProcessedMessage = new Telerik.WinControls.UI.RadLabel();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem2 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuProcessMessages = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuProperties = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuViewDebugLog = new Telerik.WinControls.UI.RadMenuItem();
            this.ShowProcessMessagesTimer = new System.Windows.Forms.Timer(this.components);
            this.radMenuItem3 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenu1 = new Telerik.WinControls.UI.RadMenu();
            this.Filter = new Telerik.WinControls.UI.RadDropDownList();
            this.radMenuRefresh = new Telerik.WinControls.UI.RadMenuItem();
            this.processMessagesCallout1 = new RenreLin.Admin.ProcessLogging.ProcessMessagesCallout();
            this.radCallout1 = new Telerik.WinControls.UI.RadCallout();
            this.saveDataFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeesGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoEmployeesProcessedMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).BeginInit();
            this.radMenu1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Filter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radMenuExportToCSV
            // 
            this.radMenuExportToCSV.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuExportToCSV.Image = global::RenreLin.Admin.Properties.Resources.export;
            this.radMenuExportToCSV.Name = "radMenuExportToCSV";
            this.radMenuExportToCSV.Text = "Export";
            this.radMenuExportToCSV.ToolTipText = "Export to CSV";
            this.radMenuExportToCSV.UseCompatibleTextRendering = false;
            this.radMenuExportToCSV.Click += new System.EventHandler(this.radMenuExportToCSV_Click_1);
            // 
            // EmployeesGridView
            // 
            this.EmployeesGridView.AutoScroll = true;
            this.EmployeesGridView.BackColor = System.Drawing.Color.White;
            this.EmployeesGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.EmployeesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmployeesGridView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.EmployeesGridView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.EmployeesGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.EmployeesGridView.Location = new System.Drawing.Point(0, 50);
            // 
            // EmployeesGridView
            // 
            this.EmployeesGridView.MasterTemplate.AllowAddNewRow = false;
            this.EmployeesGridView.MasterTemplate.AllowColumnChooser = false;
            this.EmployeesGridView.MasterTemplate.AllowDragToGroup = false;
            this.EmployeesGridView.MasterTemplate.AllowSearchRow = true;
            this.EmployeesGridView.MasterTemplate.AutoGenerateColumns = false;
            this.EmployeesGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewImageColumn1.AllowResize = false;
            gridViewImageColumn1.AllowSort = false;
            gridViewImageColumn1.EnableExpressionEditor = false;
            gridViewImageColumn1.FieldName = "TypeImage";
            gridViewImageColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn1.IsPinned = true;
            gridViewImageColumn1.MaxWidth = 50;
            gridViewImageColumn1.MinWidth = 50;
            gridViewImageColumn1.Name = "TypeImage";
            gridViewImageColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "EmployeeId";
            gridViewTextBoxColumn1.HeaderText = "EmployeeId";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.IsAutoGenerated = true;
            gridViewTextBoxColumn1.IsVisible = false;
            gridViewTextBoxColumn1.Name = "EmployeeId";
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowResize = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "EmployeeNumber";
            gridViewTextBoxColumn2.HeaderText = "Employee No.";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.IsPinned = true;
            gridViewTextBoxColumn2.MinWidth = 100;
            gridViewTextBoxColumn2.Name = "EmployeeNumber";
            gridViewTextBoxColumn2.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 100;
            gridViewTextBoxColumn3.AllowGroup = false;
            gridViewTextBoxColumn3.AllowSort = false;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "FullName";
            gridViewTextBoxColumn3.HeaderText = "Name";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.MinWidth = 100;
            gridViewTextBoxColumn3.Name = "Name";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 357;
            gridViewTextBoxColumn4.AllowGroup = false;
            gridViewTextBoxColumn4.AllowSort = false;
            gridViewTextBoxColumn4.EnableExpressionEditor = false;
            gridViewTextBoxColumn4.FieldName = "UPN";
            gridViewTextBoxColumn4.HeaderText = "UPN";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.MinWidth = 100;
            gridViewTextBoxColumn4.Name = "UPN";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 360;
            gridViewTextBoxColumn5.AllowGroup = false;
            gridViewTextBoxColumn5.AllowResize = false;
            gridViewTextBoxColumn5.AllowSort = false;
            gridViewTextBoxColumn5.EnableExpressionEditor = false;
            gridViewTextBoxColumn5.FieldName = "EmployeeChangesCountPretty";
            gridViewTextBoxColumn5.HeaderText = "Changes";
            gridViewTextBoxColumn5.MinWidth = 100;
            gridViewTextBoxColumn5.Name = "EmployeeChangesCount";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewTextBoxColumn5.Width = 100;
            gridViewImageColumn2.AllowResize = false;
            gridViewImageColumn2.AllowSort = false;
            gridViewImageColumn2.EnableExpressionEditor = false;
            gridViewImageColumn2.FieldName = "EmployeeMessagesCount";
            gridViewImageColumn2.HeaderText = "Messages";
            gridViewImageColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewImageColumn2.MinWidth = 100;
            gridViewImageColumn2.Name = "EmployeeMessagesCount";
            gridViewImageColumn2.Width = 100;
            this.EmployeesGridView.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewImageColumn2});
            this.EmployeesGridView.MasterTemplate.DataSource = this.EmployeesBindingSource;
            this.EmployeesGridView.MasterTemplate.EnableAlternatingRowColor = true;
            this.EmployeesGridView.MasterTemplate.EnableGrouping = false;
            this.EmployeesGridView.MasterTemplate.EnableSorting = false;
            this.EmployeesGridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.EmployeesGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.EmployeesGridView.Name = "EmployeesGridView";
            this.EmployeesGridView.ReadOnly = true;
            this.EmployeesGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.EmployeesGridView.ShowGroupPanel = false;
            this.EmployeesGridView.Size = new System.Drawing.Size(1067, 628);
            this.EmployeesGridView.TabIndex = 14;
            this.EmployeesGridView.ThemeName = "Material";
            this.EmployeesGridView.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.EmployeesGridView_CellFormatting);
            this.EmployeesGridView.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.EmployeesGridView_ViewCellFormatting);
            this.EmployeesGridView.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.EmployeesGridView_CellDoubleClick);
            this.EmployeesGridView.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.GridView_ContextMenuOpening);
            // 
            // NoEmployeesProcessedMessage
            // 
            this.NoEmployeesProcessedMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.NoEmployeesProcessedMessage.Location = new System.Drawing.Point(371, 235);
            this.NoEmployeesProcessedMessage.Name = "NoEmployeesProcessedMessage";
            this.NoEmployeesProcessedMessage.Size = new System.Drawing.Size(311, 29);
            this.NoEmployeesProcessedMessage.TabIndex = 20;
            this.NoEmployeesProcessedMessage.Text = "No employees were processed";
            this.NoEmployeesProcessedMessage.ThemeName = "Material";
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuItem1.Image = global::RenreLin.Admin.Properties.Resources.export;
            this.radMenuItem1.Name = "radMenuItem1";
            this.radMenuItem1.Text = "Export";
            this.radMenuItem1.UseCompatibleTextRendering = false;
            // 
            // radMenuItem2
            // 
            this.radMenuItem2.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuItem2.Image = global::RenreLin.Admin.Properties.Resources.export;
            this.radMenuItem2.Name = "radMenuItem2";
            this.radMenuItem2.Text = "Export";
            this.radMenuItem2.UseCompatibleTextRendering = false;
            // 
            // radMenuProcessMessages
            // 
            this.radMenuProcessMessages.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuProcessMessages.Image = global::RenreLin.Admin.Properties.Resources.log_warn;
            this.radMenuProcessMessages.Name = "radMenuProcessMessages";
            this.radMenuProcessMessages.Text = "Messages";
            this.radMenuProcessMessages.ToolTipText = "View the process messages";
            this.radMenuProcessMessages.Click += new System.EventHandler(this.radMenuProcessMessages_Click);
            // 
            // radMenuProperties
            // 
            this.radMenuProperties.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuProperties.Image = global::RenreLin.Admin.Properties.Resources.properties24;
            this.radMenuProperties.Name = "radMenuProperties";
            this.radMenuProperties.Text = "Properties";
            this.radMenuProperties.ToolTipText = "View the process properties";
            this.radMenuProperties.Click += new System.EventHandler(this.radMenuProperties_Click);
            // 
            // radMenuViewDebugLog
            // 
            this.radMenuViewDebugLog.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuViewDebugLog.Image = global::RenreLin.Admin.Properties.Resources.log24;
            this.radMenuViewDebugLog.Name = "radMenuViewDebugLog";
            this.radMenuViewDebugLog.Text = "Logs";
            this.radMenuViewDebugLog.ToolTipText = "View the log";
            this.radMenuViewDebugLog.Click += new System.EventHandler(this.radMenuViewDebugLog_Click);
            // 
            // ShowProcessMessagesTimer
            // 
            this.ShowProcessMessagesTimer.Interval = 500;
            this.ShowProcessMessagesTimer.Tick += new System.EventHandler(this.ShowProcessMessagesTimer_Tick);
            // 
            // radMenuItem3
            // 
            this.radMenuItem3.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuItem3.Image = global::RenreLin.Admin.Properties.Resources.export;
            this.radMenuItem3.Name = "radMenuItem3";
            this.radMenuItem3.Text = "Export";
            this.radMenuItem3.UseCompatibleTextRendering = false;
            // 
            // radMenu1
            // 
            this.radMenu1.Controls.Add(this.Filter);
            this.radMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuRefresh,
            this.radMenuProperties,
            this.radMenuExportToCSV,
            this.radMenuViewDebugLog,
            this.radMenuProcessMessages});
            this.radMenu1.Location = new System.Drawing.Point(0, 0);
            this.radMenu1.Name = "radMenu1";
            this.radMenu1.Size = new System.Drawing.Size(1067, 50);
            this.radMenu1.TabIndex = 11;
            this.radMenu1.ThemeName = "Material";
            // 
            // Filter
            // 
            this.Filter.DropDownAnimationEnabled = true;
            radListDataItem1.Selected = true;
            radListDataItem1.Text = "No Filter";
            radListDataItem2.Text = "Remove non-links";
            radListDataItem3.Text = "Only changed employees";
            radListDataItem4.Text = "Only errors/warnings";
            radListDataItem5.Text = "Only inserted employees";
            radListDataItem6.Text = "Only disabled employees";
            this.Filter.Items.Add(radListDataItem1);
            this.Filter.Items.Add(radListDataItem2);
            this.Filter.Items.Add(radListDataItem3);
            this.Filter.Items.Add(radListDataItem4);
            this.Filter.Items.Add(radListDataItem5);
            this.Filter.Items.Add(radListDataItem6);
            this.Filter.Location = new System.Drawing.Point(822, 8);
            this.Filter.Name = "Filter";
            this.Filter.Size = new System.Drawing.Size(233, 36);
            this.Filter.TabIndex = 0;
            this.Filter.Text = "No Filter";
            this.Filter.ThemeName = "Material";
            this.Filter.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.Filter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Filter.AutoSize = true;
            this.Filter.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.RadDropDownListFilter_SelectedIndexChanged);
            // 
            // radMenuRefresh
            // 
            this.radMenuRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radMenuRefresh.Image = global::RenreLin.Admin.Properties.Resources.refresh;
            this.radMenuRefresh.Name = "radMenuRefresh";
            this.radMenuRefresh.Text = "Refresh";
            this.radMenuRefresh.Click += new System.EventHandler(this.radMenuRefresh_Click);
            // 
            // processMessagesCallout1
            // 
            this.processMessagesCallout1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.processMessagesCallout1.Location = new System.Drawing.Point(125, 128);
            this.processMessagesCallout1.Message = "You have process messages....";
            this.processMessagesCallout1.Name = "processMessagesCallout1";
            this.processMessagesCallout1.Size = new System.Drawing.Size(235, 66);
            this.processMessagesCallout1.TabIndex = 16;
            // 
            // radCallout1
            // 
            this.radCallout1.ArrowDirection = Telerik.WinControls.ArrowDirection.Right;
            this.radCallout1.AssociatedControl = this.processMessagesCallout1;
            this.radCallout1.CalloutType = Telerik.WinControls.UI.Callout.CalloutType.Tooltip;
            this.radCallout1.ThemeName = "Material";
            // 
            // ProcessViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 678);
            this.Controls.Add(this.processMessagesCallout1);
            this.Controls.Add(this.EmployeesGridView);
            this.Controls.Add(this.radMenu1);
            this.Controls.Add(this.NoEmployeesProcessedMessage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProcessViewer";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Process Viewer";
            this.ThemeName = "Material";
            this.Load += new System.EventHandler(this.ProcessViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EmployeesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeesGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoEmployeesProcessedMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).EndInit();
            this.radMenu1.ResumeLayout(false);
            this.radMenu1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Filter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Telerik.WinControls.Themes.MaterialTheme materialTheme1;
        private Telerik.WinControls.UI.RadMenuItem radMenuExportToCSV;
        /// <summary>
        /// The grid's data source. LoadProcess swaps its DataSource rather than changing the grid's
        /// columns.
        /// </summary>
        private System.Windows.Forms.BindingSource EmployeesBindingSource;
        private Telerik.WinControls.UI.RadGridView EmployeesGridView;
        private Telerik.WinControls.UI.RadMenuItem radMenuProcessMessages;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem2;
        /// <summary>
        /// Interval of 500 ms. The Tick handler stops it, so it fires at most once per start.
        /// </summary>
        private System.Windows.Forms.Timer ShowProcessMessagesTimer;
        private Telerik.WinControls.UI.RadMenuItem radMenuViewDebugLog;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem3;
        /// <summary>
        /// Tooltip-style callout with a right-pointing arrow, whose associated control is
        /// processMessagesCallout1.
        /// </summary>
        private Telerik.WinControls.UI.RadCallout radCallout1;
        private Telerik.WinControls.UI.RadMenuItem radMenuProperties;
        private Telerik.WinControls.UI.RadMenu radMenu1;
        /// <summary>
        /// A form control whose Message text LoadProcess sets from the process message count.
        /// </summary>
        private ProcessMessagesCallout processMessagesCallout1;
        private Telerik.WinControls.UI.RadLabel NoEmployeesProcessedMessage;
        /// <summary>
        /// Its filter, extension and suggested name are set on each export.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveDataFileDialog;
        private Telerik.WinControls.UI.RadMenuItem radMenuRefresh;
        /// <summary>
        /// Six items, the first selected by default. The item text is what LoadProcess compares
        /// against its filter names.
        /// </summary>
        private Telerik.WinControls.UI.RadDropDownList Filter;
    }
}
