/*
 * Runs NotificationService passes against messages queued in notifications.db. In one test the
 * SMTP settings in config.db point at a local Python sink that writes every mail it receives into
 * a folder. In the other they point at a port with no server. UseServer writes the settings first,
 * Queue stores the messages, and RunService performs one full pass. The tests then read back the
 * mail files and the stored message states and counts.
 */
using System;
using System.IO;
using System.Linq;
using RenreLin.Models.Notification;
using RenreLin.Store;
using Xunit;

namespace RenreLin.Tests
{
    [Collection("data folder")]
    public class NotificationTests
    {
        static void UseServer(int port)
        {
            _ = DataFolderFixture.Root;
            StoreWriter.UpsertSetting("SMTPHost", "127.0.0.1", "string");
            StoreWriter.UpsertSetting("SMTPPort", port.ToString(), "int");
            StoreWriter.UpsertSetting("SMTPSecureSocketOption", "None", "string");
            StoreWriter.UpsertSetting("SMTPAuthType", "Basic", "string");
            StoreWriter.UpsertSetting("SMTPSenderAddress", "renrelin@example.test", "string");
            StoreWriter.UpsertSetting("SMTPRetryAttempts", "2", "int");
            StoreWriter.UpsertSetting("SMTPIntervalDelaySeconds", "0", "int");
        }

        /// <summary>
        /// The message is inserted and then read back, which gives the test its stored Id. Last
        /// picks the newest row for the address in case an earlier test queued mail to the same
        /// address.
        /// </summary>
        static Message Queue(string to, string cc, string subject, string body, string bodyType)
        {
            var message = new Message { EnvironmentId = 1, Type = "insert", EmployeeId = to, From = "hr@example.test", To = to, CC = cc, Subject = subject, Body = body, BodyType = bodyType, State = MessageState.Queued, CreatedOn = DateTime.Now };
            new NotificationStore().InsertMessage(message);
            return new NotificationStore().GetMessages().Last(x => x.To == to);
        }

        /// <summary>
        /// A new service is built for each pass. The retry test calls this several times to make
        /// repeated passes.
        /// </summary>
        static void RunService()
        {
            var service = new Service.NotificationService();
            service.Initialize();
            service.ProcessOnCompleteNotifications();
            service.SendStoreNotifications();
        }

        [Fact]
        public void QueuedMessagesAreSentAndMarked()
        {
            string folder = Path.Combine(Path.GetTempPath(), "renrelin-mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The sink speaks plain SMTP, so no certificate is passed, and --dir tells it where to
            // write the mails it receives.
            UseServer(StandIns.StartPython("smtp/sink.py", $"--dir \"{folder}\"", https: false));
            var html = Queue("ann.lee@example.test", "it@example.test", "Welcome Ann", "<p>Hello Ann</p>", "html");
            var text = Queue("bob.ray@example.test", null, "Welcome Bob", "Hello Bob", "text");

            RunService();

            // Each file holds one received mail as raw text, so the headers and body can be
            // matched as substrings.
            var received = Directory.GetFiles(folder).Select(File.ReadAllText).ToList();
            var annMail = received.Single(x => x.Contains("Subject: Welcome Ann"));
            Assert.Contains("From: hr@example.test", annMail);
            Assert.Contains("To: ann.lee@example.test", annMail);
            Assert.Contains("Cc: it@example.test", annMail);
            Assert.Contains("Hello Ann", annMail);
            // The plain-text message is only checked by its subject.
            Assert.Contains(received, x => x.Contains("Subject: Welcome Bob"));
            var stored = new NotificationStore().GetMessages();
            Assert.Equal(MessageState.Sent, stored.Single(x => x.Id == html.Id).State);
            Assert.Equal(MessageState.Sent, stored.Single(x => x.Id == text.Id).State);
        }

        [Fact]
        public void UnreachableServerFailsTheMessageUntilTheRetryLimit()
        {
            // No server is expected to listen on port 1 of the loopback address, so every send
            // attempt fails.
            UseServer(1);
            var message = Queue("carol@example.test", null, "Unreachable", "body", "text");
            RunService();
            var failed = new NotificationStore().GetMessages().Single(x => x.Id == message.Id);
            Assert.Equal(MessageState.Failed, failed.State);
            // One pass counts one attempt.
            Assert.Equal(1, failed.ProcessCount);

            RunService();
            RunService();
            // After two more passes the count stays at 2, the SMTPRetryAttempts value written by
            // UseServer.
            Assert.Equal(2, new NotificationStore().GetMessages().Single(x => x.Id == message.Id).ProcessCount);
        }
    }
}
