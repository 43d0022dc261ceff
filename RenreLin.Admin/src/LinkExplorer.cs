/*
 * Sets up a throwaway link-analyzer environment copied from the chosen source environment, runs
 * one processing pass over it, and shows the employee-to-user link results in a grid with counts
 * and a CSV export. On load the form creates that environment and reads its settings, then builds
 * extra grid columns at run time from properties tagged Explorable on the source model classes for
 * SourceType. Preview_Click can rewrite the environment's auto-provision expression and then hands
 * the environment Id to a GraphService. It binds that service's "Update User", "Insert User" and
 * "Ignore User" messages to the grid. The formatting handlers then mark target-side columns and
 * mismatched name or email cells row by row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Drawing;


using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Export.CSV;

using RenreLin.Graph;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Store;

using RenreLin.TALMENEXService.Ready;

using RenreLin.TALMENEXService.Onboarding;
using RenreLin.Helpers;

namespace RenreLin.Admin
{
  public partial class LinkExplorer : RadForm
  {
    /// <summary>
    /// LoadLinkAnalyzerEnvironment copies from this Id when the form loads, so the caller has to
    /// set it before the form is shown. SourceEnvironmentName is only used in the window title.
    /// </summary>
    public int SourceEnvironmentId { get; set; }
    public string SourceEnvironmentName { get; set; }

    /// <summary>
    /// Holds the "internal-link-analyzer" environment created on load. Load reads its SourceType,
    /// and Preview_Click edits and saves it before processing it by Id.
    /// </summary>
    public RenreLin.Models.Environment Environment { get; set; }

    /// <summary>
    /// Replaced on every Preview click. Its ProcessValidationMessages list supplies the counts and
    /// the grid rows.
    /// </summary>
    public GraphService GraphService { get; set; }

    /// <summary>
    /// SourceType ("pro", "ready" or "onboarding") picks the model classes used for the dynamic
    /// columns and the exclusion expression. TargetType "onprem" switches which designer columns
    /// are visible.
    /// </summary>
    public string SourceType { get; set; }
    public string TargetType { get; set; }

    public LinkExplorer(string sourceType, string targetType)
    {
      // Must run before the types are stored, because SetSourceColumns looks up the
      // designer-created columns by name during Load.
      InitializeComponent();
      SourceType = sourceType;
      TargetType = targetType;
    }

    private void LinkExplorer_Load(object sender, EventArgs e)
    {
      // Runs first because the label text below reads Environment.SourceType, which only exists
      // once the scratch environment has been created.
      LoadLinkAnalyzerEnvironment();

      Text = SourceEnvironmentName + " - TALMENEX to Active Directory Link Explorer";

      // This branch tests the environment's SourceType, while the column and expression choices
      // elsewhere test the form's own SourceType property.
      if (Environment.SourceType == "onboarding")
      {
        ExcludeTerminatedNotLinkedLabel.Text = "Exclude canceled employees that do not have a linked user account";
      }
      else
      {
        ExcludeTerminatedNotLinkedLabel.Text = "Exclude terminated employees that do not have a linked user account";
      }

      ProcessValidationMessagesGridView.MasterView.TableHeaderRow.Height = 40;
      // With deferred search the grid's search row does not re-filter on every keystroke.
      ProcessValidationMessagesGridView.MasterView.TableSearchRow.DeferredSearch = true;

      // Clears the placeholder text set in the designer so the label starts out empty.
      ValidateMessage.Text = String.Empty;
      ExportToCSV.Visible = false;
      // Summary text comes from Globals.Environment, not from the scratch environment created
      // above.
      LoadSummaryInfo();

      // Only toggles columns that the designer created, so it can run before the dynamic columns
      // are added.
      SetSourceColumns();

      List<PropertyInfo> properties = new List<PropertyInfo>();
      // The prefix becomes part of each bound field path. If SourceType matches none of the three
      // branches, properties stays empty and no dynamic columns are added.
      var dataType = "Pro";

      if (SourceType == "pro")
      {
        dataType = "Pro";
        var person = new RenreLin.Models.Source.Pro.Person();
        // The instances are created only to reach their types. Properties without the Explorable
        // attribute are left out of the grid.
        var personProperties = person.GetType().GetProperties().
            Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var employment = new RenreLin.Models.Source.Pro.Employment();
        var employmentProperties = employment.GetType().GetProperties().
            Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var orgLevel1 = new RenreLin.Models.Source.Pro.OrgLevel1();
        var orgLevel1Properties = orgLevel1.GetType().GetProperties().
            Where(p => Attribute.IsDefined(p, typeof(Explorable)));
        var orgLevel2 = new RenreLin.Models.Source.Pro.OrgLevel2();
        var orgLevel2Properties = orgLevel2.GetType().GetProperties().
            Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var orgLevel3 = new RenreLin.Models.Source.Pro.OrgLevel3();
        var orgLevel3Properties = orgLevel3.GetType().GetProperties().
            Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var orgLevel4 = new RenreLin.Models.Source.Pro.OrgLevel4();
        var orgLevel4Properties = orgLevel4.GetType().GetProperties().
          Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var location = new RenreLin.Models.Source.Pro.Location();
        var locationProperties = location.GetType().GetProperties().
    Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        // Union drops any PropertyInfo that appears more than once. Properties from different
        // classes stay separate entries, so this mostly joins the lists in this order.
        properties = personProperties.Union(employmentProperties).Union(
            orgLevel1Properties).Union(orgLevel2Properties).Union(orgLevel3Properties).Union(orgLevel4Properties).Union(locationProperties).ToList();
      }
      else if (SourceType == "ready")
      {
        dataType = "Ready";
        var person = new RenreLin.Models.Source.Ready.Person();
        var personProperties = person.GetType().GetProperties().
    Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var employment = new RenreLin.Models.Source.Ready.Employment();
        var employmentProperties = employment.GetType().GetProperties().
    Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var company = new RenreLin.Models.Source.Ready.Company();
        var companyProperties = company.GetType().GetProperties().
  Where(p => Attribute.IsDefined(p, typeof(Explorable)));


        properties = personProperties.Union(employmentProperties).Union(companyProperties).ToList();

      }
      else if (SourceType == "onboarding")
      {
        dataType = "Onboarding";

        var person = new RenreLin.Models.Source.Onboarding.Person();
        var personProperties = person.GetType().GetProperties().
           Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        var employment = new RenreLin.Models.Source.Onboarding.Employment();
        var employmentProperties = employment.GetType().GetProperties().
            Where(p => Attribute.IsDefined(p, typeof(Explorable)));

        properties = personProperties.Union(employmentProperties).ToList();

      }

      var entries = new List<GridViewDataColumn>();

      foreach (var property in properties)
      {
        // SingleOrDefault throws if the attribute is applied more than once. The Display attribute
        // must be present, since its Name is read without a null check.
        var propertyAttribute = property.GetCustomAttributes(
      typeof(Explorable), true).Cast<Explorable>().SingleOrDefault();

        var displayAttribute = property.GetCustomAttributes(
    typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();

        GridViewDataColumn column = null;
        // For example, the Pro Person property FirstName gives "Employee.ProPerson.FirstName".
        // That exact string is one of the column names matched in
        // ProcessValidationMessagesGridView_CellFormatting.
        string name = "Employee." + dataType + property.DeclaringType.Name + "." + property.Name;
        string fieldName = name;
        string displayText = displayAttribute.Name;
        // A non-blank HeaderText on Explorable replaces the Display name in the header.
        if (!string.IsNullOrWhiteSpace(propertyAttribute.HeaderText))
        {
          displayText = propertyAttribute.HeaderText;
        }
        var sortOrder = propertyAttribute.SortOrder;

        // Org-level descriptions bind without the data-type prefix, e.g.
        // "Employee.OrgLevel1.Description". They get fixed sort orders 101, 201, 301 and 401 and
        // fixed headers.
        if (property.ReflectedType.Name == "OrgLevel1" && property.Name == "Description")
        {
          name = fieldName = "Employee." + property.ReflectedType.Name + "." + property.Name;
          displayText = "Org Level 1";
          sortOrder = 101;
        }
        else if (property.ReflectedType.Name == "OrgLevel2" && property.Name == "Description")
        {
          name = fieldName = "Employee." + property.ReflectedType.Name + "." + property.Name;
          displayText = "Org Level 2";
          sortOrder = 201;
        }
        else if (property.ReflectedType.Name == "OrgLevel3" && property.Name == "Description")
        {
          name = fieldName = "Employee." + property.ReflectedType.Name + "." + property.Name;
          displayText = "Org Level 3";
          sortOrder = 301;
        }
        else if (property.ReflectedType.Name == "OrgLevel4" && property.Name == "Description")
        {
          name = fieldName = "Employee." + property.ReflectedType.Name + "." + property.Name;
          displayText = "Org Level 4";
          sortOrder = 401;
        }
        else if (property.ReflectedType.Name == "Location")
        {
          // Location properties also drop the prefix and use the declaring type's name, giving
          // "Employee.<declaring type>.<property>".
          name = fieldName = "Employee." + property.DeclaringType.Name + "." + property.Name;
        }

        // The column type follows the property type. Only string columns use the name, field path
        // and header worked out above.
        if (property.PropertyType == typeof(string))
        {
          column = new GridViewTextBoxColumn
          {
            Name = name,
            FieldName = fieldName,
            HeaderText = displayText
          };
        }
        else if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
        {
          // Date and bool columns take their Name and header from the Display name. Their field
          // path is always the prefixed form, so the overrides and HeaderText above do not reach
          // them.
          column = new GridViewDateTimeColumn
          {
            Name = displayAttribute.Name,
            FieldName = "Employee." + dataType + property.DeclaringType.Name + "." + property.Name,
            HeaderText = displayAttribute.Name,
            FormatString = "{0:MM/dd/yyyy}"
          };
        }
        else if (property.PropertyType == typeof(bool) || property.PropertyType == typeof(bool?))
        {
          column = new GridViewCheckBoxColumn
          {
            Name = displayAttribute.Name,
            FieldName = "Employee." + dataType + property.DeclaringType.Name + "." + property.Name,
            HeaderText = displayAttribute.Name
          };
        }

        // A width of zero in Explorable means "not set", so the grid's default is kept.
        if (propertyAttribute.Width != 0) { column.Width = propertyAttribute.Width; }
        if (propertyAttribute.MinWidth != 0) { column.MinWidth = propertyAttribute.MinWidth; }
        if (propertyAttribute.MaxWidth != 0) { column.MaxWidth = propertyAttribute.MaxWidth; }
        column.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        column.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        column.ReadOnly = true;
        column.AllowResize = true;
        column.VisibleInColumnChooser = false;
        column.AllowSort = false;
        column.IsPinned = false;
        // The sort order is kept in Tag so the loop below can add the columns in that order.
        column.Tag = sortOrder;

        entries.Add(column);
      }

      // Tag holds boxed ints, which the default comparer orders through IComparable. OrderBy is
      // stable, so equal sort orders keep reflection order. All these columns come after the
      // designer columns.
      foreach (var column in entries.OrderBy(x => x.Tag))
      {
        ProcessValidationMessagesGridView.Columns.Add(column);
      }

      Preview.Focus();
    }
    /// <summary>
    /// Deletes a leftover analyzer environment found by its description, then inserts a fresh copy
    /// of the source environment's source and target settings. The object returned by
    /// InsertEnvironment replaces the local one, because its Id is what GraphService is later
    /// given. Setup changes are then saved with UpdateEnvironment.
    /// </summary>
    private void LoadLinkAnalyzerEnvironment()
    {
      var env = StoreReader.GetEnvironmentByDescription("internal-link-analyzer");
      if (env != null)
      {
        StoreWriter.DeleteEnvironment(env.Id);
      }

      Environment = new RenreLin.Models.Environment("internal-link-analyzer", false)
      {

        CopyFromEnvironmentId = SourceEnvironmentId,
        CopySourceTarget = true,
      };

      Environment = StoreWriter.InsertEnvironment(Environment);


      Environment.SetupLinkAnalyzer();

      StoreWriter.UpdateEnvironment(Environment);
    }

    private void LoadSummaryInfo()
    {
      // Text of limit characters or more is cut to the first 60 plus " ...". A 75-character
      // expression shows 60 characters and " ...", and one of exactly 60 also gets " ..."
      // appended.
      int limit = 60;

      var identityMatchExpressions = Globals.Environment.GetIdentityMatchMapping().
        IdentityMatchExpressionsPretty;

      if (identityMatchExpressions.Length == 0)
      {
        SummaryLink.Text = "No link";
      }
      else if (identityMatchExpressions.Length < limit)
      {
        SummaryLink.Text = identityMatchExpressions;
      }
      else
      {
        SummaryLink.Text = identityMatchExpressions.Substring(0, limit) + " ...";
      }

      var employeeFilterExpression = Globals.Environment.GetEmployeeFilterMapping().Expression;

      // An empty filter expression is shown as "Off".
      if (employeeFilterExpression.Length == 0)
      {
        SummaryFilter.Text = "Off";
      }
      else if (employeeFilterExpression.Length < limit)
      {
        SummaryFilter.Text = employeeFilterExpression;
      }
      else
      {
        SummaryFilter.Text = employeeFilterExpression.Substring(0, limit) + " ...";
      }
    }
    private async void Preview_Click(object sender, EventArgs e)
    {
      // The expression is saved before GraphService is built, because the service loads the
      // environment from the store by Id. With the switch off, the expression is left as it
      // stands, including any value written by an earlier click.
      if (ExcludeTerminatedNotLinked.Value == true)
      {
        if (SourceType == "pro")
        {
          Environment.GetAutoProvisionMapping().Expression = "Employment.EmployeeStatusCode != 'T'";
        }
        else if (SourceType == "ready")
        {
          Environment.GetAutoProvisionMapping().Expression = "Employment.EmployeeStatus != 'Terminated'";
        }
        else if (SourceType == "onboarding")
        {
          Environment.GetAutoProvisionMapping().Expression = "Employment.OnboardingStatus != 'Canceled'";
        }

        StoreWriter.UpdateEnvironment(Environment);
      }

      // Hides the results of any earlier run before starting a new one.
      TotalScannedCountLabel.Visible = TotalScannedCount.Visible =
       LinkedCountLabel.Visible = LinkedCount.Visible =
       NotLinkedCountLabel.Visible = NotLinkedCount.Visible =
       LayoutControl.Visible = ProcessValidationMessagesGridView.Visible = false;

      // Unbinds the previous messages so the grid does not show stale rows during the run.
      ProcessValidationMessagesBindingSource.DataSource = null;

      GraphService = new GraphService(Environment.Id);

      // ValidateOnly is set only when the service found the environment for that Id.
      if (GraphService.Environment != null)
      {
        GraphService.ValidateOnly = true;
      }

      GraphService.StatusUpdate += null;
      // Routes the service's progress text to ValidateMessage through StatusUpdateReceived.
      GraphService.StatusUpdate += new EventHandler<string>(StatusUpdateReceived);
      ValidateWaitingBar.Show();
      // StartWaiting raises WaitingStarted, whose handler hides Preview for the duration of the
      // run.
      ValidateWaitingBar.StartWaiting();

      // The await gives the UI thread back, so status updates can repaint while processing runs.
      var result = await GraphService.ProcessEnvironment();

      // On failure the last status message stays visible and Preview is shown again so the user
      // can retry.
      if (result == false)
      {
        ValidateWaitingBar.StopWaiting();
        ValidateWaitingBar.Hide();
        ValidateMessage.Visible = true;
        Preview.Visible = true;
        return;
      }

      TotalScannedCountLabel.Visible = TotalScannedCount.Visible = true;
      LinkedCountLabel.Visible = LinkedCount.Visible = true;
      NotLinkedCountLabel.Visible = NotLinkedCount.Visible = true;

      // Total = Update + Insert + Ignore, Linked = Update, Not Linked = Insert + Ignore. For
      // example, 7 updates, 2 inserts and 1 ignore show 10, 7 and 3.
      TotalScannedCount.Text = GraphService.ProcessValidationMessages.Where(x => x.Type == "Update User" ||
         x.Type == "Insert User" || x.Type == "Ignore User").Count().ToString();

      var count = GraphService.ProcessValidationMessages.Where(x => x.Type == "Update User").Count();
      LinkedCount.Text = count.ToString();

      var notLinkedCount = GraphService.ProcessValidationMessages.Where(x => x.Type == "Insert User").Count();
      var ignoredCount = GraphService.ProcessValidationMessages.Where(x => x.Type == "Ignore User").Count();
      NotLinkedCount.Text = (notLinkedCount + ignoredCount).ToString();

      var messages = GraphService.ProcessValidationMessages.Where(x => x.Type == "Update User" ||
                 x.Type == "Insert User" || x.Type == "Ignore User").ToList();

      // For employees whose ChangeState is None, this clears the user list and container on the
      // message objects the service holds, before they are bound.
      foreach (var message in messages)
      {
        if (message.Employee.ChangeState == ChangeStates.None)
        {
          message.Employee.Users.Clear();
          message.Container = null;
        }
      }

      // An empty result binds null instead of an empty list.
      ProcessValidationMessagesBindingSource.DataSource = messages.Count == 0 || messages == null ? null : messages;

      // Guards against the grid having been disposed while the await was pending, for example if
      // the form closed during the run.
      if (!ProcessValidationMessagesGridView.IsDisposed)
      {
        ProcessValidationMessagesGridView.MasterTemplate.Refresh();
      }

      // StopWaiting raises WaitingStopped, which shows Preview again. The assignments further down
      // come later, so they win, and after a successful run only the grid, counts and export
      // button are visible.
      ValidateWaitingBar.StopWaiting();
      ValidateWaitingBar.Hide();

      LayoutControl.Visible = ProcessValidationMessagesGridView.Visible = true;
      ProcessValidationMessagesGridView.Dock = DockStyle.Top;

      ExportToCSV.Visible = true;
      radLabel1.Visible = radLabel2.Visible = radPanel1.Visible =
        Preview.Visible = ValidateMessage.Visible = ValidateWaitingBar.Visible =
        ExcludeTerminatedNotLinked.Visible = ExcludeTerminatedNotLinkedLabel.Visible =
        SummaryGroupBox.Visible = false;
    }

    /// <summary>
    /// Can be raised from a non-UI thread, so the label is updated through Invoke. It is skipped
    /// until the window handle exists. DoEvents lets the label repaint. Any exception is swallowed
    /// so a status update cannot break the run.
    /// </summary>
    private void StatusUpdateReceived(object source, string message)
    {
      try
      {
        if (this.IsHandleCreated)
        {
          ValidateMessage.Invoke((MethodInvoker)(() =>
          {
            ValidateMessage.Text = message;
          }));
          Application.DoEvents();
        }
      }
      catch (Exception)
      {
      }
    }

    private void ValidateWaitingBar_WaitingStarted(object sender, EventArgs e)
    {
      // Preview is hidden while waiting so a second run cannot be started on top of the first.
      ValidateWaitingBar.Visible = true;
      Preview.Visible = false;
    }

    private void ValidateWaitingBar_WaitingStopped(object sender, EventArgs e)
    {
      // Also shows the grid, although Preview_Click overrides several of these values right after
      // stopping the bar.
      ValidateWaitingBar.Visible = false;
      Preview.Visible = true;
      ProcessValidationMessagesGridView.Visible = true;
    }

    /// <summary>
    /// The Image column has no FieldName, so its icon is set by hand from each row's message Type
    /// after binding. Types not listed leave the cell empty. Any exception, such as a failed cast,
    /// is swallowed.
    /// </summary>
    private void ProcessValidationMessagesGridView_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
    {

      if (ProcessValidationMessagesGridView.Rows == null || ProcessValidationMessagesGridView.Rows.Count == 0)
      {
        return;
      }

      try
      {
        foreach (var row in ProcessValidationMessagesGridView.Rows)
        {
          if (row.DataBoundItem != null)
          {
            var dataSourceObject = (ProcessValidationMessage)row.DataBoundItem;

            if (dataSourceObject.Type == "Info")
            {
              row.Cells["Image"].Value = Properties.Resources.check_green24;
            }
            else if (dataSourceObject.Type == "Error")
            {
              row.Cells["Image"].Value = Properties.Resources.remove;
            }
            else if (dataSourceObject.Type == "Connection")
            {
              row.Cells["Image"].Value = Properties.Resources.check_green24;
            }
            else if (dataSourceObject.Type == "Insert User")
            {
              row.Cells["Image"].Value = Properties.Resources.not_linked24;
            }
            else if (dataSourceObject.Type == "Update User")
            {
              row.Cells["Image"].Value = Properties.Resources.linked24;
            }
            else if (dataSourceObject.Type == "Ignore User")
            {
              row.Cells["Image"].Value = Properties.Resources.duplicate_linked24;
            }
          }
        }
      }
      catch (Exception)
      {

      }
    }

    /// <summary>
    /// The timestamp uses hyphens instead of colons because colons are not allowed in Windows file
    /// names.
    /// </summary>
    private void ExportToCSV_Click(object sender, EventArgs e)
    {

      this.saveDataFileDialog.Filter = "CSV (Comma delimited) (*.csv)|*.csv";
      this.saveDataFileDialog.DefaultExt = "csv";
      this.saveDataFileDialog.AddExtension = true;

      this.saveDataFileDialog.FileName = "renrelin-talmenex-employee-data-" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".csv";

      if (this.saveDataFileDialog.ShowDialog() == DialogResult.OK)
      {
        string fileName = this.saveDataFileDialog.FileName;

        try
        {

          // Exports the grid as it is displayed, so the visible columns and their order decide the
          // CSV layout.
          ExportToCSV exportToCSV = new ExportToCSV(this.ProcessValidationMessagesGridView);
          exportToCSV.CSVCellFormatting += new CSVCellFormattingEventHandler(exporter_CSVCellFormatting);
          exportToCSV.FileExtension = "csv";
          exportToCSV.RunExport(fileName);

          MessageBox.Show(this, "The employee data has been saved to " + this.saveDataFileDialog.FileName,
            "Employee Data File Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        catch (Exception exc)
        {
          MessageBox.Show(this, exc.Message, "An error occurred while exporting the data to the CSV (Comma delimited) file.",
            MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
    }

    /// <summary>
    /// Column 0 is the Image column, which has no text of its own. Its header becomes "Linked
    /// User", and data rows get "Yes", "No" or "Duplicates Found" by message Type. Other types keep
    /// whatever value the exporter produced.
    /// </summary>
    private void exporter_CSVCellFormatting(object sender, CSVCellFormattingEventArgs e)
    {
      if (e.GridColumnIndex == 0 && e.GridRowInfoType == typeof(GridViewTableHeaderRowInfo))
      {
        e.CSVCellElement.Value = "Linked User";
      }
      else if (e.GridColumnIndex == 0 && e.GridRowInfoType == typeof(GridViewDataRowInfo))
      {
        var dataSourceObject = (ProcessValidationMessage)e.GridCellInfo.RowInfo.DataBoundItem;

        if (dataSourceObject.Type == "Insert User")
        {
          e.CSVCellElement.Value = "No";
        }
        else if (dataSourceObject.Type == "Update User")
        {
          e.CSVCellElement.Value = "Yes";
        }
        else if (dataSourceObject.Type == "Ignore User")
        {
          e.CSVCellElement.Value = "Duplicates Found";
        }
      }
    }

    /// <summary>
    /// The grid reuses cell elements for different cells while scrolling, so each branch has to set
    /// or reset styles explicitly. The default branch clears anything left over from earlier use.
    /// Exceptions, such as a row with no bound item, are swallowed.
    /// </summary>
    private void ProcessValidationMessagesGridView_CellFormatting(object sender, CellFormattingEventArgs e)
    {
      try
      {
        switch (e.CellElement.ColumnInfo.Name)
        {
          case "TargetFirstName":
            // The green fill is applied before the mismatch check. The check's ClearFormatting
            // branch leaves back color and borders alone for these columns, so the green survives.
            SetAsADColumn(e);
            IsFirstNameMismatched(e);
            break;
          case "ADLastName":
          case "EntraLastName":
            SetAsADColumn(e);
            IsLastNameMismatched(e);
            break;
          case "TargetEmail":
            SetAsADColumn(e);
            IsEmailMismatched(e);
            break;
          case "TargetContainer":
            SetAsADColumn(e);
            break;
          case "Employee.ProPerson.FirstName":
          case "Employee.ReadyPerson.FirstName":
          case "Employee.OnboardingPerson.FirstName":
            IsFirstNameMismatched(e);
            break;
          case "Employee.ProPerson.LastName":
          case "Employee.ReadyPerson.LastName":
          case "Employee.OnboardingPerson.LastName":
            IsLastNameMismatched(e);
            break;
          case "Employee.ProPerson.EmailAddress":
          case "Employee.ReadyPerson.PrimaryEmail":
          case "Employee.OnboardingPerson.EmailAddress":
            IsEmailMismatched(e);
            break;
          case "Image":

            // Tooltip text follows the same Type values as the icons set in DataBindingComplete.
            var rowMessage = (ProcessValidationMessage)e.Row.DataBoundItem;

            if (rowMessage.Type == "Info")
            {
              e.CellElement.ToolTipText = "Information";
            }
            else if (rowMessage.Type == "Error")
            {
              e.CellElement.ToolTipText = "Error";
            }
            else if (rowMessage.Type == "Connection")
            {
              e.CellElement.ToolTipText = "Connection";
            }
            else if (rowMessage.Type == "Insert User")
            {
              e.CellElement.ToolTipText = "No linked AD record was found";
            }
            else if (rowMessage.Type == "Update User")
            {
              e.CellElement.ToolTipText = "A linked AD record was found";
            }
            else if (rowMessage.Type == "Ignore User")
            {
              e.CellElement.ToolTipText = "Ignored because multiple AD records were found";
            }
            break;
          default:
            ClearFormatting(e);
            break;
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// The light green background marks columns that show target-side user data.
    /// </summary>
    private static void SetAsADColumn(CellFormattingEventArgs e)
    {
      e.CellElement.DrawFill = true;
      e.CellElement.NumberOfColors = 1;
      e.CellElement.BackColor = Color.LightGreen;
      e.CellElement.BorderBottomColor = Color.LightGray;
      e.CellElement.BorderBottomWidth = 1;
    }

    /// <summary>
    /// A false FirstNameMatches turns the text red. Otherwise ClearFormatting removes any red left
    /// by a reused element.
    /// </summary>
    private static void IsFirstNameMismatched(CellFormattingEventArgs e)
    {
      var message = (ProcessValidationMessage)e.Row.DataBoundItem;
      if (message.Employee.FirstNameMatches == false)
      {
        e.CellElement.DrawFill = true;
        e.CellElement.NumberOfColors = 1;
        e.CellElement.ForeColor = Color.Red;
        e.CellElement.BorderBottomColor = Color.LightGray;
        e.CellElement.BorderBottomWidth = 1;
      }
      else
      {
        ClearFormatting(e);
      }
    }

    private static void IsLastNameMismatched(CellFormattingEventArgs e)
    {
      var message = (ProcessValidationMessage)e.Row.DataBoundItem;
      if (message.Employee.LastNameMatches == false)
      {
        e.CellElement.DrawFill = true;
        e.CellElement.NumberOfColors = 1;
        e.CellElement.ForeColor = Color.Red;
        e.CellElement.BorderBottomColor = Color.LightGray;
        e.CellElement.BorderBottomWidth = 1;
      }
      else
      {
        ClearFormatting(e);
      }
    }

    /// <summary>
    /// Same as the name checks, but a mismatched email is also drawn bold.
    /// </summary>
    private static void IsEmailMismatched(CellFormattingEventArgs e)
    {
      var message = (ProcessValidationMessage)e.Row.DataBoundItem;
      
      if (message.Employee.EmailMatches == false)
      {
        e.CellElement.DrawFill = true;
        e.CellElement.NumberOfColors = 1;
        e.CellElement.ForeColor = Color.Red;
        e.CellElement.CustomFontStyle = FontStyle.Bold;
        e.CellElement.BorderBottomColor = Color.LightGray;
        e.CellElement.BorderBottomWidth = 1;

      }
      else
      {
        ClearFormatting(e);
      }
    }

    /// <summary>
    /// The four target columns in the list keep their back color and bottom border, because
    /// SetAsADColumn has just set them for this cell. All other columns get every style that this
    /// form sets reset.
    /// </summary>
    private static void ClearFormatting(CellFormattingEventArgs e)
    {
      if (e.CellElement.ColumnInfo.Name.OneOf("TargetFirstName,ADLastName,EntraLastName,TargetEmail"))
      {
        e.CellElement.ResetValue(LightVisualElement.ForeColorProperty, ValueResetFlags.Local);
        e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
        e.CellElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
      }
      else
      {
        e.CellElement.ResetValue(LightVisualElement.ForeColorProperty, ValueResetFlags.Local);
        e.CellElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
        e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
        e.CellElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
        e.CellElement.ResetValue(LightVisualElement.BorderBottomColorProperty, ValueResetFlags.Local);
        e.CellElement.ResetValue(LightVisualElement.BorderBottomWidthProperty, ValueResetFlags.Local);
      }
    }

    private void GridView_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
    {

    }
    /// <summary>
    /// Hides the options button in the search row, leaving only the search box.
    /// </summary>
    private void GridView_ViewCellFormatting(object sender, CellFormattingEventArgs e)
    {
      GridSearchCellElement gridSearchCellElement = e.CellElement as GridSearchCellElement;
      if (gridSearchCellElement != null)
      {
        gridSearchCellElement.OptionsButton.Visibility = ElementVisibility.Collapsed;
      }
    }

    /// <summary>
    /// On-premises targets show Container and the AD surname, and any other target shows the Entra
    /// surname. TargetFirstName and TargetEmail keep the visibility the designer gave them.
    /// </summary>
    private void SetSourceColumns()
    {
      var isOnPrem = TargetType == "onprem";

      ProcessValidationMessagesGridView.Columns["TargetContainer"].IsVisible = isOnPrem;
      ProcessValidationMessagesGridView.Columns["ADLastName"].IsVisible = isOnPrem;
      ProcessValidationMessagesGridView.Columns["EntraLastName"].IsVisible = !isOnPrem;

    }
  }
}
