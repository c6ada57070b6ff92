/*
 * Tests of the event bus, the audit log store and the visibility setting, run against the shared
 * database and settings.
 */
using System;
using System.Linq;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;
using ProveConnect.Helper;
using ProveConnect.Model;
using ProveConnect.Properties;
using Xunit;

namespace ProveConnect.Tests
{
    public class CoreTests
    {
        private class AuditLogSubscriber : ISubscribe<AuditLogChangedMessage>
        {
            public AuditLogModel Received;

            public void Handle(AuditLogChangedMessage message) => Received = message.NewAuditLog;
        }

        private static AuditLogModel CreateEntry(string filename)
        {
            return AuditLogHelper.CreateAuditLogEntry(filename, "SN1", "Received", true, string.Empty, "ConcMeasResult");
        }

        [Fact]
        public void Audit_entry_is_stored_and_reaches_a_subscriber_through_the_bus()
        {
            var subscriber = new AuditLogSubscriber();
            // EventBus has no way to unregister, so this subscriber stays on the bus for the rest
            // of the run.
            EventBus.Instance.Register(subscriber);
            var name = Guid.NewGuid().ToString("N");

            var entry = CreateEntry(name);

            // The bus delivers on the publishing thread, so the check can follow the call
            // directly; Same requires the very object that was returned.
            Assert.Same(entry, subscriber.Received);
            Assert.Equal(entry.Id, Assert.Single(TestStore.AuditLogs(name)).Id);
        }

        [Fact]
        public void Delete_removes_that_entry_and_no_other()
        {
            var name = Guid.NewGuid().ToString("N");
            var kept = CreateEntry(name);
            var deleted = CreateEntry(name);

            // Both entries share a filename, so only deleting by entry, not by name, leaves kept
            // behind.
            DatabaseService.Delete(deleted);

            Assert.Equal(kept.Id, Assert.Single(TestStore.AuditLogs(name)).Id);
        }

        [Fact]
        public void Application_visibility_survives_save_and_reload()
        {
            foreach (var visible in new[] { false, true })
            {
                ApplicationSettings.ApplicationIsVisible = visible;
                // Reload rereads the stored values, so each setter must already have saved;
                // setting the two values in turn ensures at least one differs from what was stored
                // before.
                Settings.Default.Reload();
                Assert.Equal(visible, ApplicationSettings.ApplicationIsVisible);
            }
        }
    }
}
