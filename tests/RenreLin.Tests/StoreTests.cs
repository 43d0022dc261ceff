/*
 * Round-trip tests for the environment store. Each test inserts an environment through
 * StoreWriter, changes it, and reads it back through StoreReader to check that the description,
 * connection settings, mapping expressions and page size persist. Enabling an environment must
 * create a scheduled task that runs cli.exe with the environment id as its only argument, and
 * disabling it must remove that task. A second insert with an existing description must throw.
 */
using System.Linq;
using RenreLin.Models;
using RenreLin.Store;
using Xunit;

namespace RenreLin.Tests
{
    /// <summary>
    /// The shared collection name stops these tests from running in parallel with other classes in
    /// the same collection, since they all write to one data folder.
    /// </summary>
    [Collection("data folder")]
    public class StoreTests
    {
        public StoreTests()
        {
            // Root is read only so the fixture is touched before any store call; the value is
            // discarded.
            _ = DataFolderFixture.Root;
        }

        /// <summary>
        /// Only the description and target type vary; the source type is always "pro". Callers use
        /// the returned Id and reload through StoreReader when they need the stored form with its
        /// mappings.
        /// </summary>
        static Environment NewEnvironment(string description, string targetType = "onprem")
        {
            return StoreWriter.InsertEnvironment(new Environment { Description = description, SourceType = "pro", TargetType = targetType });
        }

        [Fact]
        public void SavedEnvironmentReadsBackWithItsMappings()
        {
            var saved = NewEnvironment("store round trip");
            var environment = StoreReader.GetEnvironment(saved.Id);
            environment.Description = "store round trip, renamed";
            environment.SourceInfo.Host = "https://127.0.0.1:8443";
            environment.TargetInfo.Domain = "LDAP://127.0.0.1:3890/DC=example,DC=com";
            // The givenName mapping is looked up on the reloaded environment, so the test relies
            // on a freshly inserted "pro" to "onprem" environment already carrying that mapping.
            environment.GetMappingByLDAPAttribute("givenName").Expression = "Person.FirstName.ToUpper()";
            StoreWriter.UpdateEnvironment(environment);

            var read = StoreReader.GetEnvironment(saved.Id);
            Assert.Equal("store round trip, renamed", read.Description);
            Assert.Equal("https://127.0.0.1:8443", read.SourceInfo.Host);
            Assert.Equal("LDAP://127.0.0.1:3890/DC=example,DC=com", read.TargetInfo.Domain);
            Assert.Equal("Person.FirstName.ToUpper()", read.GetMappingByLDAPAttribute("givenName").Expression);
            // The count check catches an update that adds or drops mapping rows instead of
            // rewriting the existing ones.
            Assert.Equal(environment.Mappings.Count, read.Mappings.Count);
        }
    
        [Fact]
        public void StoredPageSizeIsReadBack()
        {
            var saved = NewEnvironment("paging");
            // UpdateEnvironmentUsePaging must return true, and the size must then appear as
            // SourceInfo.UsePaging after a reload.
            Assert.True(StoreWriter.UpdateEnvironmentUsePaging(saved.Id, 500));
            Assert.Equal(500, StoreReader.GetEnvironment(saved.Id).SourceInfo.UsePaging);
        }

        [Fact]
        public void EnabledEnvironmentGetsItsScheduleAndLosesItWhenDisabled()
        {
            var environment = StoreReader.GetEnvironment(NewEnvironment("scheduled").Id);
            environment.Enabled = true;
            StoreWriter.UpdateEnvironment(environment);
            // The task is found by environment id. Its first action must run a path ending in
            // cli.exe, with the id alone as the arguments.
            var task = new TaskSchedulerService().GetTask(environment.Id);
            Assert.NotNull(task);
            Assert.EndsWith("cli.exe", task.Definition.Actions.First().Path);
            Assert.Equal(environment.Id.ToString(), task.Definition.Actions.First().Arguments);

            environment.Enabled = false;
            StoreWriter.UpdateEnvironment(environment);
            // Disabling and saving again must leave no task for that id, so GetTask returns null.
            Assert.Null(new TaskSchedulerService().GetTask(environment.Id));
        }

        [Fact]
        public void DuplicateDescriptionIsRefused()
        {
            NewEnvironment("twice");
            // ThrowsAny accepts any exception type, so only the message text is pinned.
            var refused = Assert.ThrowsAny<System.Exception>(() => NewEnvironment("twice"));
            Assert.Contains("must be unique", refused.Message);
        }
    }
}
