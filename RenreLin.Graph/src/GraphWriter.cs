/*
 * Writes one employee record to a target directory and queues the email notifications that follow
 * from the outcome. SubmitAsync sets the per-employee processing state, takes the insert or the
 * update branch, and builds a new Entra or AD writer. It then writes the user and records the
 * result through Logger and ProcessLogger. After a successful insert, update or disable it runs
 * every configured notification mapping for slots 0 to 9 through GraphTransformer. It then calls
 * ProcessNotification for each slot whose flag is set. ProcessNotification reads the slot's
 * address, subject and body values from the user object by reflection and stores a queued message
 * in NotificationStore.
 */
using RenreLin.IService;
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.Target;
using RenreLin.Store;
using RenreLin.ADService;
using RenreLin.EntraService;
using System;
using System.Threading.Tasks;
using ChangeStates = RenreLin.Logging.ChangeStates;
using Employee = RenreLin.Models.Employee;



namespace RenreLin.Graph
{
    /// <summary>
    /// One writer holds one transformer and one notification store, and SubmitAsync reuses them for
    /// every employee passed to it. Directory writer services are not held here; a new one is built
    /// on each call.
    /// </summary>
    public class GraphWriter
    {
        #region Properties

        /// <summary>
        /// Supplies the target type, the field mappings passed to the writers, the environment id
        /// stamped on each message, and the per-slot notification mapping lookups.
        /// </summary>
        public Models.Environment Environment { get; set; }
        /// <summary>
        /// Receives the per-employee log entries and state changes, and is also handed to every
        /// writer service and to the transformer.
        /// </summary>
        public Logger Logger { get; set; }
        /// <summary>
        /// Built once in the constructor from the Environment and Logger of that moment. Assigning
        /// a new Environment or Logger later does not rebuild it, so the transformer keeps the old
        /// ones.
        /// </summary>
        public GraphTransformer GraphTransformer { get; set; }
        /// <summary>
        /// Defaults to false. When true, SubmitAsync logs what it would do and returns before any
        /// directory write or notification.
        /// </summary>
        public bool ValidateOnly { get; set; }
        /// <summary>
        /// Every message created by ProcessNotification is inserted here. No other code in this
        /// class reads from it.
        /// </summary>
        public NotificationStore NotificationStore { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The transformer and notification store are created per writer and share the given
        /// environment and logger.
        /// </summary>
        public GraphWriter(Models.Environment environment, Logger logger)
        {
            // The properties are assigned before the transformer is built because the transformer
            // is constructed from these properties rather than from the parameters. Reordering
            // these lines would hand it nulls.
            this.Environment = environment;
            this.Logger = logger;
            this.GraphTransformer = new GraphTransformer(Environment, Logger);
            this.NotificationStore = new NotificationStore();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The employee is expected to be flagged as either an insert or an update. If neither flag
        /// is set, the record is only marked Submitting and then Submitted.
        /// </summary>
        public async Task<bool> SubmitAsync(Employee employee)
        {
            // Set before the try block, so the state is recorded even when an exception is thrown
            // before any write happens.
            this.Logger.SetEmployeeProcessingState(employee.EmployeeId, ProcessingStates.Submitting);

            // Any exception from a writer constructor, a write, a transform or a flag lookup lands
            // in the catch below. There the change state becomes Failed and execution continues to
            // the Submitted state.
            try
            {
                // The target writer is chosen per call. Any TargetType other than "entra" falls
                // through to the on-premises AD writer.
                if (employee.IsInsert)
                {
                    // InsertUser is read without a null check. An insert-flagged employee without
                    // an InsertUser throws here and is handled by the catch as a failure.
                    if (employee.InsertUser.AutoProvision)
                    {
                        // A new writer instance is created for each employee, so no writer state
                        // carries over between calls.
                        ITargetWriterService writer;

                        // Determine the service to use based on environment
                        if (this.Environment.TargetType == "entra")
                        {
                            // The comparison is exact and case-sensitive: a TargetType of "Entra"
                            // or "ENTRA" selects the AD writer.
                            writer = new EntraWriterService(this.Environment, this.Logger);
                        }
                        else
                        {
                            writer = new ADWriterService(this.Environment, this.Logger);
                        }

                        // The validation-only run returns before the writer is called, so nothing
                        // is written, no change state is set and no notification is queued. The
                        // writer is still constructed first.
                        if (this.ValidateOnly)
                        {
                            // Only this info line is written for a validation run of an insert.
                            this.Logger.EmployeeLogInfo(employee.EmployeeId, String.Format("A user will be created for {0}", employee.FullName));
                            return true;
                        }

                        // The awaited result only chooses between the Inserted and Failed change
                        // states. An exception from the writer skips both and goes to the catch.
                        if (await writer.InsertUserAsync(employee, Environment.Mappings))
                            this.Logger.SetEmployeeChangeState(employee.EmployeeId, ChangeStates.Inserted);
                        else
                            this.Logger.SetEmployeeChangeState(employee.EmployeeId, ChangeStates.Failed);

                        // employee.Inserted is read here rather than the writer's return value, so
                        // the outcome recorded for notifications depends on what InsertUserAsync
                        // set on the employee.
                        if (employee.Inserted)
                            ProcessLogger.SetEmployeeInserted(employee.EmployeeId);

                        // Both the notification mappings and the insert notifications depend on
                        // this flag. A failed or partial insert that leaves Inserted false
                        // produces no notification, even if the writer returned true.
                        if (employee.Inserted)
                        {
                            // Build the on-insert notification details

                            for (int slotNo = 0; slotNo <= 9; slotNo++)
                            {
                                // Every slot from 0 to 9 is transformed whether or not its
                                // notification flag is set. For example, slot 3 mappings still run
                                // when OnInsertNotification3 is false. A lookup that returns null
                                // means that part of the slot is not configured and is skipped.
                                Mapping toMapping = Environment.GetOnInsertNotificationMapping(slotNo);
                                if (toMapping != null)
                                {
                                    // The transform works on the whole employee. The loop runs
                                    // before any message is built, so whatever the transforms set
                                    // is already in place when ProcessNotification reads the
                                    // user's values.
                                    this.GraphTransformer.TransformMapping<Employee>(employee, toMapping);
                                }

                                Mapping fromMapping = Environment.GetOnInsertNotificationFromMapping(slotNo);
                                if (fromMapping != null)
                                {
                                    this.GraphTransformer.TransformMapping<Employee>(employee, fromMapping);
                                }

                                // This is a separate lookup from GetOnInsertNotificationMapping
                                // above, which is also kept in a variable named toMapping. Both
                                // are applied when present.
                                Mapping toMapping1 = Environment.GetOnInsertNotificationToMapping(slotNo);
                                if (toMapping1 != null)
                                {
                                    this.GraphTransformer.TransformMapping<Employee>(employee, toMapping1);
                                }

                                Mapping ccMapping = Environment.GetOnInsertNotificationCCMapping(slotNo);
                                if (ccMapping != null)
                                {
                                    this.GraphTransformer.TransformMapping<Employee>(employee, ccMapping);
                                }

                                Mapping subjectMapping = Environment.GetOnInsertNotificationSubjectMapping(slotNo);
                                if (subjectMapping != null)
                                {
                                    this.GraphTransformer.TransformMapping<Employee>(employee, subjectMapping);
                                }

                                Mapping bodyMapping = Environment.GetOnInsertNotificationBodyMapping(slotNo);
                                if (bodyMapping != null)
                                {
                                    this.GraphTransformer.TransformMapping<Employee>(employee, bodyMapping);
                                }

                                Mapping bodyTypeMapping = Environment.GetOnInsertNotificationBodyTypeMapping(slotNo);
                                if (bodyTypeMapping != null)
                                {
                                    this.GraphTransformer.TransformMapping<Employee>(employee, bodyTypeMapping);
                                }
                            }

                            // Create the notification messages
                            if (employee.DeltaUser.OnInsertNotification)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert");

                            // The flag comes from DeltaUser, but the message contents come from
                            // InsertUser. Slot 1 reads the InsertUser properties ending in "1",
                            // for example OnInsertNotificationSubject1.
                            if (employee.DeltaUser.OnInsertNotification1)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 1);

                            if (employee.DeltaUser.OnInsertNotification2)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 2);

                            if (employee.DeltaUser.OnInsertNotification3)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 3);

                            if (employee.DeltaUser.OnInsertNotification4)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 4);

                            if (employee.DeltaUser.OnInsertNotification5)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 5);

                            if (employee.DeltaUser.OnInsertNotification6)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 6);

                            if (employee.DeltaUser.OnInsertNotification7)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 7);

                            if (employee.DeltaUser.OnInsertNotification8)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 8);

                            if (employee.DeltaUser.OnInsertNotification9)
                                this.ProcessNotification(employee, employee.InsertUser, "OnInsert", 9);
                        }
                    }
                    else
                    {
                        // Without auto provisioning, no account is created and the employee is
                        // marked NotProvisioned.
                        this.Logger.EmployeeLogInfo(employee.EmployeeId, "The employee is not set to be auto provisioned (as defined by the Auto Provision conditions)");
                        // This path sets a change state but does not call a writer. The employee
                        // is recorded as not inserted rather than as failed.
                        this.Logger.SetEmployeeChangeState(employee.EmployeeId, ChangeStates.NotProvisioned);
                        // This counts the employee under not inserted, while the logged change
                        // state says NotProvisioned.
                        ProcessLogger.SetEmployeeNotInserted(employee.EmployeeId);
                    }
                }
                else if (employee.IsUpdate)
                {
                    // The writer is chosen by the same rule as in the insert branch, and only
                    // values other than exactly "entra" select AD.
                    ITargetWriterService writer;

                    // Determine the service to use based on environment
                    if (this.Environment.TargetType == "entra")
                    {
                        writer = new EntraWriterService(this.Environment, this.Logger);
                    }
                    else
                    {
                        writer = new ADWriterService(this.Environment, this.Logger);
                    }

                    // Duplicate directory records stop the update before the writer is called.
                    // This check comes ahead of ValidateOnly, so a validation run also reports the
                    // error and returns true.
                    if (employee.ChangeState == Models.ChangeStates.Ambiguous)
                    {
                        // The duplicate names are passed as the message of a new exception so that
                        // they appear in the error log. No change state is set, and the early
                        // return leaves the processing state at Submitting.
                        this.Logger.EmployeeLogError(employee.EmployeeId, String.Format("The user {0} will NOT be checked for updates because there are duplicate AD records", employee.FullName), new System.Exception(employee.UsersDistinguishedNames));
                        return true;
                    }
                    
                    // A validation run of an update logs this line and stops before UpdateUser, so
                    // no update, disable or notification is recorded.
                    if (this.ValidateOnly)
                    {
                        this.Logger.EmployeeLogInfo(employee.EmployeeId, String.Format("The user {0} will be checked for updates", employee.FullName));
                        return true;
                    }

                    // UpdateUser is synchronous, unlike InsertUserAsync. Its return value only
                    // sets the logged change state. The updated and disabled outcomes below come
                    // from UpdatesCount and Disabled on the employee.
                    if (writer.UpdateUser(employee, Environment.Mappings))
                        this.Logger.SetEmployeeChangeState(employee.EmployeeId, ChangeStates.Updated);
                    else
                        this.Logger.SetEmployeeChangeState(employee.EmployeeId, ChangeStates.Failed);

                    // Updated is set only when at least one change was applied, so a record that
                    // matched the directory exactly produces no on-update notification.
                    if (employee.UpdatesCount > 0)
                    {
                        // Updated is set here from the count the writer left on the employee, not
                        // by the writer itself. The on-update notifications below depend on it.
                        employee.Updated = true;
                        // For example, an UpdatesCount of 2 marks the employee updated here even
                        // if UpdateUser returned false and the change state above became Failed.
                        ProcessLogger.SetEmployeeUpdated(employee.EmployeeId);
                    }
                    else
                    {
                        ProcessLogger.SetEmployeeNotUpdated(employee.EmployeeId);
                    }

                    // Disabled is read from the employee after the update call, separately from
                    // UpdateUser's return value.
                    if (employee.Disabled)
                    {
                        ProcessLogger.SetEmployeeDisabled(employee.EmployeeId);
                    }

                    // This records a disable that was requested but not carried out. It is
                    // independent of the update result, so one employee can be both updated and
                    // not disabled.
                    if ((employee.IsDisable) && (!employee.Disabled))
                    {
                        // For example, an employee with IsDisable true, Disabled false and
                        // UpdatesCount 1 is counted as both updated and not disabled.
                        ProcessLogger.SetEmployeeNotDisabled(employee.EmployeeId);
                    }

                    // This block is skipped when UpdatesCount was 0, even if the employee's
                    // disable succeeded; the disable block below handles that case on its own.
                    if (employee.Updated)
                    {
                        // Build the on-update notification details
                        for (int slotNo = 0; slotNo <= 9; slotNo++)
                        {

                            // Each slot follows the same pattern as the insert mappings, using the
                            // on-update lookups. Null lookups are skipped, and all ten slots run
                            // regardless of which notification flags are set.
                            Mapping toMapping = Environment.GetOnUpdateNotificationMapping(slotNo);

                            if (toMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, toMapping);
                            }


                            Mapping fromMapping = Environment.GetOnUpdateNotificationFromMapping(slotNo);

                            if (fromMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, fromMapping);
                            }


                            Mapping toMapping1 = Environment.GetOnUpdateNotificationToMapping(slotNo);

                            if (toMapping1 != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, toMapping1);
                            }


                            Mapping ccMapping = Environment.GetOnUpdateNotificationCCMapping(slotNo);

                            if (ccMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, ccMapping);
                            }



                            Mapping subjectMapping = Environment.GetOnUpdateNotificationSubjectMapping(slotNo);

                            if (subjectMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, subjectMapping);
                            }



                            Mapping bodyMapping = Environment.GetOnUpdateNotificationBodyMapping(slotNo);

                            if (bodyMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, bodyMapping);
                            }



                            Mapping bodyTypeMapping = Environment.GetOnUpdateNotificationBodyTypeMapping(slotNo);

                            if (bodyTypeMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, bodyTypeMapping);
                            }


                        }

                        // Create the notification messages
                        if (employee.DeltaUser.OnUpdateNotification)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate");

                        // Slots 1 to 9 read UpdateUser properties with the slot number appended,
                        // for example OnUpdateNotificationTo1. The unnumbered flag above uses slot
                        // 0, which has no suffix.
                        if (employee.DeltaUser.OnUpdateNotification1)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 1);

                        if (employee.DeltaUser.OnUpdateNotification2)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 2);

                        if (employee.DeltaUser.OnUpdateNotification3)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 3);

                        if (employee.DeltaUser.OnUpdateNotification4)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 4);

                        if (employee.DeltaUser.OnUpdateNotification5)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 5);

                        if (employee.DeltaUser.OnUpdateNotification6)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 6);

                        if (employee.DeltaUser.OnUpdateNotification7)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 7);

                        if (employee.DeltaUser.OnUpdateNotification8)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 8);

                        if (employee.DeltaUser.OnUpdateNotification9)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnUpdate", 9);
                    }

                    // Disable notifications are checked separately from update notifications, so a
                    // single run can queue both kinds for the same employee. The disable
                    // notifications are built from UpdateUser and use its OnDisable properties.
                    if (employee.Disabled)
                    {
                        // Build the on-disable notification details
                        for (int slotNo = 0; slotNo <= 9; slotNo++)
                        {

                            // These are the on-disable lookups, handled slot by slot in the same
                            // way as the update mappings.
                            Mapping toMapping = Environment.GetOnDisableNotificationMapping(slotNo);

                            if (toMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, toMapping);
                            }


                            Mapping fromMapping = Environment.GetOnDisableNotificationFromMapping(slotNo);

                            if (fromMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, fromMapping);
                            }


                            Mapping toMapping1 = Environment.GetOnDisableNotificationToMapping(slotNo);

                            if (toMapping1 != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, toMapping1);
                            }


                            Mapping ccMapping = Environment.GetOnDisableNotificationCCMapping(slotNo);

                            if (ccMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, ccMapping);
                            }



                            Mapping subjectMapping = Environment.GetOnDisableNotificationSubjectMapping(slotNo);

                            if (subjectMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, subjectMapping);
                            }



                            Mapping bodyMapping = Environment.GetOnDisableNotificationBodyMapping(slotNo);

                            if (bodyMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, bodyMapping);
                            }



                            Mapping bodyTypeMapping = Environment.GetOnDisableNotificationBodyTypeMapping(slotNo);

                            if (bodyTypeMapping != null)
                            {
                                this.GraphTransformer.TransformMapping<Employee>(employee, bodyTypeMapping);
                            }


                        }

                        // Create the notification messages
                        if (employee.DeltaUser.OnDisableNotification)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable");

                        // Numbered disable notifications read OnDisable properties from
                        // UpdateUser, for example OnDisableNotificationCC1 for slot 1.
                        if (employee.DeltaUser.OnDisableNotification1)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 1);

                        if (employee.DeltaUser.OnDisableNotification2)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 2);

                        if (employee.DeltaUser.OnDisableNotification3)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 3);

                        if (employee.DeltaUser.OnDisableNotification4)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 4);

                        if (employee.DeltaUser.OnDisableNotification5)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 5);

                        if (employee.DeltaUser.OnDisableNotification6)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 6);

                        if (employee.DeltaUser.OnDisableNotification7)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 7);

                        if (employee.DeltaUser.OnDisableNotification8)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 8);

                        if (employee.DeltaUser.OnDisableNotification9)
                            this.ProcessNotification(employee, employee.UpdateUser, "OnDisable", 9);
                    }
                }
            }
            catch (Exception ex)
            {
                // This message text is logged for every failure in SubmitAsync, whichever writer
                // was selected.
                this.Logger.EmployeeLogError(employee.EmployeeId, "An error occurred while trying to insert/update the Active Directory user", ex);
                // This Failed state replaces any state set earlier in the same call, such as
                // Inserted, if a later notification step throws.
                this.Logger.SetEmployeeChangeState(employee.EmployeeId, ChangeStates.Failed);
            }
            // Submitted is set on every path that reaches here, including failures. The early
            // returns above leave the state at Submitting.
            this.Logger.SetEmployeeProcessingState(employee.EmployeeId, ProcessingStates.Submitted);
            // Every path returns true, including failures, so callers cannot tell success from the
            // return value. The logged change state and the ProcessLogger counters carry the
            // outcome.
            return true;
        }



        /// <summary>
        /// Queues one notification message for the given event type and slot. Slot 0 corresponds to
        /// the unnumbered notification and slots 1 to 9 to the numbered ones. Failures are logged
        /// per message so that one bad slot does not stop the others.
        /// </summary>
        void ProcessNotification(Employee employee, IUser user, string onType, int slotNo = 0)
        {
            // Failures here are caught and logged without being rethrown, so SubmitAsync continues
            // with the remaining slots.
            try
            {
                // These empty strings are only initial values; each is replaced by the reflected
                // value below, which may be null.
                string notificationFrom = string.Empty;
                string notificationTo = string.Empty;
                string notificationCC = string.Empty;
                string notificationSubject = string.Empty;
                string notificationBody = string.Empty;
                string notificationBodyType = string.Empty;
                string propNo = string.Empty;

                // Slot 0 leaves the suffix empty. For example, onType "OnUpdate" with slot 2 gives
                // "OnUpdateNotificationFrom2", while slot 0 gives "OnUpdateNotificationFrom".
                if (slotNo > 0)
                {
                    propNo = slotNo.ToString();
                }

                // A null user throws here. The lookup uses the runtime type, so the named
                // properties must exist on the concrete class.
                Type objType = user.GetType();

                // If a property is missing, GetProperty returns null and GetValue throws. If the
                // property is not a string, the cast throws. Either way the message is not queued
                // and the error is logged.
                notificationFrom = (string)objType.GetProperty(onType + "NotificationFrom" + propNo).GetValue(user);
                notificationTo = (string)objType.GetProperty(onType + "NotificationTo" + propNo).GetValue(user);
                notificationCC = (string)objType.GetProperty(onType + "NotificationCC" + propNo).GetValue(user);
                notificationSubject = (string)objType.GetProperty(onType + "NotificationSubject" + propNo).GetValue(user);
                notificationBody = (string)objType.GetProperty(onType + "NotificationBody" + propNo).GetValue(user);
                notificationBodyType = (string)objType.GetProperty(onType + "NotificationBodyType" + propNo).GetValue(user);


                // Any onType other than "OnUpdate" or "OnDisable" is recorded as "insert".
                string type = "insert";
                // The exact strings passed by SubmitAsync are "OnInsert", "OnUpdate" and
                // "OnDisable", so each maps to one of the three type values.
                if (onType == "OnUpdate")
                {
                    type = "update";
                }
                else if (onType == "OnDisable")
                {
                    type = "disable";
                }


                // A null user record leaves DistinguishedName null. Employment is dereferenced
                // without a check, so a missing Employment lands in the catch and no message is
                // queued.
                Models.Notification.Message notificationMessage = new Models.Notification.Message()
                {
                    EnvironmentId = this.Environment.Id,
                    Type = type,
                    EmployeeFullName = employee.FullName,
                    DistinguishedName = employee.User != null ? employee.User.distinguishedName : null,
                    EmployeeId = employee.EmployeeId,
                    CompanyId = employee.CompanyId,
                    EmployeeNumber = employee.Employment.EmployeeNumber,
                    CompanyCode = employee.Employment.CompanyCode,
                    From = notificationFrom,
                    To = notificationTo,
                    CC = notificationCC,
                    Subject = notificationSubject,
                    Body = notificationBody,
                    BodyType = notificationBodyType,
                    State = Models.Notification.MessageState.Queued,
                    CreatedOn = DateTime.Now
                };

                // The message is stored with the Queued state and a local-time CreatedOn, and this
                // method does not send anything itself.
                this.NotificationStore.InsertMessage(notificationMessage);

                // The log names the event by its onType string, for example "OnDisable", rather
                // than by the lower-case type stored on the message.
                this.Logger.EmployeeLogInfo(employee.EmployeeId, String.Format("An {0} notification was created for {1}", onType, employee.FullName));
                // The count goes up when the message is queued, not when the mail is sent.
                ProcessLogger.IncrementOnEventNotificationSentCount(type);

            }
            catch (Exception ex)
            {
                // Any failure in this method, from reflection to the store insert, is logged
                // against the employee with the event name, and the counter above is not
                // incremented.
                this.Logger.EmployeeLogError(employee.EmployeeId, String.Format("An {0} notification could not be created for {1}", onType, employee.FullName), ex);
            }
        }


        #endregion
    }
}
