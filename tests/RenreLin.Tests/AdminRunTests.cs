/*
 * Opens the Admin's forms, switches to the page a job lives on, fills controls read through
 * reflection and invokes the private handlers with the form as sender. A dialog shown modally by a
 * handler is handled by WhenShown, which must be armed before the call: its Windows Forms timer
 * ticks inside the dialog's loop, acts once and stops. Answer builds on it to press a message-box
 * button and record the box's text, which several tests compare at the end. One test bypasses the
 * window and runs the GraphService employee steps itself, checking a preview's change states
 * against local source and directory servers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RenreLin.Admin;
using RenreLin.Admin.ProcessLogging;
using RenreLin.Graph;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.ProcessLogging;
using RenreLin.Store;
using Telerik.WinControls.UI;
using Xunit;
using static RenreLin.Tests.AdminForms;
using ChangeStates = RenreLin.Models.ChangeStates;
using Employee = RenreLin.Models.Employee;
using Environment = RenreLin.Models.Environment;

namespace RenreLin.Tests
{
    /// <summary>
    /// The Admin's jobs under Xvfb through the forms' own handlers: preview, schedule, processes,
    /// options, SMTP settings and activation. Message boxes and dialogs a handler opens are
    /// answered from a timer running inside their modal loop.
    /// </summary>
    [Collection("data folder")]
    public class AdminRunTests
    {
        /// <summary>
        /// Public is included as well, so Call and the field reads reach members however they are
        /// declared.
        /// </summary>
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public AdminRunTests()
        {
            // xUnit creates a new instance for each test, so Root is evaluated before every test.
            _ = DataFolderFixture.Root;
        }

        static object Call(object form, string name, params object[] arguments)
        {
            // Unlike the mapping tests' Call, the arguments are passed as given and the handler's
            // return value comes back.
            return form.GetType().GetMethod(name, Members).Invoke(form, arguments);
        }

        static Admin.Admin Open(int environmentId, string page)
        {
            var admin = AdminForms.Open(environmentId);
            // Selecting the page first puts the window in the state a user on that page would see.
            Field<RadPageView>(admin, "EnvironmentPageView").SelectedPage = Field<RadPageViewPage>(admin, page);
            return admin;
        }

        /// <summary>
        /// Acts on the next shown form of that type (a dialog's own modal loop runs the timer).
        /// </summary>
        static void WhenShown(string formType, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Forms are matched by type name, so the test needs no reference to the dialog's
                // type; only a visible form counts.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == formType && x.Visible);
                if (form != null)
                {
                    // The timer stops before act, because act may open a modal loop or close the
                    // form, and later ticks must not run it twice.
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Presses that button on the next message box and keeps its text in shown.
        /// </summary>
        static void Answer(string button, List<string> shown)
        {
            WhenShown("MessageBoxForm", box =>
            {
                // The box's text is read from its private msgbox_text field before the box closes.
                shown.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box));
                // "&" is stripped because it marks a mnemonic in button text, so "&Yes" matches
                // "Yes".
                box.Controls.OfType<Button>().First(x => x.Text.Replace("&", "") == button).PerformClick();
            });
        }

        [Fact]
        public void PreviewWithoutAKeyStopsAtTheLicenceAndCancelDropsTheResults()
        {
            var environment = StoreWriter.InsertEnvironment(new Environment { Description = "admin preview", SourceType = "pro", TargetType = "onprem" });
            using (var admin = Open(environment.Id, "PreviewPage"))
            {
                var messages = Field<BindingSource>(admin, "ProcessValidationMessagesBindingSource");
                var grid = Field<RadGridView>(admin, "ProcessValidationMessagesGridView");
                // The preview stops at the activation check and binds a single Error message to
                // the grid.
                Call(admin, "Validate_Click", admin, EventArgs.Empty);

                var error = Assert.Single((IEnumerable<ProcessValidationMessage>)messages.DataSource);
                Assert.Equal("Error", error.Type);
                Assert.StartsWith("RenreLin has not been activated", error.Message);
                Assert.True(grid.Visible);
                // Even a stopped preview is logged as a process of type "Preview" with an end
                // time.
                var process = new ProcessReader(environment).GetProcessesByEnvironmentId(environment.Id, 1).Single();
                Assert.Equal("Preview", process.Type);
                Assert.NotNull(process.End);

                // Cancel pressed while the preview runs: its status updates let the click through.
                admin.BeginInvoke(new Action(() => Call(admin, "CancelValidate_Click", admin, EventArgs.Empty)));
                Call(admin, "Validate_Click", admin, EventArgs.Empty);
                // A cancelled preview binds no results, hides the grid and shows the filter panel
                // again.
                Assert.Null(messages.DataSource);
                Assert.False(grid.Visible);
                Assert.True(Field<RadPanel>(admin, "FilterPanel").Visible);
            }
        }

        [Fact]
        public async Task PreviewBehindTheLicenceSeesInsertsUpdatesAndIgnoresWithoutWriting()
        {
            var seed = JObject.Parse(File.ReadAllText(Path.Combine(StandIns.Repo, "stubs", "talmenex", "pro-seed.json")));
            // Employee E003 gets number 1005 and status code A. No directory user carries
            // employeeID 1005, which the final assert confirms.
            var carmen = seed["employmentDetails"].First(x => (string)x["employeeId"] == "E003");
            carmen["employeeNumber"] = "1005";
            carmen["employeeStatusCode"] = "A";
            // The changed seed goes to a uniquely named file in the data folder, so the shared
            // seed file stays as it was.
            string seedFile = Path.Combine(DataFolderFixture.Root, "preview-seed-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(seedFile, seed.ToString());
            int pro = StandIns.StartPython("talmenex/server.py", $"\"{seedFile}\"");
            int directory = StandIns.StartDirectory();
            // A second directory user with John Smith's employeeID 1002.
            var ldapadd = Process.Start(new ProcessStartInfo("ldapadd", $"-x -H ldap://127.0.0.1:{directory} -D CN=Administrator,CN=Users,DC=example,DC=com -w AdminPass1") { UseShellExecute = false, RedirectStandardInput = true });
            ldapadd.StandardInput.Write("dn: CN=John Twin,OU=Staff,DC=example,DC=com\nobjectClass: user\ncn: John Twin\nsAMAccountName: jtwin\nemployeeID: 1002\n");
            ldapadd.StandardInput.Close();
            // Waiting for ldapadd ensures the extra entry exists before the directory is read.
            ldapadd.WaitForExit();

            var environment = StoreReader.GetEnvironment(StoreWriter.InsertEnvironment(new Environment { Description = "admin preview behind", SourceType = "pro", TargetType = "onprem" }).Id);
            environment.SetOriginalEnvironment();
            // A look-back of 10000 days, about 27 years, widens the source filter's window.
            environment.SourceInfo.SourceFilter.LookbackDays = 10000;
            environment.SourceInfo.Host = "https://127.0.0.1:" + pro;
            environment.SourceInfo.UserName = "svc-renrelin";
            environment.SourceInfo.Password = "Secret-123";
            environment.SourceInfo.ClientAccessKey = "CUST-1001";
            environment.SourceInfo.UserAccessKey = "USER-2002";
            environment.TargetInfo.Domain = $"LDAP://127.0.0.1:{directory}/DC=example,DC=com";
            environment.TargetInfo.UserName = "CN=Administrator,CN=Users,DC=example,DC=com";
            environment.TargetInfo.Password = "AdminPass1";
            // Identity matching compares employeeID, and the flag marks the identity match as
            // changed.
            environment.GetIdentityMatchMapping().IdentityMatchExpressions[0].LDAPAttribute = "employeeID";
            environment.GetIdentityMatchMapping().IdentityMatchChanged = true;
            var mapping = new Mapping("pro", "onprem", "Employee ID", "employeeID") { Conditions = new BindingList<Condition>() };
            mapping.SetDefaultExpression();
            // The new mapping writes Employment.EmployeeNumber to employeeID.
            mapping.Expression = "Employment.EmployeeNumber";
            environment.Mappings.Add(mapping);
            // The employee filter keeps only employments with company code "ACM".
            environment.GetEmployeeFilterMapping().Expression = "Employment.CompanyCode == \"ACM\"";
            StoreWriter.UpdateEnvironment(environment);

            // ProcessEnvironment's steps after the preflight, as a preview (ValidateOnly).
            var service = new GraphService(environment.Id) { ValidateOnly = true };
            // The process is started first so the employee steps log under it; the session id ties
            // it to the service's logger.
            ProcessLogger.Start(environment.Id, environment.Description, "Preview", "", "", "", 0, 0, 0, 0, 0, 0, service.Logger.SessionId, environment.LogRetentionLimit);
            service.ProcessValidationMessages = new BindingList<ProcessValidationMessage>();
            service.Graph = await service.GraphReader.LoadAsync(true);
            var processEmployee = typeof(GraphService).GetMethod("ProcessEmployeeAsync", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (Employee employee in service.Graph.Employees)
            {
                // ProcessEmployeeAsync is private, so it is invoked by reflection. Its Task is
                // awaited, so each employee finishes before the next.
                await (Task)processEmployee.Invoke(service, new object[] { employee, 0, service.Graph.Employees.Count });
            }
            ProcessLogger.End();

            var employees = service.Graph.Employees;
            var insert = employees.Single(x => x.Employment.EmployeeNumber == "1005");
            // The insert case requires auto-provisioning both on the employee's insert user and on
            // the environment.
            Assert.True(insert.InsertUser.AutoProvision && service.Environment.UseAutoProvision);
            var update = employees.Single(x => x.Employment.EmployeeNumber == "1001");
            Assert.True(update.IsUpdate);
            Assert.NotEqual(ChangeStates.Ignore, update.ChangeState);
            // Duplicate directory records: the state the preview counts as ignored and the writer skips.
            var ignore = employees.Single(x => x.Employment.EmployeeNumber == "1002");
            Assert.True(ignore.IsUpdate);
            // The two asserts compare the same state with Ignore and with Ambiguous.
            Assert.Equal(ChangeStates.Ignore, ignore.ChangeState);
            Assert.Equal(ChangeStates.Ambiguous, ignore.ChangeState);
            // No directory user with employeeID 1005 exists afterwards, so the preview wrote
            // nothing.
            Assert.Null(new ADService.ADReaderService(environment, service.Logger).GetUsers("E003", "E003", new BindingList<IdentityMatchExpression> { new IdentityMatchExpression("pro", "onprem", "employeeID", "", "1005") }));
        }

        [Fact]
        public void ScheduledTaskIsCreatedRunAndEnded()
        {
            var environment = StoreReader.GetEnvironment(StoreWriter.InsertEnvironment(new Environment { Description = "admin schedule", SourceType = "pro", TargetType = "onprem" }).Id);
            // The use-auto-provision expression is set to "false" before the window opens.
            environment.GetUseAutoProvisionMapping().Expression = "false";
            StoreWriter.UpdateEnvironment(environment);
            var shown = new List<string>();
            using (var admin = Open(environment.Id, "SchedulePage"))
            {
                Field<RadToggleSwitch>(admin, "Enabled").Value = true;
                // Index 1 of Schedule gives the 15-minute repetition asserted below.
                Field<RadDropDownList>(admin, "Schedule").SelectedIndex = 1;
                // Answer is armed before Save_Click, because the confirmation box blocks inside
                // the handler.
                Answer("OK", shown);
                Call(admin, "Save_Click", admin, EventArgs.Empty);
                var task = new TaskSchedulerService().GetTask(environment.Id);
                Assert.EndsWith("cli.exe", task.Definition.Actions[0].Path);
                // The task passes the environment id as its only argument.
                Assert.Equal(environment.Id.ToString(), task.Definition.Actions[0].Arguments);
                Assert.Equal(TimeSpan.FromMinutes(15), task.Definition.Triggers[0].Repetition.Interval);
                Assert.StartsWith("Ready - run as", Field<RadLabel>(admin, "TaskStatus").Text);
                // The label shows the next run in 12-hour form with AM/PM.
                Assert.Equal(task.NextRunTime.ToString("MM/dd/yyyy hh:mm:ss tt"), Field<RadLabel>(admin, "NextRunTime").Text);
                Assert.Equal("", Field<RadLabel>(admin, "LastRunTime").Text);

                // The test host has no entry assembly, so the action names the code's fallback
                // folder; as installed, cli.exe lies beside the Admin in bin/.
                task.Definition.Actions[0].Path = Path.Combine(StandIns.Repo, "bin", "cli.exe");
                // Re-registering the definition makes the run use the rewritten path.
                new TaskSchedulerService().TaskFolder.RegisterTaskDefinition(task.Name, task.Definition);
                Answer("Yes", shown);
                Call(admin, "RunTask_Click", admin, EventArgs.Empty);
                Assert.StartsWith("Running as", Field<RadLabel>(admin, "TaskStatus").Text);
                Assert.True(Field<RadButton>(admin, "EndTask").Visible);
                Answer("Yes", shown);
                Call(admin, "EndTask_Click", admin, EventArgs.Empty);
                Assert.StartsWith("Ready - run as", Field<RadLabel>(admin, "TaskStatus").Text);
                Assert.True(Field<RadButton>(admin, "RunTask").Visible);
                Assert.NotEqual("", Field<RadLabel>(admin, "LastRunTime").Text);
            }
            // Each confirmation is recorded in the order the boxes appeared.
            Assert.Equal(new[] { "The environment was saved successfully.", "Are you sure that you want to run the task?", "Are you sure that you want to stop the task?" }, shown);
        }

        [Fact]
        public void ProcessOpensInTheProcessViewer()
        {
            var environment = StoreWriter.InsertEnvironment(new Environment { Description = "admin processes", SourceType = "pro", TargetType = "onprem" });
            // A finished Sync process with two employees, one change for E1, one error for E2 and
            // one process warning.
            ProcessLogger.Start(environment.Id, environment.Description, "Sync", "link", "filter", "auto", 1, 0, 0, 0, 0, 0, 7, 50);
            ProcessLogger.AddEmployee(new Models.ProcessLogging.Employee { EmployeeId = "E1", EmployeeNumber = "1001", FirstName = "Ada", LastName = "Lovelace" });
            ProcessLogger.AddEmployee(new Models.ProcessLogging.Employee { EmployeeId = "E2", EmployeeNumber = "1002", FirstName = "Bob", LastName = "Stone" });
            ProcessLogger.AddEmployeeChange("E1", "Display Name", "property", "displayName", "Ada L", "Ada Lovelace");
            ProcessLogger.AddEmployeeError("E2", "duplicate directory records");
            ProcessLogger.AddProcessWarning("slow source");
            ProcessLogger.End();

            using (var admin = Open(environment.Id, "LogsPage"))
            {
                var grid = Field<RadGridView>(admin, "ProcessesGridView");
                // The first row is the process just logged.
                Assert.Equal(ProcessLogger.ProcessId, Convert.ToInt32(grid.Rows[0].Cells[0].Value));
                grid.CurrentRow = grid.Rows[0];
                string callout = null;
                var filtered = new List<string>();
                // The viewer is shown modally, so everything is read inside the callback. Closing
                // the viewer lets the double-click handler return.
                WhenShown("ProcessViewer", form =>
                {
                    var viewer = (ProcessViewer)form;
                    callout = Field<ProcessMessagesCallout>(viewer, "processMessagesCallout1").Message;
                    foreach (int filter in new[] { 0, 2, 3 })
                    {
                        Field<RadDropDownList>(viewer, "Filter").SelectedIndex = filter;
                        // Trace: filter 0 lists both employees, 2 only E1 (the one with a change),
                        // 3 only E2 (the one with the error).
                        filtered.Add(string.Join(",", ((IEnumerable<Models.ProcessLogging.Employee>)Field<BindingSource>(viewer, "EmployeesBindingSource").DataSource).Select(x => x.FirstName)));
                    }
                    viewer.Close();
                });
                Call(admin, "ProcessesGridView_CellDoubleClick", grid, new GridViewCellEventArgs(grid.Rows[0], grid.Columns[0]));
                Assert.Equal("There is 1 message.", callout);
                Assert.Equal(new[] { "Ada,Bob", "Ada", "Bob" }, filtered);
            }
        }

        [Fact]
        public void OptionsAreSavedAndReloaded()
        {
            var environment = StoreWriter.InsertEnvironment(new Environment { Description = "admin options", SourceType = "pro", TargetType = "onprem" });
            var shown = new List<string>();
            using (var admin = Open(environment.Id, "OptionsPage"))
            {
                var rows = Field<RadGridView>(admin, "OptionsGridView").Rows;
                // Rows 0–3 map in order to log retention, idle seconds, timeout seconds and
                // showing passwords in logs; "On" is stored as true.
                rows[0].Cells["Value"].Value = "25";
                rows[1].Cells["Value"].Value = "120";
                rows[2].Cells["Value"].Value = "900";
                rows[3].Cells["Value"].Value = "On";
                Answer("OK", shown);
                Call(admin, "Save_Click", admin, EventArgs.Empty);
            }
            var stored = StoreReader.GetEnvironment(environment.Id);
            Assert.Equal(new object[] { 25, 120, 900, true }, new object[] { stored.LogRetentionLimit, stored.ProcessIdleSeconds, stored.ProcessTimeoutSeconds, stored.ShowUserPasswordInLogs });
            using (var admin = Open(environment.Id, "OptionsPage"))
            {
                // The reopened window shows the stored values again as text.
                Assert.Equal(new[] { "25", "120", "900", "On" }, ((List<Option>)Field<BindingSource>(admin, "OptionsBindingSource").DataSource).Select(x => x.Value));
            }
        }

        [Fact]
        public void TestMailReachesTheSinkAndTheSmtpToggleKeepsTheNotificationTask()
        {
            // A fresh folder, so the sink's single mail file is the only file there.
            string folder = Path.Combine(Path.GetTempPath(), "renrelin-test-mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The sink speaks plain SMTP (https: false) and writes each received mail as a file in
            // the folder.
            int port = StandIns.StartPython("smtp/sink.py", $"--dir \"{folder}\"", https: false);
            var shown = new List<string>();
            using (var settings = new Admin.Settings())
            {
                settings.Show();
                Application.DoEvents();
                Field<RadTextBox>(settings, "SMTPHost").Text = "127.0.0.1";
                Field<RadSpinEditor>(settings, "SMTPPort").Value = port;
                Field<RadDropDownList>(settings, "SMTPSecureSocketOptions").SelectedValue = "None";
                Field<RadDropDownList>(settings, "authtypeDropDown").SelectedValue = "Basic";
                Field<RadTextBox>(settings, "SMTPUserName").Text = "";
                Field<RadTextBox>(settings, "SMTPPassword").Text = "";
                Field<RadTextBox>(settings, "SMTPSenderAddress").Text = "renrelin@example.test";
                Field<RadToggleSwitch>(settings, "SMTPEnabled").Value = true;
                Answer("OK", shown);
                // Saving with SMTP enabled registers the notification service task.
                Call(settings, "SaveSMTPSettings_Click", settings, EventArgs.Empty);
                Assert.Equal(port, SMTPStore.GetSMTPSettings().Port);
                Assert.EndsWith("NotificationService.exe", new TaskSchedulerService().GetNotificationServiceTask().Definition.Actions[0].Path);

                string result = null;
                // Test_Click opens SendTestNotification modally; the callback sends, reads the
                // result label and closes it.
                WhenShown("SendTestNotification", test =>
                {
                    Field<RadTextBox>(test, "ToAddress").Text = "hr@example.test";
                    Call(test, "Send_Click", test, EventArgs.Empty);
                    result = Field<RadLabel>(test, "Result").Text;
                    test.Close();
                });
                Call(settings, "Test_Click", settings, EventArgs.Empty);
                Assert.Equal("The test notification was sent. Please check the inbox.", result);
                // Single: exactly one mail arrived.
                string mail = File.ReadAllText(Directory.GetFiles(folder).Single());
                Assert.Contains("From: renrelin@example.test", mail);
                Assert.Contains("To: hr@example.test", mail);

                Field<RadToggleSwitch>(settings, "SMTPEnabled").Value = false;
                Answer("OK", shown);
                // Saving with SMTP disabled removes the notification service task.
                Call(settings, "SaveSMTPSettings_Click", settings, EventArgs.Empty);
                Assert.Null(new TaskSchedulerService().GetNotificationServiceTask());
            }
            // Each of the two saves showed the same confirmation.
            Assert.Equal(2, shown.Count(x => x == "The SMTP settings have been saved successfully"));
        }

        [Fact]
        public void ActivationRefusesTextThatIsNotAKey()
        {
            const string typed = "made-up text, not a key";
            var shown = new List<string>();
            using (var activation = new ProductActivation())
            {
                activation.Show();
                Field<RadTextBox>(activation, "Company").Text = "Acme Corp";
                Field<RadTextBox>(activation, "Key").Text = typed;
                Answer("OK", shown);
                Call(activation, "Activate_Click", activation, EventArgs.Empty);
                // After the refusal, the form has no DialogResult, so it stays open.
                Assert.Equal(DialogResult.None, activation.DialogResult);
            }
            Assert.StartsWith("This product activation key is not a valid.", Assert.Single(shown));
            // Nothing was stored as an activation key.
            Assert.Null(ProductActivationStore.GetProductActivationKey());
        }
    }
}
