/*
 * Creates queued on-complete notification messages for one process. The public entry point loads
 * the environment and the process, sets up the process logger, runs every configured notification
 * field mapping for ten slots through a graph transformer against the loaded process, and then
 * creates one message for each slot whose flag is set. The static properties carry the process,
 * environment and logger from the entry point to the per-slot helper, so the helper relies on
 * values stored by the most recent entry call. The processed state is set only after every slot
 * has been handled.
 */
using System;
using RenreLin.Logging;
using RenreLin.Store;

namespace RenreLin.ProcessService
{
    public static class ProcessService
    {
        /// <summary>
        /// Shared static state written by ProcessOnCompleteNotifications and read by
        /// ProcessNotification.
        /// </summary>
        public static RenreLin.Models.ProcessLogging.Process Process { get; set; }
        public static RenreLin.Models.Environment Environment { get; set; }
        public static RenreLin.Logging.Logger Logger { get; set; }
        public static void ProcessOnCompleteNotifications(int processId, RenreLin.Models.Environment environment, Logging.Logger logger)
        {
            Logger = logger;
            // The environment is reloaded from the store by id, and that stored copy feeds the
            // transformer and the message fields, while the caller's instance is used only to
            // build the process reader.
            Environment = StoreReader.GetEnvironment(environment.Id);
            Process = new RenreLin.ProcessLogging.ProcessReader(environment).GetProcess(processId, false);
            // These ids are assigned before the parameterless SetProcessedCount and
            // SetProcessedState calls run.
            ProcessLogger.EnvironmentId = environment.Id;
            ProcessLogger.ProcessId = processId;
            ProcessLogger.SetProcessedCount();

            var graphTransformer = new RenreLin.Graph.GraphTransformer(Environment, Logger);
            // Slots 0 through 9 inclusive, ten in all, matching the flags OnCompleteNotification
            // to OnCompleteNotification9. For each slot, up to seven mappings (general, from, to,
            // cc, subject, body, body type) are applied, and a null mapping is skipped. Every
            // transform finishes before any flag or notification field is read below.
            for (int i = 0; i <= 9; i++)
            {
                var mapping = Environment.GetOnCompleteNotificationMapping(i);
                if (mapping != null)
                {
                    graphTransformer.TransformMapping<RenreLin.Models.ProcessLogging.Process>(Process, mapping);
                }
                var mappingFrom = Environment.GetOnCompleteNotificationFromMapping(i);
                if (mappingFrom != null)
                {
                    graphTransformer.TransformMapping<RenreLin.Models.ProcessLogging.Process>(Process, mappingFrom);
                }
                var mappingTo = Environment.GetOnCompleteNotificationToMapping(i);
                if (mappingTo != null)
                {
                    graphTransformer.TransformMapping<RenreLin.Models.ProcessLogging.Process>(Process, mappingTo);
                }
                var mappingCC = Environment.GetOnCompleteNotificationCCMapping(i);
                if (mappingCC != null)
                {
                    graphTransformer.TransformMapping<RenreLin.Models.ProcessLogging.Process>(Process, mappingCC);
                }
                var mappingSubject = Environment.GetOnCompleteNotificationSubjectMapping(i);
                if (mappingSubject != null)
                {
                    graphTransformer.TransformMapping<RenreLin.Models.ProcessLogging.Process>(Process, mappingSubject);
                }
                var mappingBody = Environment.GetOnCompleteNotificationBodyMapping(i);
                if (mappingBody != null)
                {
                    graphTransformer.TransformMapping<RenreLin.Models.ProcessLogging.Process>(Process, mappingBody);
                }
                var mappingBodyType = Environment.GetOnCompleteNotificationBodyTypeMapping(i);
                if (mappingBodyType != null)
                {
                    graphTransformer.TransformMapping<RenreLin.Models.ProcessLogging.Process>(Process, mappingBodyType);
                }
            }

            // Slot 0's flag has no numeric suffix, and the later slots use suffixes 1 to 9.
            if (Process.OnCompleteNotification)
            {
                ProcessNotification(Process, 0);
            }
            if (Process.OnCompleteNotification1)
            {
                ProcessNotification(Process, 1);
            }
            if (Process.OnCompleteNotification2)
            {
                ProcessNotification(Process, 2);
            }
            if (Process.OnCompleteNotification3)
            {
                ProcessNotification(Process, 3);
            }
            if (Process.OnCompleteNotification4)
            {
                ProcessNotification(Process, 4);
            }
            if (Process.OnCompleteNotification5)
            {
                ProcessNotification(Process, 5);
            }
            if (Process.OnCompleteNotification6)
            {
                ProcessNotification(Process, 6);
            }
            if (Process.OnCompleteNotification7)
            {
                ProcessNotification(Process, 7);
            }
            if (Process.OnCompleteNotification8)
            {
                ProcessNotification(Process, 8);
            }
            if (Process.OnCompleteNotification9)
            {
                ProcessNotification(Process, 9);
            }

            ProcessLogger.SetProcessedState();
        }
        /// <summary>
        /// Builds and stores a single message for one slot. Any exception, including a property
        /// name that does not resolve, is caught and logged here, so a failing slot does not stop
        /// the later slots or the final processed-state call.
        /// </summary>
        private static void ProcessNotification(RenreLin.Models.ProcessLogging.Process process, int slotNo)
        {
            try
            {
                var from = string.Empty;
                var to = string.Empty;
                var cc = string.Empty;
                var subject = string.Empty;
                var body = string.Empty;
                var bodyType = string.Empty;
                string slotNoString = string.Empty;
                // The suffix is empty for slot 0 and the digit otherwise. For example, slot 3
                // reads OnCompleteNotificationFrom3, while slot 0 reads
                // OnCompleteNotificationFrom.
                if (slotNo > 0) slotNoString = slotNo.ToString();

                // Reflection picks the slot's property by its name. A missing property makes
                // GetProperty return null, the GetValue call then throws, and the catch below
                // handles it.
                var processType = process.GetType();
                from = (string)processType.GetProperty("OnCompleteNotificationFrom" + slotNoString).GetValue(process);
                to = (string)processType.GetProperty("OnCompleteNotificationTo" + slotNoString).GetValue(process);
                cc = (string)processType.GetProperty("OnCompleteNotificationCC" + slotNoString).GetValue(process);
                subject = (string)processType.GetProperty("OnCompleteNotificationSubject" + slotNoString).GetValue(process);
                body = (string)processType.GetProperty("OnCompleteNotificationBody" + slotNoString).GetValue(process);
                bodyType = (string)processType.GetProperty("OnCompleteNotificationBodyType" + slotNoString).GetValue(process);

                // The environment's id fills the employee id and number, and its description fills
                // the full name. The message starts in the Queued state and is stamped with local
                // time.
                var message = new RenreLin.Models.Notification.Message()
                {
                    EnvironmentId = Environment.Id,
                    Type = "complete",
                    EmployeeFullName = Environment.Description,
                    DistinguishedName = null,
                    EmployeeId = Environment.Id.ToString(),
                    CompanyId = string.Empty,
                    EmployeeNumber = Environment.Id.ToString(),
                    CompanyCode = string.Empty,
                    From = from,
                    To = to,
                    CC = cc,
                    Subject = subject,
                    Body = body,
                    BodyType = bodyType,
                    State = Models.Notification.MessageState.Queued,
                    CreatedOn = DateTime.Now
                };
                new RenreLin.Store.NotificationStore().InsertMessage(message);

                // Logged only after the insert returns without throwing.
                Logger.ProcessLogInfo("A OnComplete notification was created");
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown.
                Logger.ProcessLogError("An OnComplete notification could not be created", ex);
            }
        }
    }
}
