/*
 * Builds lists of Field descriptors by reflecting over the model classes behind each entity type,
 * so callers can offer fields for selection, user mapping or identity matching without hard-coded
 * property lists. Each builder picks a model type from the entity type and the source or target
 * string, creates an instance only to read its runtime type, filters the public properties by
 * marker attributes, takes display text from DisplayAttribute, and returns a sorted list.
 * SearchFields then narrows any of these lists by a keyword string through MatchKeywords. No state
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace RenreLin.Models
{
    public static class FieldService
    {
        /// <summary>
        /// Returns the Selectable fields for an entity type, plus a few pseudo-fields for Employee
        /// and Process. Employee, Person, Employment and Process need a source of "pro", "ready" or
        /// "onboarding", and Company only "pro" or "ready"; any other source leaves no model and
        /// the method returns null.
        /// </summary>
        public static List<Field> GetSelectableFields(string sourceType, string targetType, EntityTypes entityType)
        {
            IEnumerable<System.Reflection.PropertyInfo> entityFields = null;

            switch (entityType)
            {
                case Models.EntityTypes.Employee:
                    if (sourceType == "pro")
                    {
                        // One Employee class serves every source, so the source-specific marker
                        // attribute decides which properties count; the new instance is used only
                        // for its runtime type.
                        entityFields = new Employee(sourceType, targetType).GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Target.TALMENEXProField)));
                    }
                    else if (sourceType == "ready")
                    {
                        entityFields = new Employee(sourceType, targetType).GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Target.TALMENEXReadyField)));
                    }
                    else if (sourceType == "onboarding")
                    {
                        entityFields = new Employee(sourceType, targetType).GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Target.TALMENEXOnboardingField)));
                    }
                    break;

                case Models.EntityTypes.User:
                    // Any other target, including null, falls back to the AD user model.
                    if (targetType == "entra")
                    {
                        entityFields = new Models.Target.Entra.EntraUser(sourceType).GetType().GetProperties();
                    }
                    else
                    {
                        entityFields = new Models.Target.AD.ADUser(sourceType).GetType().GetProperties();
                    }
                    break;

                // Person, Employment and Company use a separate model class per source, and their
                // properties are filtered only by the Selectable check below.
                case Models.EntityTypes.Person:
                    if (sourceType == "pro")
                    {
                        entityFields = new Models.Source.Pro.Person().GetType().GetProperties();
                    }
                    else if (sourceType == "ready")
                    {
                        entityFields = new Models.Source.Ready.Person().GetType().GetProperties();
                    }
                    else if (sourceType == "onboarding")
                    {
                        entityFields = new Models.Source.Onboarding.Person().GetType().GetProperties();
                    }
                    break;

                case Models.EntityTypes.Employment:
                    if (sourceType == "pro")
                    {
                        entityFields = new Models.Source.Pro.Employment().GetType().GetProperties();
                    }
                    else if (sourceType == "ready")
                    {
                        entityFields = new Models.Source.Ready.Employment().GetType().GetProperties();
                    }
                    else if (sourceType == "onboarding")
                    {
                        entityFields = new Models.Source.Onboarding.Employment().GetType().GetProperties();
                    }
                    break;

                // All four org levels share one model and so return the same field set.
                case Models.EntityTypes.OrgLevel1:
                case Models.EntityTypes.OrgLevel2:
                case Models.EntityTypes.OrgLevel3:
                case Models.EntityTypes.OrgLevel4:
                    entityFields = new Models.Source.Pro.OrgLevel().GetType().GetProperties();
                    break;

                case Models.EntityTypes.Custom:
                    entityFields = new Models.Source.Ready.Custom().GetType().GetProperties();
                    break;

                case Models.EntityTypes.Location:
                    entityFields = new Models.Source.Pro.Location().GetType().GetProperties();
                    break;

                case Models.EntityTypes.Job:
                    entityFields = new Models.Source.Pro.Job().GetType().GetProperties();
                    break;

                case Models.EntityTypes.Project:
                    entityFields = new Models.Source.Pro.Project().GetType().GetProperties();
                    break;

                case Models.EntityTypes.AlternatePhones:
                    entityFields = new Models.Source.Pro.AlternatePhoneCollection("sample").GetType().GetProperties();
                    break;

                case Models.EntityTypes.SecondaryJobs:
                    entityFields = new Models.Source.Pro.SecondaryJobCollection("sample").GetType().GetProperties();
                    break;

                case Models.EntityTypes.Company:
                    if (sourceType == "pro")
                    {
                        entityFields = new Models.Source.Pro.Company().GetType().GetProperties();
                    }
                    else if (sourceType == "ready")
                    {
                        entityFields = new Models.Source.Ready.Company().GetType().GetProperties();
                    }
                    break;

                case Models.EntityTypes.ProvisioningItems:
                    entityFields = new Models.Source.Onboarding.ProvisioningItemCollection("sample").GetType().GetProperties();
                    break;

                case Models.EntityTypes.Process:
                    if (sourceType == "pro")
                    {
                        // Process, like Employee, filters by the source-specific marker, so a
                        // Selectable property without the marker for the chosen source is still
                        // skipped.
                        entityFields = new Models.ProcessLogging.Process().GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Target.TALMENEXProField)));
                    }
                    else if (sourceType == "ready")
                    {
                        entityFields = new Models.ProcessLogging.Process().GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Target.TALMENEXReadyField)));
                    }
                    else if (sourceType == "onboarding")
                    {
                        entityFields = new Models.ProcessLogging.Process().GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Target.TALMENEXOnboardingField)));
                    }
                    break;

                // Entity types without a model here have no selectable fields.
                default:
                    entityFields = new System.Reflection.PropertyInfo[0];
                    break;
            }

            var r = new List<Field>();
            // Null means the switch found no model for the source string; the empty array from the
            // default case instead yields an empty list.
            if (entityFields == null)
            {
                return null;
            }

            foreach (var ef in entityFields)
            {
                // Defaults are the raw property name, an empty description and order 0; a
                // DisplayAttribute replaces all three.
                var myFieldName = ef.Name;
                var myFieldDescription = string.Empty;
                int? myFieldOrder = 0;
                var attribs = ef.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                if (attribs != null)
                {
                    myFieldName = attribs.Name;
                    myFieldDescription = attribs.Description;
                    // GetOrder returns null when the attribute does not set Order, so the HasValue
                    // check below then leaves the Field's own Order as constructed.
                    myFieldOrder = attribs.GetOrder();
                }

                var selectFieldAttrib = ef.GetCustomAttributes(typeof(Target.Selectable), true).Cast<Target.Selectable>().SingleOrDefault();
                if (selectFieldAttrib != null)
                {
                    // The first argument is the declaring class name, which for an inherited
                    // property is the base class rather than the model picked above. The last two
                    // arguments, which GetMappableUserFields fills with the required and container
                    // flags, are both false here.
                    var f = new Field(ef.DeclaringType.Name, ef.Name, myFieldName, myFieldDescription, entityType, false, false);
                    if (myFieldOrder.HasValue)
                    {
                        f.Order = myFieldOrder;
                    }

                    r.Add(f);
                }
            }

            // Pseudo-fields are appended before sorting so they mix in with the real ones; Process
            // also gets "Ignore", still labelled with "Employee" as its class name.
            if (entityType == EntityTypes.Employee || entityType == EntityTypes.Process)
            {
                r.Add(new Field("Employee", "Ignore", "Ignore", "Ignore this condition or mapping", entityType, false, false));
            }

            if (entityType == EntityTypes.Employee)
            {
                // These names are call templates such as
                // AttributeChangedTo("attributeName","toValue"), not properties of Employee,
                // offered as special condition checks.
                r.Add(new Field("Employee", "AttributeChanged(\"attributeName\")", "Attribute Changed", "Special method to check if an attribute has changed", entityType, false, false));
                r.Add(new Field("Employee", "AttributeChangedTo(\"attributeName\",\"toValue\")", "Attribute Changed To", "Special method to check if an attribute has changed to a specific value", entityType, false, false));
                r.Add(new Field("Employee", "AttributeChangedFrom(\"attributeName\",\"fromValue\")", "Attribute Changed From", "Special method to check if an attribute has changed from a specific value", entityType, false, false));

                r.Add(new Field("Employee", "AddedToGroup(\"groupDistinguishedName\")", "Added to Group", "Special method to check if the user was added to a group", entityType, false, false));
                r.Add(new Field("Employee", "RemovedFromGroup(\"groupDistinguishedName\")", "Removed from Group", "Special method to check if the user was removed from a group", entityType, false, false));
            }

            // Custom keeps the DisplayAttribute order; every other type is sorted by display name,
            // e.g. "Attribute Changed" before "Ignore".
            if (entityType == EntityTypes.Default || entityType == EntityTypes.Custom)
            {
                return r.OrderBy(x => x.Order).ToList();
            }

            return r.OrderBy(x => x.DisplayName).ToList();
        }

        /// <summary>
        /// Returns the user properties that can be mapping targets: marked Mappable but not
        /// LinkMappable, never those marked OnEventRuleMappable, and those marked
        /// ProvisioningRuleMappable only when includeProvisioningRuleMappables is true. Each Field
        /// carries Mappable.Required and whether the property is ContainerFieldMappable.
        /// </summary>
        public static List<Field> GetMappableUserFields(string sourceType, string targetType, bool includeProvisioningRuleMappables = true)
        {
            Target.IUser user = null;
            if (targetType == "entra")
            {
                user = new Models.Target.Entra.EntraUser(sourceType);
            }
            else
            {
                user = new Models.Target.AD.ADUser(sourceType);
            }

            // The Mappable filter here is what lets the loop read mappableAttrib.Required without
            // a null check.
            var entityFields = user.GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(Target.Mappable)) && !Attribute.IsDefined(p, typeof(Target.LinkMappable)));

            var r = new List<Field>();

            foreach (var ef in entityFields)
            {
                var myFieldName = ef.Name;
                var myFieldDescription = string.Empty;
                var attribs = ef.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                if (attribs != null)
                {
                    myFieldName = attribs.Name;
                    myFieldDescription = attribs.Description;
                }


                var mappableAttrib = ef.GetCustomAttributes(typeof(Target.Mappable), true).Cast<Target.Mappable>().SingleOrDefault();
                var required = false;
                required = mappableAttrib.Required;

                var containerFieldMappableAttrib = ef.GetCustomAttributes(typeof(Target.ContainerFieldMappable), true).Cast<Target.ContainerFieldMappable>().SingleOrDefault();
                var isContainerFieldMappableAttrib = containerFieldMappableAttrib != null;


                var provisioningRuleMappableAttrib = ef.GetCustomAttributes(typeof(Target.ProvisioningRuleMappable), true).Cast<Target.ProvisioningRuleMappable>().SingleOrDefault();
                var isProvisioningRuleMappableAttrib = provisioningRuleMappableAttrib != null;


                var eventDrivenRuleMappableAttrib = ef.GetCustomAttributes(typeof(Target.OnEventRuleMappable), true).Cast<Target.OnEventRuleMappable>().SingleOrDefault();
                var isEventDrivenRuleMappableAttrib = eventDrivenRuleMappableAttrib != null;

                if (!isEventDrivenRuleMappableAttrib)//exclude all
                {
                    if (includeProvisioningRuleMappables)//include all
                    {
                        // Underscores become hyphens, e.g. a property Foo_Bar yields the field
                        // name Foo-Bar, which a C# property name cannot hold directly; the final
                        // sort uses this hyphenated name, not the display name.
                        var f = new Field(ef.DeclaringType.Name, ef.Name.Replace("_", "-"), myFieldName, myFieldDescription, EntityTypes.User, required, isContainerFieldMappableAttrib);
                        r.Add(f);
                    }
                    else
                    {
                        if (!isProvisioningRuleMappableAttrib)//exclude provisioning
                        {
                            var f = new Field(ef.DeclaringType.Name, ef.Name.Replace("_", "-"), myFieldName, myFieldDescription, EntityTypes.User, required, isContainerFieldMappableAttrib);
                            r.Add(f);
                        }
                    }
                }
            }

            return r.OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Returns user properties usable for identity matching: marked FieldMappable or
        /// LinkMappable, except the one named ResetPassword and any marked ContainerFieldMappable.
        /// Required is always false, and the container flag passed is always false because such
        /// properties were skipped.
        /// </summary>
        public static List<Field> GetIdentityMatchMappableUserFields(string sourceType, string targetType)
        {
            Target.IUser user = null;
            if (targetType == "entra")
            {
                user = new Models.Target.Entra.EntraUser(sourceType);
            }
            else
            {
                user = new Models.Target.AD.ADUser(sourceType);
            }

            // ResetPassword is excluded by name, so renaming that property would let it through.
            var entityFields = user.GetType().GetProperties().Where(p => (Attribute.IsDefined(p, typeof(Target.FieldMappable)) || Attribute.IsDefined(p, typeof(Target.LinkMappable))) && p.Name != "ResetPassword");

            var r = new List<Field>();

            foreach (var ef in entityFields)
            {
                var myFieldName = ef.Name;
                var myFieldDescription = string.Empty;
                var attribs = ef.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                if (attribs != null)
                {
                    myFieldName = attribs.Name;
                    myFieldDescription = attribs.Description;
                }

                var containerFieldMappableAttrib = ef.GetCustomAttributes(typeof(Target.ContainerFieldMappable), true).Cast<Target.ContainerFieldMappable>().SingleOrDefault();
                var isContainerFieldMappableAttrib = containerFieldMappableAttrib != null;

                if (!isContainerFieldMappableAttrib)
                {
                    var f = new Field(ef.DeclaringType.Name, ef.Name.Replace("_", "-"), myFieldName, myFieldDescription, EntityTypes.User, false, isContainerFieldMappableAttrib);
                    r.Add(f);
                }
            }

            return r.OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// A field matches when any one of Name, DisplayName, Description or FullPath contains
        /// every space-separated keyword, ignoring case; matches are reordered by FullPath. A null,
        /// empty or whitespace term returns the same list instance unfiltered, while a term
        /// matching nothing returns null rather than an empty list.
        /// </summary>
        public static List<Field> SearchFields(List<Field> fields, string searchTerm)
        {
            if (string.IsNullOrWhiteSpace(searchTerm))
            {
                return fields;
            }

            var r = new List<Field>();

            // All keywords must fall in one property: "given mail" matches a DisplayName holding
            // both words, but not "given" in DisplayName with "mail" only in Description.
            r.AddRange(fields.Where(v => MatchKeywords(searchTerm, v.Name) || MatchKeywords(searchTerm, v.DisplayName) || MatchKeywords(searchTerm, v.Description) || MatchKeywords(searchTerm, v.FullPath)).Select(v => v).ToList());

            if (r.Count == 0)
            {
                return null;
            }

            return r.OrderBy(x => x.FullPath).ToList();
        }

        /// <summary>
        /// Null text never matches. Repeated spaces give no empty keywords, so "a  b" yields the
        /// two keywords "a" and "b".
        /// </summary>
        private static bool MatchKeywords(string keyWord, string text)
        {
            if (text == null)
            {
                return false;
            }

            var multipleKeyWords = keyWord.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().ToLower());

            multipleKeyWords.Any(t => text.ToLower().Contains(t));

            // All over an empty keyword list would return true; SearchFields prevents that by
            // returning early for blank terms.
            return multipleKeyWords.All(t => text.ToLower().Contains(t));
        }
    }
}
