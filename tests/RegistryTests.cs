/*
 * Tests the patcher's registry settings against the real current-user hive in its 32-bit view.
 * Each test gets fresh GUID component names and its own log4net repository with an in-memory
 * appender, so its logged events can be inspected apart from other tests. Dispose removes both
 * component keys afterwards. The tests cover self-registration by SettingsClass, listing of
 * component subkeys, value round trips, the refusal to create missing components, and error
 * logging.
 */
namespace Garlarel.SubLinker.Patcher.Tests
{
    using System;
    using System.Linq;
    using Garlarel.SubLinker.Patcher.Models;
    using Garlarel.SubLinker.Patcher.Tools;
    using log4net;
    using log4net.Appender;
    using log4net.Config;
    using log4net.Core;
    using Microsoft.Win32;
    using Xunit;

    public class RegistryTests : IDisposable
    {
        private const string SubLinkerKey = "Software\\Fendaren\\SubLinker";
        private readonly RegistryKey root = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
        private readonly string component = Guid.NewGuid().ToString();
        private readonly string otherComponent = Guid.NewGuid().ToString();
        private readonly MemoryAppender appender = new MemoryAppender();
        private readonly ILog logger;

        public RegistryTests()
        {
            // A repository named by a new GUID keeps this instance's appender apart, since log4net
            // rejects reuse of a repository name.
            var repository = LogManager.CreateRepository(Guid.NewGuid().ToString());
            BasicConfigurator.Configure(repository, this.appender);
            this.logger = LogManager.GetLogger(repository.Name, "RegistryTests");
        }

        public void Dispose()
        {
            // Passing false suppresses the error when a key was never created, as in tests that
            // only read.
            this.root.DeleteSubKeyTree($"{SubLinkerKey}\\{this.component}", false);
            this.root.DeleteSubKeyTree($"{SubLinkerKey}\\{this.otherComponent}", false);
        }

        [Fact]
        public void Constructor_RegistersThePatcher()
        {
            // Removing the key first shows the constructor recreates it rather than finding stale
            // values.
            this.root.DeleteSubKeyTree($"{SubLinkerKey}\\Patcher", false);

            new SettingsClass();

            var key = this.root.OpenSubKey($"{SubLinkerKey}\\Patcher");
            var assembly = typeof(SettingsClass).Assembly;
            Assert.Equal(assembly.GetName().Version.ToString(), key.GetValue("version"));
            Assert.Equal(assembly.Location, key.GetValue("path"));
            Assert.Equal("Patcher", key.GetValue("name"));
        }

        [Fact]
        public void Guids_ListsTheComponentsAndThePatcher()
        {
            this.root.CreateSubKey($"{SubLinkerKey}\\{this.component}");
            this.root.CreateSubKey($"{SubLinkerKey}\\{this.otherComponent}");

            var guids = new SettingsClass().Guids;

            foreach (var name in new[] { this.component, this.otherComponent, "Patcher" })
            {
                // Compared ignoring case, since registry key names are case-insensitive.
                Assert.Contains(guids, g => string.Equals(g, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        [Fact]
        public void SetValue_ThenReadValue_GivesTheValueBack()
        {
            this.root.CreateSubKey($"{SubLinkerKey}\\{this.component}");

            RegistryTool.SetValue(this.component, "enabled", "true", this.logger);

            Assert.Equal("true", RegistryTool.ReadValue(this.component, "enabled", this.logger));
        }

        [Fact]
        public void MissingComponent_ReadsNullAndIsNotCreated()
        {
            // No key is created first, so SetValue must neither create the component key nor store
            // the value.
            RegistryTool.SetValue(this.component, "enabled", "true", this.logger);

            Assert.Null(RegistryTool.ReadValue(this.component, "enabled", this.logger));
            Assert.Null(this.root.OpenSubKey($"{SubLinkerKey}\\{this.component}"));
        }

        [Fact]
        public void FailingWrite_IsLoggedAsErrorWithItsException()
        {
            this.root.CreateSubKey($"{SubLinkerKey}\\{this.component}");

            // A null value makes the registry write throw ArgumentNullException; SetValue is
            // expected to catch it and log exactly one error event.
            RegistryTool.SetValue(this.component, "enabled", null, this.logger);

            var logged = this.appender.GetEvents().Single();
            Assert.Equal(Level.Error, logged.Level);
            Assert.IsType<ArgumentNullException>(logged.ExceptionObject);
        }
    }
}
