/*
 * Drives the Admin's mapping, rule and message-queue handlers by reflection. The dialogs those
 * handlers open are answered by a Windows Forms timer, because its ticks keep firing inside each
 * dialog's own modal loop. Each test builds an environment with NewEnvironment, opens the main
 * window on it and wraps every handler call in a Dialogs scope that holds the expected answers in
 * order. Most tests then go through Save and read the environment back from the store. Dialogs
 * must enclose the call that opens the dialogs, because its Dispose fails the test on any unused
 * answer or abandoned dialog. The last test works the field-picker form directly rather than
 * through the main window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenreLin.Admin;
using RenreLin.Admin.AD;
using RenreLin.Models;
using RenreLin.Service;
using RenreLin.Store;
using Telerik.WinControls.UI;
using Xunit;
using static RenreLin.Tests.AdminForms;
using Message = RenreLin.Models.Notification.Message;

namespace RenreLin.Tests
{
    /// <summary>
    /// The Admin's mapping, rule and notification jobs through the main window's and the editors' own
    /// handlers, with the dialogs they open answered as a user answers them while the handler waits in
    /// its modal loop; the results are read back from config.db and notifications.db.
    /// </summary>
    [Collection("data folder")]
    public class AdminMappingTests
    {
        /// <summary>
        /// Finds a private instance handler by name and invokes it. With no arguments it passes
        /// null as sender and EventArgs.Empty, the pair a Click handler takes; otherwise the given
        /// arguments go through unchanged. A wrong name makes GetMethod return null, so the call
        /// throws.
        /// </summary>
        static void Call(object form, string handler, params object[] arguments)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments.Length == 0 ? new object[] { null, EventArgs.Empty } : arguments);
        }

        /// <summary>
        /// Double-clicks the grid's row of item in column as a user does: the row becomes current first.
        /// </summary>
        static void DoubleClick(object form, string grid, object item, string column)
        {
            var view = Field<RadGridView>(form, grid);
            // The row is matched by reference to its bound item, so item must be the very object
            // the grid is bound to, as each test takes it from Globals.Environment or the grid
            // itself.
            var row = view.Rows.First(r => r.DataBoundItem == item);
            // The row is made current first, as a user's click would do, so a handler that reads
            // the current row sees this one.
            row.IsCurrent = true;
            // The handler name is built from the grid name, for example
            // "FieldMappingsGridView_CellDoubleClick", and the grid itself is passed as sender.
            Call(form, grid + "_CellDoubleClick", view, new GridViewCellEventArgs(row, view.Columns[column]));
        }

        static Models.Environment NewEnvironment(string description, Action<Models.Environment> change = null)
        {
            // The environment is read back from the store by its new Id, so the returned object is
            // the stored one, not the instance that was inserted.
            var environment = StoreReader.GetEnvironment(StoreWriter.InsertEnvironment(new Models.Environment { Description = description, SourceType = "pro", TargetType = "onprem" }).Id);
            environment.SetOriginalEnvironment();
            // The optional change runs after SetOriginalEnvironment and before the single
            // UpdateEnvironment, so a test's host and credential edits are stored in the same
            // write.
            change?.Invoke(environment);
            StoreWriter.UpdateEnvironment(environment);
            return environment;
        }

        /// <summary>
        /// Answers the dialogs that open (the topmost one not closing) in turn, each answer until it
        /// returns true; one left unanswered for 30 seconds is aborted and fails the test.
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Answers are tried strictly in order: only the head of the queue is offered to the
            /// current dialog.
            /// </summary>
            readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, including inside a dialog's nested
            /// ShowDialog loop, so it can answer a dialog that a handler opened synchronously.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 100 };
            readonly List<string> unanswered = new List<string>();
            /// <summary>
            /// shown and since record which dialog is topmost and from when, for the 30-second
            /// limit.
            /// </summary>
            Form shown;
            DateTime since;

            public Dialogs(params Func<Form, bool>[] next)
            {
                foreach (var answer in next)
                {
                    answers.Enqueue(answer);
                }
                timer.Tick += (s, e) =>
                {
                    // Only dialogs that are visible, modal and not yet closing count. The last
                    // such open form is taken, so a message box raised over an editor is answered
                    // before the editor.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None);
                    // A new topmost dialog, or none, restarts the waiting clock.
                    if (form != shown)
                    {
                        shown = form;
                        since = DateTime.Now;
                    }
                    // An answer returns false for a form it does not match, for example a message
                    // box when an editor is expected. It then stays at the head and is tried again
                    // on the next tick.
                    if (form != null && answers.Count > 0 && answers.Peek()(form))
                    {
                        answers.Dequeue();
                        // The clock is reset as well, because the same form may stay open after
                        // its answer, as an editor does when it rejects an expression and raises a
                        // message box.
                        since = DateTime.Now;
                    }
                    else if (form != null && DateTime.Now - since > TimeSpan.FromSeconds(30))
                    {
                        unanswered.Add(form.Text);
                        // Aborting closes the stuck dialog so the handler returns and the test
                        // fails at Dispose instead of hanging; the recorded title names the dialog
                        // in the failure.
                        form.DialogResult = DialogResult.Abort;
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // The timer is disposed before the asserts so no tick runs during them. An answer
                // still queued means an expected dialog never appeared.
                timer.Dispose();
                Assert.Empty(unanswered);
                Assert.Empty(answers);
            }
        }

        /// <summary>
        /// The button is found by Name anywhere in the form first. Failing that, it is matched by
        /// Text among the form's direct Button children, where First throws if none matches.
        /// </summary>
        static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true).FirstOrDefault() ?? form.Controls.OfType<Button>().First(b => b.Text == button)).PerformClick();
        }

        /// <summary>
        /// Matches only forms whose type name is MessageBoxForm. The DialogResult is set through
        /// Later, so it takes effect after this tick and the box then closes.
        /// </summary>
        static bool Reply(Form form, DialogResult result)
        {
            return form.GetType().Name == "MessageBoxForm" && Later(form, () => form.DialogResult = result);
        }

        static bool Expression(Form form, string expression)
        {
            // Matches only the expression editor; it types the expression into ExpressionEntry and
            // presses Apply.
            return form is SimpleExpressionMapping && Later(form, () => { Field<RadTextBox>(form, "ExpressionEntry").Text = expression; Click(form, "Apply"); });
        }

        static void Save(Admin.Admin admin)
        {
            // Save_Click confirms with a message box; answering it OK lets the handler return.
            using (new Dialogs(f => Reply(f, DialogResult.OK)))
            {
                Call(admin, "Save_Click");
            }
        }

        [Fact]
        public void FieldMappingIsAddedAndEditedWhereAnInvalidExpressionKeepsTheEditorOpen()
        {
            // The discard only forces DataFolderFixture.Root to be evaluated before anything
            // touches the store.
            _ = DataFolderFixture.Root;
            var environment = NewEnvironment("mapping field");
            using (var admin = Open(environment.Id))
            {
                // The add dialog takes the attribute from its UserFields list; "l" is chosen and
                // applied.
                using (new Dialogs(f => f is AddMapping && Later(f, () => { Field<RadDropDownList>(f, "UserFields").SelectedValue = "l"; Click(f, "Apply"); })))
                {
                    Call(admin, "AddFieldMapping_Click");
                }
                // Nothing is saved yet, so the new mapping is read from Globals.Environment.
                // Picking "l" gave it the name "City" and the expression "Location.City".
                var city = Globals.Environment.GetFieldMappings().Single(x => x.LDAPAttribute == "l");
                Assert.Equal("City", city.Name);
                Assert.Equal("Location.City", city.Expression);

                // Trace: "Location.Cityy" is rejected, so the editor stays open and shows a
                // message box. OK closes the box, and the editor, topmost again, receives the
                // valid concatenation.
                using (new Dialogs(f => Expression(f, "Location.Cityy"), f => Reply(f, DialogResult.OK), f => Expression(f, "Location.City + \" (\" + Location.LocationCode + \")\"")))
                {
                    DoubleClick(admin, "FieldMappingsGridView", city, "DisplayExpression");
                }
                Save(admin);
                admin.Close();
            }

            // The window is disposed by now, so this reads what Save wrote, looking the mapping up
            // by the name "City".
            Assert.Equal("Location.City + \" (\" + Location.LocationCode + \")\"", StoreReader.GetEnvironment(environment.Id).GetMapping("City").Expression);
        }

        [Fact]
        public void GroupMappingIsAddedFromTheDirectoryAndEdited()
        {
            _ = DataFolderFixture.Root;
            // The local directory server's port goes into the LDAP URL below, so group lookups
            // reach it.
            int port = StandIns.StartDirectory();
            var environment = NewEnvironment("mapping group", x =>
            {
                x.TargetInfo.Domain = $"LDAP://127.0.0.1:{port}/DC=example,DC=com";
                x.TargetInfo.UserName = "CN=Administrator,CN=Users,DC=example,DC=com";
                x.TargetInfo.Password = "AdminPass1";
            });
            using (var admin = Open(environment.Id))
            {
                // GroupSelector lists the directory's groups as Group objects; "Sales Team" is
                // selected and confirmed with OK.
                using (new Dialogs(f => f is GroupSelector && Later(f, () =>
                {
                    var groups = Field<ListBox>(f, "Groups");
                    groups.SelectedItem = groups.Items.Cast<Models.Target.Group>().Single(g => g.Name == "Sales Team");
                    Click(f, "OK");
                })))
                {
                    Call(admin, "AddGroupMapping_ClickAsync");
                }
                // Single also shows that the new environment started with no group mappings.
                var group = Globals.Environment.GetGroupMappings().Single();
                using (new Dialogs(f => f is SimpleExpressionMapping && Later(f, () =>
                {
                    ((SimpleExpressionMapping)f).GroupAddOnly.Value = true;
                    Field<RadTextBox>(f, "ExpressionEntry").Text = "Employment.EmployeeStatusCode == \"A\"";
                    Click(f, "Apply");
                })))
                {
                    DoubleClick(admin, "GroupMappingsGridView", group, "DisplayExpression");
                }
                Save(admin);
                admin.Close();
            }

            var stored = StoreReader.GetEnvironment(environment.Id).GetGroupMappings().Single();
            Assert.Equal("Sales Team", stored.Name);
            // The distinguished name is compared without case, because its casing comes from the
            // directory.
            Assert.Equal("cn=Sales Team,ou=Groups,dc=example,dc=com", stored.GroupDistinguishedName, ignoreCase: true);
            // The group id is kept as a SID string; only its "S-1-5-21-" prefix is fixed, and the
            // rest comes from the directory.
            Assert.StartsWith("S-1-5-21-", stored.GroupId);
            Assert.Equal("Employment.EmployeeStatusCode == \"A\"", stored.Expression);
            Assert.True(stored.GroupAddOnly);
        }

        [Fact]
        public void IdentityMatchExpressionIsAddedEditedAndTheOldOneRemoved()
        {
            _ = DataFolderFixture.Root;
            var environment = NewEnvironment("mapping identity match");
            using (var admin = Open(environment.Id))
            {
                // A new environment starts with exactly one identity match expression; Single
                // checks that, and it is kept as old so it can be removed later.
                var old = Globals.Environment.GetIdentityMatchMapping().IdentityMatchExpressions.Single();
                using (new Dialogs(f => f is AddIdentityMatchExpression && Later(f, () => { Field<RadDropDownList>(f, "UserFields").SelectedValue = "employeeID"; Click(f, "Apply"); })))
                {
                    Call(admin, "AddIdentityMatchExpression_Click");
                }
                var added = Globals.Environment.GetIdentityMatchMapping().IdentityMatchExpressions.Single(x => x.LDAPAttribute == "employeeID");
                // A valid expression closes the editor without a message box, so one answer is
                // enough.
                using (new Dialogs(f => Expression(f, "Employment.EmployeeNumber.Trim()")))
                {
                    DoubleClick(admin, "IdentityMatchExpressionsGridView", added, "Expression");
                }
                // The remove handler is given no row, so the old expression's row is made current
                // directly.
                Field<RadGridView>(admin, "IdentityMatchExpressionsGridView").Rows.First(r => r.DataBoundItem == old).IsCurrent = true;
                // Removal asks for confirmation; Yes lets it proceed.
                using (new Dialogs(f => Reply(f, DialogResult.Yes)))
                {
                    Call(admin, "RemoveIdentityMatchExpression_Click");
                }
                Save(admin);
                admin.Close();
            }

            // Single: after the removal, only the added expression is stored.
            var stored = StoreReader.GetEnvironment(environment.Id).GetIdentityMatchMapping().IdentityMatchExpressions.Single();
            Assert.Equal("employeeID", stored.LDAPAttribute);
            Assert.Equal("Employment.EmployeeNumber.Trim()", stored.Expression);
        }

        [Fact]
        public void NotificationRuleIsAddedAndItsPartsEditedInTheNotificationDialog()
        {
            _ = DataFolderFixture.Root;
            var environment = NewEnvironment("mapping notification");
            using (var admin = Open(environment.Id))
            {
                // Adding the rule opens no dialog, so no Dialogs scope is needed; the grid then
                // holds exactly one row.
                Call(admin, "AddOnInsertNotification_Click");
                var rule = Field<RadGridView>(admin, "OnInsertNotificationsGridView").Rows.Single().DataBoundItem;
                // Trace: the Notification dialog opens the From editor. "Person.FirstNamee" fails,
                // so a box appears and is answered OK, and the editor then takes the quoted
                // address. Back in the dialog, the Subject editor is opened and filled. The last
                // answer presses the dialog's Apply. Each nested editor runs its own modal loop
                // inside the dialog's.
                using (new Dialogs(f => f is Admin.Notification.Notification n && Later(f, () => DoubleClick(n, "NotificationMappingsGridView", n.FromMapping, "Expression")),
                    f => Expression(f, "Person.FirstNamee"),
                    f => Reply(f, DialogResult.OK),
                    f => Expression(f, "\"hr@acme.example\""),
                    f => f is Admin.Notification.Notification n && Later(f, () => DoubleClick(n, "NotificationMappingsGridView", n.SubjectMapping, "Expression")),
                    f => Expression(f, "\"New hire \" + Person.LastName"),
                    f => f is Admin.Notification.Notification && Later(f, () => Click(f, "Apply"))))
                {
                    DoubleClick(admin, "OnInsertNotificationsGridView", rule, "PrettyType");
                }
                Save(admin);
                admin.Close();
            }

            var stored = StoreReader.GetEnvironment(environment.Id);
            // Notification parts are stored per rule type and index, here index 0 for the first
            // rule. The expressions keep their quotes because they are string literals.
            Assert.Equal("\"hr@acme.example\"", stored.GetNotificationMapping("OnInsertNotificationFrom", 0).Expression);
            Assert.Equal("\"New hire \" + Person.LastName", stored.GetNotificationMapping("OnInsertNotificationSubject", 0).Expression);
        }

        [Fact]
        public void MessageQueueIsListedInPagesAndMessagesAreDeletedOneOrAll()
        {
            _ = DataFolderFixture.Root;
            var environment = NewEnvironment("mapping queue");
            var store = new NotificationStore();
            // 105 messages, one more page than the 100 listed at a time. Only message 2 gets state
            // 2, the rest 0.
            for (int i = 1; i <= 105; i++)
            {
                store.InsertMessage(new Message { EnvironmentId = environment.Id, Type = "OnInsert", EmployeeFullName = "Employee " + i, To = "hr@acme.example", Subject = "Message " + i, Body = "Body " + i, State = i == 2 ? 2 : 0, CreatedOn = DateTime.Now });
            }
            using (var admin = Open(environment.Id))
            {
                var messages = Field<BindingSource>(admin, "NotificationMessagesBindingSource");
                Assert.Equal(100, messages.Count);
                Call(admin, "NotificationMessagesNextPage_Click");
                // The second page holds the five oldest, newest first, so the first page listed
                // Message 105 down to Message 6.
                Assert.Equal(new[] { "Message 5", "Message 4", "Message 3", "Message 2", "Message 1" }, messages.Cast<Message>().Select(x => x.Subject));
                // Only the state-2 row gets a value in the StateImage cell.
                Assert.NotNull(Field<RadGridView>(admin, "NotificationMessagesGridView").Rows.Single(r => ((Message)r.DataBoundItem).State == 2).Cells["StateImage"].Value);

                var third = messages.Cast<Message>().Single(x => x.Subject == "Message 3");
                using (new Dialogs(f => f is MessageDetails && Later(f, () => Click(f, "Delete"))))
                {
                    DoubleClick(admin, "NotificationMessagesGridView", third, "Subject");
                }
                Assert.Equal(new[] { "Message 5", "Message 4", "Message 2", "Message 1" }, messages.Cast<Message>().Select(x => x.Subject));
                // The delete reaches the store too: 105 − 1 = 104 messages remain for this
                // environment.
                Assert.Equal(104, new NotificationStore().GetMessages().Count(x => x.EnvironmentId == environment.Id));

                // Yes confirms the delete-all; OK acknowledges the message that follows it.
                using (new Dialogs(f => Reply(f, DialogResult.Yes), f => Reply(f, DialogResult.OK)))
                {
                    Call(admin, "DeleteAllNotifications_Click");
                }
                Assert.DoesNotContain(new NotificationStore().GetMessages(), x => x.EnvironmentId == environment.Id);
                Call(admin, "RefreshNotifications_Click");
                // After the refresh, the binding source reflects the now-empty store.
                Assert.Empty(messages);
                admin.Close();
            }
        }

        /// <summary>
        /// The field picker of the expression editors for a Pro source: the searchable list holds the
        /// source, user and platform-config fields (and the process fields for process expressions), and a
        /// secondary job picked by code from the stand-in's jobs becomes an expression that validates
        /// against the sample employee, as does a platform-config field.
        /// </summary>
        [Fact]
        public void FieldPickerListsProFieldsAndBuildsExpressionsThatValidate()
        {
            _ = DataFolderFixture.Root;
            // Starts the local Python HTTPS source server on the seed file and takes its port for
            // the source host.
            int port = StandIns.StartPython("talmenex/server.py", $"\"{Path.Combine(StandIns.Repo, "stubs", "talmenex", "pro-seed.json")}\"");
            Globals.Environment = NewEnvironment("mapping field picker", x =>
            {
                x.SourceInfo.Host = "https://127.0.0.1:" + port;
                x.SourceInfo.UserName = "svc-renrelin";
                x.SourceInfo.Password = "Secret-123";
                x.SourceInfo.ClientAccessKey = "CUST-1001";
                x.SourceInfo.UserAccessKey = "USER-2002";
                x.SourceInfo.IncludeSecondaryJobs = true;
                x.SourceInfo.IncludePlatformConfigFields = true;
            });
            Globals.Employee = new Employee("pro", "onprem", true);
            // Result blocks on the task; true means the sample employee's platform-config
            // properties were filled from the server.
            Assert.True(PlatformConfigSchemaService.SetEmployeePlatformConfigProperties(Globals.Environment, Globals.Employee).Result);
            Globals.PlatformConfigFields = PlatformConfigSchemaService.GetAllPlatformConfigFields(Globals.Environment).Result;

            // Passing "Process" as the fourth argument adds the Process fields, for example
            // Process.APIRecordCount.
            Assert.Contains(new SelectField("pro", "onprem", false, "Process").Fields, x => x.FullPath == "Process.APIRecordCount");
            using (var select = new SelectField("pro", "onprem", true))
            {
                Assert.Contains(select.Fields, x => x.FullPath == "Employee.EnvironmentName");
                Assert.Contains(select.Fields, x => x.FullPath == "User.l");
                Assert.Contains(select.Fields, x => x.FullPath == "PlatformConfigPerson.Badge");
                // Showing the form and pumping messages lets it load and the picker fill its
                // drop-downs.
                select.Show();
                Application.DoEvents();
                var picker = Field<Admin.EmployeeGraph.FieldSelector>(select, "fieldSelector1");
                var entity = Field<RadDropDownList>(picker, "Entity");
                var code = Field<RadDropDownList>(picker, "Code");
                Assert.Equal("Person", entity.SelectedItem.Text);

                entity.SelectedItem = entity.Items.First(x => x.Text == "Secondary Jobs");
                // The code list fills from the server after the entity changes. This polls up to
                // 200 × 50 ms = 10 s, pumping messages so the load's UI-thread work can run.
                for (int i = 0; i < 200 && code.Items.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Field<RadDropDownList>(picker, "Field").SelectedValue = "SecondaryJobs.GetByCode";
                code.SelectedValue = "CEO";
                // The GetByCode field with code "CEO" yields a null-conditional call on that
                // secondary job's LongTitle.
                Assert.Equal("SecondaryJobs.GetByCode(\"CEO\")?.LongTitle", select.Field);
                // IsValidStringExpression returns an empty string when the expression evaluates
                // against the sample employee.
                Assert.Equal("", RenreLin.Helpers.ExpressionHelper.IsValidStringExpression(select.Field, Globals.Employee));

                entity.SelectedItem = entity.Items.First(x => x.Text == "Platform Config");
                Field<RadDropDownList>(picker, "Field").SelectedValue = "PlatformConfigPerson.Badge";
                // The picker's value "PlatformConfigPerson.Badge" becomes the expression path
                // "PlatformConfig.Person.Badge".
                Assert.Equal("PlatformConfig.Person.Badge", select.Field);
                Assert.Equal("", RenreLin.Helpers.ExpressionHelper.IsValidStringExpression(select.Field, Globals.Employee));
                select.Close();
            }
        }
    }
}
