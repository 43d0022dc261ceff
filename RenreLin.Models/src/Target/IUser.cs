/*
 * Defines the target-side user contract: a link to an Employee and an employee ID, a list of
 * identities, name and principal-name parts, directory state, mail, switches that skip mappings,
 * free-form custom attributes, and three blocks of notification settings for insert, update and
 * disable. The interface carries no logic, so implementers and callers must keep any rule about
 * how these members relate. Each notification block has ten slots, the unsuffixed one plus 1 to 9,
 * and each slot is spread across seven parallel members.
 */
using System.Collections.Generic;

namespace RenreLin.Models.Target
{
    /// <summary>
    /// The Employee used here resolves from the Target namespace, not from
    /// RenreLin.Models.Source.
    /// </summary>
    public interface IUser
    {
        /// <summary>
        /// Employee
        /// </summary>
        Employee Employee { get; set; }

        /// <summary>
        /// Gets or sets the employee ID.
        /// </summary>
        string employeeID { get; set; }

        /// <summary>
        /// Gets or sets the identity.
        /// </summary>
        List<Identity> Identity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic provision].
        /// </summary>
        bool AutoProvision { get; set; }

        /// <summary>
        /// The full principal name, its suffix and the read-only prefix are declared separately,
        /// and nothing in this contract keeps them consistent, so code that sets userPrincipalName
        /// or userPrincipalNameSuffix should not assume the other members change with it.
        /// </summary>
        string userPrincipalName { get; set; }

        /// <summary>
        /// Has only a getter, as lastName does, so callers cannot assign it through IUser and any
        /// value must come from the implementing type itself.
        /// </summary>
        string userPrincipalNamePrefix { get; }

        string userPrincipalNameSuffix { get; set; }

        /// <summary>
        /// Gets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        string givenName { get; set; }

        /// <summary>
        /// Gets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        string lastName { get; }

        /// <summary>
        /// Settable string whose format the interface does not check; it may be null when nothing
        /// assigns it.
        /// </summary>
        string distinguishedName { get; set; }

        /// <summary>
        /// A plain bool, so it reads false if an implementer leaves the backing value at its
        /// default.
        /// </summary>
        bool Enabled { get; set; }

        string mail { get; set; }

        /// <summary>
        /// A free string rather than an enum, so the accepted values are not fixed here;
        /// comparisons with == are ordinal and must match the exact spelling and case used where it
        /// is set.
        /// </summary>
        string MailSourceOfTruth { get; set; }

        /// <summary>
        /// Declared beside IgnoreGroupMappings so the two switches can be set independently; both
        /// read false when left at their default.
        /// </summary>
        bool IgnoreFieldMappings { get; set; }

        bool IgnoreGroupMappings { get; set; }

        /// <summary>
        /// Lists individual mapping names rather than a whole kind of mapping. As a settable
        /// List&lt;string&gt; it may be null or hold duplicates unless the implementer prevents it,
        /// and a lookup with List.Contains matches case-sensitively.
        /// </summary>
        List<string> MappingsToIgnore { get; set; }

        /// <summary>
        /// Values are typed object, so readers must cast or pattern-match, and value types such as
        /// int are boxed. With the default comparer, "Title" and "title" are separate keys, and
        /// assigning a new dictionary replaces the whole set.
        /// </summary>
        Dictionary<string,object> CustomAttributes { get; set; }

        /// <summary>
        /// Sets one custom attribute by name, beside the settable CustomAttributes dictionary; the
        /// signature accepts any object, including null, and does not fix whether an existing name
        /// is overwritten, so callers should not rely on either outcome.
        /// </summary>
        void SetCustomAttributeValue(string attributeName, object value);

        #region On Insert Notification
        /// <summary>
        /// Each insert slot owns one flag plus Body, BodyType, CC, From, Subject and To strings
        /// with the same suffix. For example, slot 3 is OnInsertNotification3 with
        /// OnInsertNotificationBody3, BodyType3, CC3, From3, Subject3 and To3. Because slots are
        /// separate properties rather than a collection, any code that walks them must name each
        /// one or use reflection on these exact names.
        /// </summary>
        bool OnInsertNotification { get; set; }

        bool OnInsertNotification1 { get; set; }

        bool OnInsertNotification2 { get; set; }

        bool OnInsertNotification3 { get; set; }

        bool OnInsertNotification4 { get; set; }

        bool OnInsertNotification5 { get; set; }
        bool OnInsertNotification6 { get; set; }
        bool OnInsertNotification7 { get; set; }

        bool OnInsertNotification8 { get; set; }

        bool OnInsertNotification9 { get; set; }

        /// <summary>
        /// Body strings carry no length or format limit here, and the BodyType values allowed are
        /// not constrained, so a body and its type should be set together under the same slot
        /// suffix.
        /// </summary>
        string OnInsertNotificationBody { get; set; }

        string OnInsertNotificationBody1 { get; set; }
        string OnInsertNotificationBody2 { get; set; }
        string OnInsertNotificationBody3 { get; set; }
        string OnInsertNotificationBody4 { get; set; }
        string OnInsertNotificationBody5 { get; set; }
        string OnInsertNotificationBody6 { get; set; }
        string OnInsertNotificationBody7 { get; set; }

        string OnInsertNotificationBody8 { get; set; }

        string OnInsertNotificationBody9 { get; set; }

        string OnInsertNotificationBodyType { get; set; }

        string OnInsertNotificationBodyType1 { get; set; }
        string OnInsertNotificationBodyType2 { get; set; }
        string OnInsertNotificationBodyType3 { get; set; }
        string OnInsertNotificationBodyType4 { get; set; }
        string OnInsertNotificationBodyType5 { get; set; }
        string OnInsertNotificationBodyType6 { get; set; }
        string OnInsertNotificationBodyType7 { get; set; }

        string OnInsertNotificationBodyType8 { get; set; }

        string OnInsertNotificationBodyType9 { get; set; }

        /// <summary>
        /// CC, From and To are single strings per slot, so several recipients would have to share
        /// one string; the interface sets no separator or address format.
        /// </summary>
        string OnInsertNotificationCC { get; set; }
        string OnInsertNotificationCC1 { get; set; }
        string OnInsertNotificationCC2 { get; set; }
        string OnInsertNotificationCC3 { get; set; }
        string OnInsertNotificationCC4 { get; set; }
        string OnInsertNotificationCC5 { get; set; }
        string OnInsertNotificationCC6 { get; set; }
        string OnInsertNotificationCC7 { get; set; }

        string OnInsertNotificationCC8 { get; set; }

        string OnInsertNotificationCC9 { get; set; }

        string OnInsertNotificationFrom { get; set; }
        string OnInsertNotificationFrom1 { get; set; }
        string OnInsertNotificationFrom2 { get; set; }
        string OnInsertNotificationFrom3 { get; set; }
        string OnInsertNotificationFrom4 { get; set; }
        string OnInsertNotificationFrom5 { get; set; }
        string OnInsertNotificationFrom6 { get; set; }
        string OnInsertNotificationFrom7 { get; set; }

        string OnInsertNotificationFrom8 { get; set; }

        string OnInsertNotificationFrom9 { get; set; }

        string OnInsertNotificationSubject { get; set; }
        string OnInsertNotificationSubject1 { get; set; }
        string OnInsertNotificationSubject2 { get; set; }
        string OnInsertNotificationSubject3 { get; set; }
        string OnInsertNotificationSubject4 { get; set; }
        string OnInsertNotificationSubject5 { get; set; }
        string OnInsertNotificationSubject6 { get; set; }
        string OnInsertNotificationSubject7 { get; set; }

        string OnInsertNotificationSubject8 { get; set; }

        string OnInsertNotificationSubject9 { get; set; }

        string OnInsertNotificationTo { get; set; }
        string OnInsertNotificationTo1 { get; set; }
        string OnInsertNotificationTo2 { get; set; }
        string OnInsertNotificationTo3 { get; set; }
        string OnInsertNotificationTo4 { get; set; }
        string OnInsertNotificationTo5 { get; set; }
        string OnInsertNotificationTo6 { get; set; }
        string OnInsertNotificationTo7 { get; set; }

        string OnInsertNotificationTo8 { get; set; }

        /// <summary>
        /// Closes the insert block, in which every slot has exactly seven members, so a new slot
        /// would need seven new members in each implementing type.
        /// </summary>
        string OnInsertNotificationTo9 { get; set; }
        #endregion
        #region On Update Notification
        /// <summary>
        /// Repeats the insert layout with Update in place of Insert: ten slots, each a flag with
        /// Body, BodyType, CC, From, Subject and To strings. Keeping the blocks parallel matters
        /// wherever code chooses a block by event and then reads members by suffix.
        /// </summary>
        bool OnUpdateNotification { get; set; }

        bool OnUpdateNotification1 { get; set; }

        bool OnUpdateNotification2 { get; set; }

        bool OnUpdateNotification3 { get; set; }

        bool OnUpdateNotification4 { get; set; }

        bool OnUpdateNotification5 { get; set; }
        bool OnUpdateNotification6 { get; set; }
        bool OnUpdateNotification7 { get; set; }

        bool OnUpdateNotification8 { get; set; }

        bool OnUpdateNotification9 { get; set; }

        string OnUpdateNotificationBody { get; set; }

        string OnUpdateNotificationBody1 { get; set; }
        string OnUpdateNotificationBody2 { get; set; }
        string OnUpdateNotificationBody3 { get; set; }
        string OnUpdateNotificationBody4 { get; set; }
        string OnUpdateNotificationBody5 { get; set; }
        string OnUpdateNotificationBody6 { get; set; }
        string OnUpdateNotificationBody7 { get; set; }

        string OnUpdateNotificationBody8 { get; set; }

        string OnUpdateNotificationBody9 { get; set; }

        string OnUpdateNotificationBodyType { get; set; }

        string OnUpdateNotificationBodyType1 { get; set; }
        string OnUpdateNotificationBodyType2 { get; set; }
        string OnUpdateNotificationBodyType3 { get; set; }
        string OnUpdateNotificationBodyType4 { get; set; }
        string OnUpdateNotificationBodyType5 { get; set; }
        string OnUpdateNotificationBodyType6 { get; set; }
        string OnUpdateNotificationBodyType7 { get; set; }

        string OnUpdateNotificationBodyType8 { get; set; }

        string OnUpdateNotificationBodyType9 { get; set; }

        string OnUpdateNotificationCC { get; set; }
        string OnUpdateNotificationCC1 { get; set; }
        string OnUpdateNotificationCC2 { get; set; }
        string OnUpdateNotificationCC3 { get; set; }
        string OnUpdateNotificationCC4 { get; set; }
        string OnUpdateNotificationCC5 { get; set; }
        string OnUpdateNotificationCC6 { get; set; }
        string OnUpdateNotificationCC7 { get; set; }

        string OnUpdateNotificationCC8 { get; set; }

        string OnUpdateNotificationCC9 { get; set; }

        string OnUpdateNotificationFrom { get; set; }
        string OnUpdateNotificationFrom1 { get; set; }
        string OnUpdateNotificationFrom2 { get; set; }
        string OnUpdateNotificationFrom3 { get; set; }
        string OnUpdateNotificationFrom4 { get; set; }
        string OnUpdateNotificationFrom5 { get; set; }
        string OnUpdateNotificationFrom6 { get; set; }
        string OnUpdateNotificationFrom7 { get; set; }

        string OnUpdateNotificationFrom8 { get; set; }

        string OnUpdateNotificationFrom9 { get; set; }

        string OnUpdateNotificationSubject { get; set; }
        string OnUpdateNotificationSubject1 { get; set; }
        string OnUpdateNotificationSubject2 { get; set; }
        string OnUpdateNotificationSubject3 { get; set; }
        string OnUpdateNotificationSubject4 { get; set; }
        string OnUpdateNotificationSubject5 { get; set; }
        string OnUpdateNotificationSubject6 { get; set; }
        string OnUpdateNotificationSubject7 { get; set; }

        string OnUpdateNotificationSubject8 { get; set; }

        string OnUpdateNotificationSubject9 { get; set; }

        string OnUpdateNotificationTo { get; set; }
        string OnUpdateNotificationTo1 { get; set; }
        string OnUpdateNotificationTo2 { get; set; }
        string OnUpdateNotificationTo3 { get; set; }
        string OnUpdateNotificationTo4 { get; set; }
        string OnUpdateNotificationTo5 { get; set; }
        string OnUpdateNotificationTo6 { get; set; }
        string OnUpdateNotificationTo7 { get; set; }

        string OnUpdateNotificationTo8 { get; set; }

        /// <summary>
        /// Ends the update block; it shares a suffix with OnInsertNotificationTo9, but nothing in
        /// the contract links the two values.
        /// </summary>
        string OnUpdateNotificationTo9 { get; set; }
        #endregion
        #region On Disable Notification
        /// <summary>
        /// The disable block has the same ten-slot, seven-member shape, so one user can carry up to
        /// thirty notification settings, ten per event kind, each with its own recipients, sender,
        /// subject and body.
        /// </summary>
        bool OnDisableNotification { get; set; }

        bool OnDisableNotification1 { get; set; }

        bool OnDisableNotification2 { get; set; }

        bool OnDisableNotification3 { get; set; }

        bool OnDisableNotification4 { get; set; }

        bool OnDisableNotification5 { get; set; }
        bool OnDisableNotification6 { get; set; }
        bool OnDisableNotification7 { get; set; }

        bool OnDisableNotification8 { get; set; }

        bool OnDisableNotification9 { get; set; }

        string OnDisableNotificationBody { get; set; }

        string OnDisableNotificationBody1 { get; set; }
        string OnDisableNotificationBody2 { get; set; }
        string OnDisableNotificationBody3 { get; set; }
        string OnDisableNotificationBody4 { get; set; }
        string OnDisableNotificationBody5 { get; set; }
        string OnDisableNotificationBody6 { get; set; }
        string OnDisableNotificationBody7 { get; set; }

        string OnDisableNotificationBody8 { get; set; }

        string OnDisableNotificationBody9 { get; set; }

        string OnDisableNotificationBodyType { get; set; }

        string OnDisableNotificationBodyType1 { get; set; }
        string OnDisableNotificationBodyType2 { get; set; }
        string OnDisableNotificationBodyType3 { get; set; }
        string OnDisableNotificationBodyType4 { get; set; }
        string OnDisableNotificationBodyType5 { get; set; }
        string OnDisableNotificationBodyType6 { get; set; }
        string OnDisableNotificationBodyType7 { get; set; }

        string OnDisableNotificationBodyType8 { get; set; }

        string OnDisableNotificationBodyType9 { get; set; }

        string OnDisableNotificationCC { get; set; }
        string OnDisableNotificationCC1 { get; set; }
        string OnDisableNotificationCC2 { get; set; }
        string OnDisableNotificationCC3 { get; set; }
        string OnDisableNotificationCC4 { get; set; }
        string OnDisableNotificationCC5 { get; set; }
        string OnDisableNotificationCC6 { get; set; }
        string OnDisableNotificationCC7 { get; set; }

        string OnDisableNotificationCC8 { get; set; }

        string OnDisableNotificationCC9 { get; set; }

        string OnDisableNotificationFrom { get; set; }
        string OnDisableNotificationFrom1 { get; set; }
        string OnDisableNotificationFrom2 { get; set; }
        string OnDisableNotificationFrom3 { get; set; }
        string OnDisableNotificationFrom4 { get; set; }
        string OnDisableNotificationFrom5 { get; set; }
        string OnDisableNotificationFrom6 { get; set; }
        string OnDisableNotificationFrom7 { get; set; }

        string OnDisableNotificationFrom8 { get; set; }

        string OnDisableNotificationFrom9 { get; set; }

        string OnDisableNotificationSubject { get; set; }
        string OnDisableNotificationSubject1 { get; set; }
        string OnDisableNotificationSubject2 { get; set; }
        string OnDisableNotificationSubject3 { get; set; }
        string OnDisableNotificationSubject4 { get; set; }
        string OnDisableNotificationSubject5 { get; set; }
        string OnDisableNotificationSubject6 { get; set; }
        string OnDisableNotificationSubject7 { get; set; }

        string OnDisableNotificationSubject8 { get; set; }

        string OnDisableNotificationSubject9 { get; set; }

        string OnDisableNotificationTo { get; set; }
        string OnDisableNotificationTo1 { get; set; }
        string OnDisableNotificationTo2 { get; set; }
        string OnDisableNotificationTo3 { get; set; }
        string OnDisableNotificationTo4 { get; set; }
        string OnDisableNotificationTo5 { get; set; }
        string OnDisableNotificationTo6 { get; set; }
        string OnDisableNotificationTo7 { get; set; }

        string OnDisableNotificationTo8 { get; set; }

        /// <summary>
        /// Ends the disable block and the interface; the three blocks declare 210 notification
        /// members in all, 30 bool flags and 180 strings.
        /// </summary>
        string OnDisableNotificationTo9 { get; set; }
        #endregion
    }
}
