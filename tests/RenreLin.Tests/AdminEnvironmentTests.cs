using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenreLin.Admin;
using RenreLin.Admin.AD;
using RenreLin.Admin.Pro;
using RenreLin.Models;
using RenreLin.Store;
using Telerik.WinControls.UI;
using Xunit;
using static RenreLin.Tests.AdminForms;

namespace RenreLin.Tests
{
    /// <summary>
    /// The Admin's environment jobs through the main window's own handlers: create, save and reload,
    /// delete, and the connection checks against the stand-ins. The dialogs the handlers open are
    /// answered as a user would answer them, while the handler waits in its modal loop.
    /// </summary>
    [Collection("data folder")]
    public class AdminEnvironmentTests
    {
        /// <summary>
        /// Handlers are private, so they are found by name and invoked with a null sender and empty
        /// event args, as a click would pass them. An exception thrown by the handler comes back
        /// wrapped in a TargetInvocationException.
        /// </summary>
        static void Call(Admin.Admin admin, string handler)
        {
            typeof(Admin.Admin).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(admin, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Answers the dialogs the handlers open (not the main window, not one already closing) in
        /// turn, each answer until it returns true; a dialog left unanswered for 30 seconds is closed, so
        /// that a failing test ends, and fails the test.
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Answers are used strictly in order: one that returns false stays at the head and is
            /// tried again on the next tick, against whatever dialog is then on top.
            /// </summary>
            readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread through the message loop, which is why
            /// it keeps firing while a handler sits in ShowDialog.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 100 };
            readonly List<string> unanswered = new List<string>();
            /// <summary>
            /// The dialog last seen on top and when it first appeared; the 30 second limit counts
            /// from that moment, not from when its answer was queued.
            /// </summary>
            Form shown;
            DateTime since;

            public Dialogs()
            {
                timer.Tick += (s, e) =>
                {
                    // The last open form that is visible, is not the main window and has no
                    // DialogResult yet; a dialog already given a result is skipped so it is not
                    // answered twice while it closes.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !(f is Admin.Admin) && f.DialogResult == DialogResult.None);
                    if (form != shown)
                    {
                        shown = form;
                        since = DateTime.Now;
                    }
                    // An answer that returns true is taken as given and removed; the dialog it
                    // opened next is picked up on a later tick.
                    if (form != null && answers.Count > 0 && answers.Peek()(form))
                    {
                        answers.Dequeue();
                    }
                    else if (form != null && DateTime.Now - since > TimeSpan.FromSeconds(30))
                    {
                        unanswered.Add(form.Text);
                        // Setting DialogResult ends the modal loop, so the handler returns and the
                        // test goes on to fail in Dispose rather than hang.
                        form.DialogResult = DialogResult.Abort;
                    }
                };
                timer.Start();
            }

            public void Answer(params Func<Form, bool>[] next)
            {
                foreach (var answer in next)
                {
                    answers.Enqueue(answer);
                }
            }

            /// <summary>
            /// The timer is stopped before the check, and because this object is the outer using,
            /// the window has already been disposed by then.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
                Assert.Empty(unanswered);
            }
        }

        /// <summary>
        /// Only the form's direct child controls are searched, matching on caption or control name;
        /// First throws if no such button exists.
        /// </summary>
        static bool Click(Form form, string button)
        {
            return Later(form, () => form.Controls.OfType<Button>().First(b => b.Text == button || b.Name == button).PerformClick());
        }

        static bool Reply(Form form, DialogResult result)
        {
            // Any other form returns false, so the answer waits until the message box itself is on
            // top.
            return form.GetType().Name == "MessageBoxForm" && Later(form, () => form.DialogResult = result);
        }

        [Fact]
        public void NewEnvironmentIsStoredAndSelectedAndAnEmptyOrUsedNameIsRefused()
        {
            // The value is discarded; only reading the property matters, and it is read before any
            // store call.
            _ = DataFolderFixture.Root;
            var first = StoreWriter.InsertEnvironment(new Models.Environment { Description = "environment first", SourceType = "pro", TargetType = "onprem" });
            using (var dialogs = new Dialogs())
            using (var admin = Open(first.Id))
            {
                // First handler call: the source and target lists move to index 1, then the
                // new-environment dialog is confirmed with its description empty and the message
                // box that follows is dismissed. Only the second attempt, with a description, goes
                // through.
                dialogs.Answer(f => f is SelectSourceTarget && Later(f, () =>
                    {
                        Field<RadDropDownList>(f, "Source").SelectedIndex = 1;
                        Field<RadDropDownList>(f, "Target").SelectedIndex = 1;
                        Click(f, "OK");
                    }),
                    f => f is NewEnvironment && Click(f, "OK"),
                    f => Reply(f, DialogResult.OK),
                    f => f is NewEnvironment && Later(f, () => { Field<RadTextBox>(f, "Description").Text = "environment created"; Click(f, "OK"); }),
                    f => Reply(f, DialogResult.OK));
                Call(admin, "NewEnvironment_Click");

                // Second call keeps the default source and target and repeats the same
                // description, so the message box here answers a refusal; Assert.Single below
                // proves no second row was written.
                dialogs.Answer(f => f is SelectSourceTarget && Click(f, "OK"),
                    f => f is NewEnvironment && Later(f, () => { Field<RadTextBox>(f, "Description").Text = "environment created"; Click(f, "OK"); }),
                    f => Reply(f, DialogResult.OK));
                Call(admin, "NewEnvironment_Click");

                var created = StoreReader.GetEnvironments().Where(x => x.Description == "environment created").ToList();
                Assert.Single(created);
                // These two values are what index 1 of the source and target lists produced in the
                // first call.
                Assert.Equal("ready", created[0].SourceType);
                Assert.Equal("entra", created[0].TargetType);
                Assert.DoesNotContain(StoreReader.GetEnvironments(), x => x.Description.Trim() == "");
                // The created environment must be both the global current environment and the one
                // selected in the window's list.
                Assert.Equal(created[0].Id, Globals.Environment.Id);
                Assert.Equal(created[0].Id, Field<RadDropDownList>(admin, "EnvironmentList").SelectedValue);
                admin.Close();
            }
        }

        [Fact]
        public void EditedPagesAreSavedAndShownAgainOnReload()
        {
            _ = DataFolderFixture.Root;
            var edited = StoreWriter.InsertEnvironment(new Models.Environment { Description = "environment edit", SourceType = "pro", TargetType = "onprem" });
            // The environment is stored as enabled before the window opens.
            edited.Enabled = true;
            StoreWriter.UpdateEnvironment(edited);
            using (var dialogs = new Dialogs())
            using (var admin = Open(edited.Id))
            {
                Field<RadTextBox>(admin, "Description").Text = "environment edited";
                Field<RadDropDownList>(admin, "LoggingMode").SelectedIndex = 0;
                Field<RadSpinEditor>(admin, "LookbackDays").Value = 21;
                Field<RadTextBox>(admin, "APIInfoHost").Text = "https://127.0.0.1:1";
                Field<RadToggleSwitch>(admin, "APIInfoIncludeSecondaryJobs").Value = true;
                // The paging list holds display text, which the save turns into the number 1000
                // below.
                Field<RadDropDownList>(admin, "UsePaging").SelectedValue = "1,000";
                Field<RadTextBox>(admin, "ADInfoDomain").Text = "LDAP://127.0.0.1:1/DC=example,DC=com";
                Field<RadToggleSwitch>(admin, "ADInfoUseGC").Value = true;
                Field<RadToggleSwitch>(admin, "ADInfoSetGC").Value = true;
                Field<RadTextBox>(admin, "ADInfoGCDomain").Text = "LDAP://127.0.0.1:2/DC=example,DC=com";
                // The schedule is chosen by value in minutes and is checked below in the task
                // scheduler's repetition interval, not in the store.
                Field<RadDropDownList>(admin, "Schedule").SelectedValue = 60;

                // Save shows one message box, answered with OK.
                dialogs.Answer(f => Reply(f, DialogResult.OK));
                Call(admin, "Save_Click");
                admin.Close();
            }

            var stored = StoreReader.GetEnvironment(edited.Id);
            Assert.Equal("environment edited", stored.Description);
            Assert.Equal("Information", stored.LoggingMode);
            Assert.Equal(21, stored.SourceInfo.SourceFilter.LookbackDays);
            Assert.Equal("https://127.0.0.1:1", stored.SourceInfo.Host);
            Assert.True(stored.SourceInfo.IncludeSecondaryJobs);
            Assert.Equal(1000, stored.SourceInfo.UsePaging);
            Assert.True(stored.TargetInfo.SetGC);
            Assert.Equal("LDAP://127.0.0.1:2/DC=example,DC=com", stored.TargetInfo.GCDomain);
            Assert.Equal(TimeSpan.FromMinutes(60), new TaskSchedulerService().GetTask(edited.Id).Definition.Triggers[0].Repetition.Interval);

            // A second window reloads the environment from the store, so each control below shows
            // what was saved, not what was typed.
            using (var dialogs = new Dialogs())
            using (var admin = Open(edited.Id))
            {
                Assert.Equal("environment edited", Field<RadTextBox>(admin, "Description").Text);
                Assert.Equal("Information", Field<RadDropDownList>(admin, "LoggingMode").SelectedValue);
                Assert.Equal(21m, Field<RadSpinEditor>(admin, "LookbackDays").Value);
                Assert.Equal("1,000", Field<RadDropDownList>(admin, "UsePaging").SelectedItem.Text);
                Assert.True(Field<RadToggleSwitch>(admin, "ADInfoSetGC").Value);
                // A control reports Visible as false while its page is hidden, so the AD page is
                // selected before the GC domain box is checked.
                Field<RadPageView>(admin, "EnvironmentPageView").SelectedPage = Field<RadPageViewPage>(admin, "ADConnectionPage");
                Assert.True(Field<RadTextBox>(admin, "ADInfoGCDomain").Visible);
                Assert.Equal(60, Field<RadDropDownList>(admin, "Schedule").SelectedValue);
                // Loading must not leave the environment marked as changed.
                Assert.False(Globals.Environment.HasChanges);
                admin.Close();
            }
        }

        [Fact]
        public void SwitchingWithUnsavedChangesSavesThemOnYesAndLoadsTheChosenEnvironment()
        {
            _ = DataFolderFixture.Root;
            var renamed = StoreWriter.InsertEnvironment(new Models.Environment { Description = "environment switch a", SourceType = "pro", TargetType = "onprem" });
            var chosen = StoreWriter.InsertEnvironment(new Models.Environment { Description = "environment switch b", SourceType = "pro", TargetType = "onprem" });
            using (var dialogs = new Dialogs())
            using (var admin = Open(renamed.Id))
            {
                var list = Field<RadDropDownList>(admin, "EnvironmentList");
                Field<RadTextBox>(admin, "Description").Text = "environment switch a2";
                // Changing the list's selection with an unsaved description raises a question; Yes
                // must save the edit before the chosen environment loads.
                dialogs.Answer(f => Reply(f, DialogResult.Yes));
                list.SelectedValue = chosen.Id;
                Assert.Equal("environment switch a2", StoreReader.GetEnvironment(renamed.Id).Description);
                Assert.Equal(chosen.Id, Globals.Environment.Id);
                Assert.Equal(chosen.Id, list.SelectedValue);

                // Nothing is edited before this switch and no answer is queued, so any prompt here
                // would sit unanswered and fail the test in Dispose.
                list.SelectedValue = renamed.Id;
                Assert.Equal(renamed.Id, Globals.Environment.Id);
                admin.Close();
            }
        }

        [Fact]
        public void DeleteRemovesTheConfirmedEnvironmentAfterABackup()
        {
            _ = DataFolderFixture.Root;
            var doomed = StoreWriter.InsertEnvironment(new Models.Environment { Description = "environment delete", SourceType = "onboarding", TargetType = "onprem" });
            using (var dialogs = new Dialogs())
            using (var admin = Open(doomed.Id))
            {
                dialogs.Answer(f => f is ConfirmDeleteEnvironment && Later(f, () =>
                {
                    // The typed name differs from the stored description in case and surrounding
                    // spaces, yet the delete is expected to go through.
                    Field<RadTextBox>(f, "ConfirmEnvironmentName").Text = " Environment Delete ";
                    ((Button)f.Controls.Find("Delete", true)[0]).PerformClick();
                }));
                Call(admin, "DeleteEnvironment_Click");

                Assert.Null(StoreReader.GetEnvironments().Find(x => x.Id == doomed.Id));
                // The delete must have written at least one file into the backup folder beneath
                // the data root.
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(DataFolderFixture.Root, "backup")));
                Assert.NotEqual(doomed.Id, Globals.Environment.Id);
                admin.Close();
            }
        }

        [Fact]
        public void AdvancedProCheckPingsTheStandInAndListsItsRequests()
        {
            _ = DataFolderFixture.Root;
            int port = StandIns.StartPython("talmenex/server.py", $"\"{Path.Combine(StandIns.Repo, "stubs", "talmenex", "pro-seed.json")}\"");
            var environment = StoreWriter.InsertEnvironment(new Models.Environment { Description = "environment pro check", SourceType = "pro", TargetType = "onprem" });
            using (var dialogs = new Dialogs())
            using (var admin = Open(environment.Id))
            {
                Field<RadTextBox>(admin, "APIInfoHost").Text = "https://127.0.0.1:" + port;
                Field<RadTextBox>(admin, "APIInfoUserName").Text = "svc-renrelin";
                Field<RadTextBox>(admin, "APIInfoPassword").Text = "Secret-123";
                Field<RadTextBox>(admin, "APIInfoClientAccessKey").Text = "CUST-1001";
                Field<RadTextBox>(admin, "APIInfoUserAccessKey").Text = "USER-2002";

                CheckTALMENEXProAPIConnection check = null;
                // The answer waits until PingResults is filled, that is until the check has run,
                // then keeps the dialog for the assertions and closes it.
                dialogs.Answer(f => f is CheckTALMENEXProAPIConnection c && c.PingResults != null && Later(f, () => { check = c; f.Close(); }));
                Call(admin, "APIInfoCheckProConnectionAdvanced_Click");

                Assert.All(check.PingResults, x => Assert.Equal(PingResultTypes.Success, x.Result));
                Assert.Contains(check.PingResults, x => x.Name == "Org Level 4");
                // The requests window is shown with the first ping result, and its grid must hold
                // one row for each recorded API state.
                using (var requests = new ShowAPIRequests { PingResult = check.PingResults[0] })
                {
                    requests.Show();
                    Assert.Equal(check.PingResults[0].APIStates.Count, Field<RadGridView>(requests, "APIRequestsGridView").Rows.Count);
                    Assert.NotEmpty(Field<RadGridView>(requests, "APIRequestsGridView").Rows);
                }
                admin.Close();
            }
        }

        [Fact]
        public void DirectoryCheckConnectsToTheStandIn()
        {
            _ = DataFolderFixture.Root;
            int port = StandIns.StartDirectory();
            var environment = StoreWriter.InsertEnvironment(new Models.Environment { Description = "environment ad check", SourceType = "pro", TargetType = "onprem" });
            using (var dialogs = new Dialogs())
            using (var admin = Open(environment.Id))
            {
                Field<RadTextBox>(admin, "ADInfoDomain").Text = $"LDAP://127.0.0.1:{port}/DC=example,DC=com";
                Field<RadTextBox>(admin, "ADInfoUserName").Text = "CN=Administrator,CN=Users,DC=example,DC=com";
                Field<RadTextBox>(admin, "ADInfoPassword").Text = "AdminPass1";

                CheckADConnection check = null;
                dialogs.Answer(f => f is CheckADConnection c && c.PingResults != null && Later(f, () => { check = c; f.Close(); }));
                Call(admin, "ADInfoCheckConnection_Click");

                Assert.Equal(PingResultTypes.Success, check.CheckADConnectionPingResult.Result);
                admin.Close();
            }
        }

        [Fact]
        public void EntraCheckWithoutStoredValuesShowsAFailedRow()
        {
            _ = DataFolderFixture.Root;
            // This environment is created with no Entra connection values, so the check below has
            // nothing to connect with.
            var environment = StoreWriter.InsertEnvironment(new Models.Environment { Description = "entra check", SourceType = "pro", TargetType = "entra" });
            using (var dialogs = new Dialogs())
            using (var admin = Open(environment.Id))
            {
                Admin.Entra.CheckEntraConnection check = null;
                dialogs.Answer(f => f is Admin.Entra.CheckEntraConnection c && c.PingResults != null && Later(f, () => { check = c; f.Close(); }));
                Call(admin, "CheckEntraConnection_Click");

                // Exactly one result row is expected, marked failed and carrying a non-empty
                // message.
                var row = Assert.Single(check.PingResults);
                Assert.Equal(PingResultTypes.Failed, row.Result);
                Assert.NotEmpty(row.Message);
                admin.Close();
            }
        }
    }
}
