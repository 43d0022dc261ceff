/*
 * Groups the Mapping rows for one notification Type and picks out each role by a prefix of
 * LDAPAttribute built as Type + "Notification" + role name. The summary getters Condition, To and
 * Subject read the picked row and show either its Expression or a count of its conditions. Each
 * lookup rescans Mappings on every call, takes the first match in list order and returns null when
 * nothing matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace RenreLin.Models.Notification
{
    public class NotificationMappings
    {
        public string Type { get; set; }

        public string PrettyType
        {
            // Replaces every "On" in Type, so "OnCreate" reads "On Create".
            get { return Type.Replace("On", "On "); }
        }

        public string Condition 
        { 
            get 
            {
                // A row with conditions is summarised by its count, e.g. three conditions show "3
                // conditions..."; otherwise its single Expression is shown. To and Subject below
                // follow the same rule.
                if (ConditionMapping.HasConditions)
                    return string.Format("{0} conditions...", ConditionMapping.Conditions.Count);
            
                return ConditionMapping.Expression;
            }
        }

        public string To
        {
            get 
            {
                if (ToMapping.HasConditions)
                    return string.Format("{0} conditions...", ToMapping.Conditions.Count);

                return ToMapping.Expression;
            }
        }

        public string Subject
        {
            get 
            {
                if (SubjectMapping.HasConditions)
                    return string.Format("{0} conditions...", SubjectMapping.Conditions.Count);

                return SubjectMapping.Expression;
            }
        }


        /// <summary>
        /// Prefix matching would also match the From, To, CC, Subject and Body rows, so those
        /// rows are excluded here.
        /// </summary>
        public Mapping ConditionMapping 
        {
            // For Type "OnCreate", a row named "OnCreateNotificationFrom" is rejected, and so is
            // "OnCreateNotificationBodyType" because it starts with "Body", while a row with no
            // role suffix is kept.
            get { return Mappings.Where(x => x.LDAPAttribute.StartsWith(Type + "Notification") && !new[] { "From", "To", "CC", "Subject", "Body" }.Any(s => x.LDAPAttribute.StartsWith(Type + "Notification" + s))).FirstOrDefault(); }
        }

        public Mapping FromMapping
        {
            get { return Mappings.Where(x => x.LDAPAttribute.StartsWith(Type + "NotificationFrom")).FirstOrDefault(); }
        }

        public Mapping ToMapping
        {
            get { return Mappings.Where(x => x.LDAPAttribute.StartsWith(Type + "NotificationTo")).FirstOrDefault(); }
        }

        public Mapping CCMapping
        {
            get { return Mappings.Where(x => x.LDAPAttribute.StartsWith(Type + "NotificationCC")).FirstOrDefault(); }
        }

        public Mapping SubjectMapping
        {
            get { return Mappings.Where(x => x.LDAPAttribute.StartsWith(Type + "NotificationSubject")).FirstOrDefault(); }
        }

        /// <summary>
        /// "NotificationBody" is also a prefix of "NotificationBodyType", so the body-type row is
        /// excluded here.
        /// </summary>
        public Mapping BodyMapping
        {
            get { return Mappings.Where(x => x.LDAPAttribute.StartsWith(Type + "NotificationBody") && !x.LDAPAttribute.StartsWith(Type + "NotificationBodyType")).FirstOrDefault(); }
        }

        public Mapping BodyTypeMapping
        {
            get { return Mappings.Where(x => x.LDAPAttribute.StartsWith(Type + "NotificationBodyType")).FirstOrDefault(); }
        }

        public List<Mapping> Mappings { get; set; }

        public NotificationMappings()
        {
            // Starting with an empty list lets the Mapping lookups run before any rows are added;
            // they then return null.
            Mappings = new List<Mapping>();
        }
    }
}
