/*
 * Describes one attribute mapping from a source kind such as "pro", "ready" or "onboarding" to a
 * target user attribute, where a TargetType of "entra" selects EntraUser and any other value
 * selects ADUser. Most metadata is not stored but worked out on each read: a fresh user object is
 * built, the property named by LDAPAttribute is found by reflection, and its Mappable or
 * DisplayAttribute supplies the answer, while "OnCompleteNotification" attributes are looked up on
 * Process instead. The value to apply is either the plain Expression text or, once Conditions
 * exist, a chained ternary built from them. Condition edits raise change flags, and ShadowCopy and
 * Load copy state between instances.
 */
using RenreLin.Models.ProcessLogging;
using RenreLin.Models.Target;
using RenreLin.Models.Target.AD;
using RenreLin.Models.Target.Entra;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text;

namespace RenreLin.Models
{
    /// <summary>
    /// Many computed properties below repeat the same reflection lookup, so renaming a property on
    /// EntraUser or ADUser makes their user branch quietly return its fallback value instead of
    /// throwing.
    /// </summary>
    public class Mapping
    {
        // Class
        private string expression;
        /// <summary>
        /// Explicit group id. While it is null, GroupId reads GroupDistinguishedName instead.
        /// </summary>
        private string groupId;
        /// <summary>
        /// Explicit change flag set by the condition-editing methods. ConditionsChanged also
        /// reports true when any condition reports HasChanges, whatever this field holds.
        /// </summary>
        private bool conditionsChanged;

        /// <summary>
        /// Returns Name as it is, so a mapping with no Name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        // Core
        public string SourceType { get; set; }
        /// <summary>
        /// Compared only against "entra". Any other value, including null, picks ADUser in the
        /// lookups below.
        /// </summary>
        public string TargetType { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Custom mappings sort at 500. OnCompleteNotification mappings, and attributes whose
        /// property or Mappable is not found, sort at 0. All others take Mappable.ProcessingOrder.
        /// The lookup always builds the "pro" form of the user type, whatever SourceType is.
        /// </summary>
        public int ProcessingOrder
        {
            get
            {
                if (IsCustom)
                {
                    return 500;
                }

                if(LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return 0;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser("pro");
                }
                else
                {
                    user = new ADUser("pro");
                }

                // C# property names cannot hold hyphens, so an attribute written as "a-b" is
                // looked up as the property "a_b". GetProperty by name alone matches public
                // properties with a case-sensitive comparison, so "Title" and "title" are
                // different keys.
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    // notifications
                    return 0;
                }

                // SingleOrDefault gives null when the property has no Mappable, and throws if it
                // carries more than one.
                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();

                if (mappable == null)
                {
                    return 0;
                }

                return mappable.ProcessingOrder;
            }
        }
        /// <summary>
        /// Name is also used as a key. Several properties compare it by exact text against
        /// "Identity", "Ignore Group Mappings", "Ignore Field Mappings" and "Remove from All
        /// Groups".
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Custom mappings get generated text; for example, LDAPAttribute "title" gives "User title
        /// attribute". The two group-rule names get fixed sentences. OnCompleteNotification
        /// mappings use the DisplayAttribute on Process, and everything else uses the
        /// DisplayAttribute on the user property. If that property or attribute is not found, the
        /// result is an empty string.
        /// </summary>
        public string Description
        {
            get
            {
                if (IsCustom)
                {
                    return "User " + LDAPAttribute + " attribute";
                }

                if (Name == "Ignore Group Mappings")
                {
                    return "Set the qualifying condition for when to ignore all the group mappings";
                }

                if (Name == "Remove from All Groups")
                {
                    return "Set the qualifying condition for when to remove a user from all security/distribution groups";
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    // Only the OnCompleteNotification prefix is routed to Process. This branch
                    // expects Process to declare the matching property with a DisplayAttribute,
                    // because neither lookup result is checked for null before use.
                    Process process = new Process();
                    PropertyInfo propertyInfo = process.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                    DisplayAttribute displayAttribute = propertyInfo.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                    return displayAttribute.Description;
                }

                // Like ProcessingOrder, this builds the "pro" form of the user type. ShortName and
                // most later properties build the user from SourceType instead.
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser("pro");
                }
                else
                {
                    user = new ADUser("pro");
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return string.Empty;
                }
                
                DisplayAttribute attribute = property.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                if(attribute == null)
                {
                    return string.Empty;
                }    

                return attribute.Description;
            }
        }
        /// <summary>
        /// The two group-rule mappings return 1 and all others return 99, so an ascending sort on
        /// this value places those two first.
        /// </summary>
        public int OrderIndex
        {
            get
            {
                if(Name == "Ignore Group Mappings" || Name == "Remove from All Groups")
                {
                    return 1;
                }

                return 99;
            }
        }
        /// <summary>
        /// Follows the same path as Description but reads ShortName. It has no special text for the
        /// two group-rule names, so those resolve through the user property lookup like any other
        /// attribute.
        /// </summary>
        public string ShortName
        {
            get
            {
                if (IsCustom)
                {
                    return "User " + LDAPAttribute + " attribute";
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    Process process = new Process();
                    PropertyInfo propertyInfo = process.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                    DisplayAttribute displayAttribute = propertyInfo.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                    return displayAttribute.ShortName;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return string.Empty;
                }
                
                DisplayAttribute attribute = property.GetCustomAttributes(typeof(DisplayAttribute), true).Cast<DisplayAttribute>().SingleOrDefault();
                if(attribute == null)
                {
                    return string.Empty;
                }    

                return attribute.ShortName;
            }
        }
        /// <summary>
        /// Key for every reflection lookup and for classifying the mapping. It must be non-null
        /// before most computed properties are read, because they call StartsWith, Contains or
        /// Replace on it directly.
        /// </summary>
        public string LDAPAttribute { get; set; }
        /// <summary>
        /// For a custom mapping, CustomDataType "String", "Boolean", "DateTime", "Integer" or
        /// "Large Integer" maps to the matching result type. Any other value falls through to the
        /// notification and user-property lookups below, which end in StringResult when nothing is
        /// found.
        /// </summary>
        public ExpressionResultTypes ExpressionResultType
        {
            get
            {
                if (IsCustom)
                {
                    if (CustomDataType == "String")
                    {
                        return ExpressionResultTypes.StringResult;
                    }
                    else if (CustomDataType == "Boolean")
                    {
                        return ExpressionResultTypes.BoolResult;
                    }
                    else if (CustomDataType == "DateTime")
                    {
                        return ExpressionResultTypes.DateTimeResult;
                    }
                    else if (CustomDataType == "Integer")
                    {
                        return ExpressionResultTypes.IntegerResult;
                    }
                    else if (CustomDataType == "Large Integer")
                    {
                        return ExpressionResultTypes.LargeIntegerResult;
                    }
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    // Needs Process to carry a Mappable on the named property, because the
                    // attribute is read without a null check.
                    Process process = new Process();
                    PropertyInfo propertyInfo = process.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                    Mappable mappable = propertyInfo.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                    return mappable.ExpressionResultType;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return ExpressionResultTypes.StringResult;
                }
                Mappable mappable2 = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable2 == null)
                {
                    return ExpressionResultTypes.StringResult;
                }
                return mappable2.ExpressionResultType;
            }
        }
        /// <summary>
        /// Returns false for custom mappings, onboarding sources, OnCompleteNotification
        /// attributes, and attributes whose property or Mappable is not found. Only a Mappable that
        /// sets AllowSourceOfTruthChange can make this true.
        /// </summary>
        public bool AllowSourceOfTruthChange
        {
            get
            {
                if (IsCustom)
                {
                    return false;
                }

                if (SourceType == "onboarding")
                {
                    return false;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return false;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }

                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                return mappable.AllowSourceOfTruthChange;
            }
        }
        /// <summary>
        /// Custom mappings and attributes that cannot be resolved count as Field.
        /// OnCompleteNotification mappings count as Rule. Otherwise the Mappable decides.
        /// </summary>
        public AttributeTypes AttributeType
        {
            get
            {
                if (IsCustom)
                {
                    return AttributeTypes.Field;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return AttributeTypes.Rule;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return AttributeTypes.Field;
                }

                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return AttributeTypes.Field;
                }
                return mappable.AttributeType;
            }
        }
        /// <summary>
        /// Matches AttributeType == Field for custom and annotated attributes. It differs when the
        /// property or Mappable is not found: AttributeType then says Field, while this returns
        /// false.
        /// </summary>
        public bool IsField
        {
            get
            {
                if (IsCustom)
                {
                    return true;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return false;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }

                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                if (mappable.AttributeType == AttributeTypes.Field)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Checks neither IsCustom nor the notification prefix first. A custom mapping's answer
        /// therefore depends only on whether the user type has a property of that name marked
        /// FieldLogic.
        /// </summary>
        public bool IsFieldLogic
        {
            get
            {
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }

                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                if (mappable.AttributeType == AttributeTypes.FieldLogic)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Uses the same lookup as IsFieldLogic, with no custom or notification checks. An
        /// OnCompleteNotification mapping is Rule by AttributeType but reads false here unless the
        /// user type has a property of that name.
        /// </summary>
        public bool IsRule
        {
            get
            {
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }
                
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }
                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                if (mappable.AttributeType == AttributeTypes.Rule)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Custom mappings report their stored CustomIsMultiValued flag. Others report the Mappable
        /// flag, with false for OnCompleteNotification attributes and attributes that cannot be
        /// resolved.
        /// </summary>
        public bool IsMultiValue
        {
            get
            {
                if (IsCustom)
                {
                    return CustomIsMultiValued;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return false;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }
                
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }
                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                return mappable.IsMultiValue;
            }
        }
        /// <summary>
        /// Exact, case-sensitive match, the same test SetType uses to type a mapping as "group".
        /// </summary>
        public bool IsGroup
        {
            get
            {
                return (LDAPAttribute == "Group");
            }
        }
        /// <summary>
        /// Finds the four notification names anywhere in LDAPAttribute, while SetType needs them at
        /// the start. For example, "xOnUpdateNotification" counts as a notification here but is
        /// typed "field" by SetType.
        /// </summary>
        public bool IsNotification
        {
            get
            {
                if (LDAPAttribute.Contains("OnInsertNotification")
                    || LDAPAttribute.Contains("OnUpdateNotification")
                    || LDAPAttribute.Contains("OnDisableNotification")
                    || LDAPAttribute.Contains("OnCompleteNotification"))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// False for custom mappings, OnCompleteNotification attributes and attributes that cannot
        /// be resolved. Otherwise the Mappable's Required flag is returned.
        /// </summary>
        public bool Required
        {
            get
            {
                if (IsCustom)
                {
                    return false;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return false;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }
                
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }
                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                return mappable.Required;
            }
        }
        /// <summary>
        /// The defaults lean opposite ways. Custom and OnCompleteNotification mappings return true,
        /// while a property or Mappable that is not found returns false.
        /// </summary>
        public bool ApplyEmptyExpressionResult
        {
            get
            {
                if (IsCustom)
                {
                    return true;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return true;
                }
                
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }
                
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }
                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                return mappable.ApplyEmptyExpressionResult;
            }
        }
        /// <summary>
        /// Custom mappings have no default and return null. OnCompleteNotification defaults come
        /// from the Mappable on Process, which must be present because it is not null-checked.
        /// Other attributes read the Mappable on the user property and return null when it cannot
        /// be found.
        /// </summary>
        public string EmptyExpressionDefaultValue
        {
            get
            {
                if (IsCustom)
                {
                    return null;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    Process process = new Process();
                    PropertyInfo propertyInfo = process.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                    Mappable mappable = propertyInfo.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                    return mappable.EmptyExpressionDefaultValue;
                }
                
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }
                
                PropertyInfo property;
                // Three fixed names read their Mappable from the IgnoreGroupMappings property
                // rather than from LDAPAttribute, so all three share whatever default that
                // property declares.
                if (Name == "Ignore Field Mappings")
                {
                    property = user.GetType().GetProperty("IgnoreGroupMappings");
                    if (property == null)
                    {
                        return null;
                    }
                }
                else if (Name == "Ignore Group Mappings")
                {
                    property = user.GetType().GetProperty("IgnoreGroupMappings");
                    if (property == null)
                    {
                        return null;
                    }
                }
                else if (Name == "Remove from All Groups")
                {
                    property = user.GetType().GetProperty("IgnoreGroupMappings");
                    if (property == null)
                    {
                        return null;
                    }
                }
                else
                {
                    property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                    if (property == null)
                    {
                        return null;
                    }
                }
                Mappable mappable2 = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable2 == null)
                {
                    return null;
                }
                return mappable2.EmptyExpressionDefaultValue;
            }
        }
        /// <summary>
        /// False for custom mappings, OnCompleteNotification attributes and attributes that cannot
        /// be resolved. Otherwise the Mappable's RemoveWhiteSpace flag is returned.
        /// </summary>
        public bool RemoveWhiteSpace
        {
            get
            {
                if (IsCustom)
                {
                    return false;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return false;
                }
                
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }
                
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }
                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return false;
                }
                return mappable.RemoveWhiteSpace;
            }
        }
        /// <summary>
        /// Returns 0 for custom mappings, OnCompleteNotification attributes and attributes that
        /// cannot be resolved, so callers cannot tell those cases from a Mappable that declares 0.
        /// </summary>
        public int MaxLength
        {
            get
            {
                if (IsCustom)
                {
                    return 0;
                }

                if (LDAPAttribute.StartsWith("OnCompleteNotification"))
                {
                    return 0;
                }
                
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }
                
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return 0;
                }
                Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (mappable == null)
                {
                    return 0;
                }
                return mappable.MaxLength;
            }
        }

        // User Mapping
        public string Expression
        {
            // With any conditions present, the stored text is ignored and a ternary is built from
            // Conditions, ending in false for boolean results and in the literal null otherwise.
            // For example, conditions (a, x) and (b, y) on a string mapping read as "(a)? x:(b)?
            // y:null".
            get
            {
                if (HasConditions)
                {
                    if (this.ExpressionResultType == ExpressionResultTypes.BoolResult)
                    {
                        return ToTernary(false);
                    }
                    // The cast selects the string overload, whose null fallback is written as the
                    // text "null".
                    return ToTernary((string)null);
                }
                
                return expression;
            }
            // The setter stores text as given even while conditions exist. That text only shows
            // again once Conditions is emptied or set to null.
            set => expression = value;
        }
        /// <summary>
        /// Short text for display. A mapping named "Identity" shows its identity count, such as "3
        /// identity expressions...", with null Identities counted as 0. A conditioned mapping shows
        /// "N conditions...". Otherwise the stored expression or an empty string is shown, never
        /// the ternary.
        /// </summary>
        public string DisplayExpression
        {
            get
            {
                if (Name == "Identity")
                {
                    return string.Format("{0} identity expressions...", this.Identities?.Count ?? 0);
                }
                if (HasConditions)
                {
                    return string.Format("{0} conditions...", this.Conditions.Count);
                }
                if (expression == null)
                {
                    return string.Empty;
                }
                return expression;
            }
        }
        /// <summary>
        /// Custom mappings skip most reflection and take their metadata from CustomDataType and
        /// CustomIsMultiValued instead.
        /// </summary>
        public bool IsCustom { get; set; }
        public string CustomDataType { get; set; }
        public bool CustomIsMultiValued { get; set; }
        public int SourceOfTruth { get; set; } // target only
        /// <summary>
        /// Trims the name and then removes every space, including inner ones; for example, "
        /// Display Name " becomes "DisplayName". A null Name throws.
        /// </summary>
        public string SourceOfTruthName
        {
            get
            {
                return this.Name.Trim().Replace(" ", "");
            }
        }
        public string GroupDistinguishedName { get; set; }
        /// <summary>
        /// Falls back to GroupDistinguishedName while no id has been set. Assigning null restores
        /// the fallback, but an empty string does not.
        /// </summary>
        public string GroupId
        {
            get => groupId is null ? GroupDistinguishedName : groupId;
            set
            {
                groupId = value;
            }
        } // target only
        public bool GroupAddOnly { get; set; } // target only
        public BindingList<IdentityExpression> Identities { get; set; }
        public bool HasIdentities
        {
            get
            {
                return (Identities != null && Identities.Count > 0);
            }
        }
        public BindingList<Condition> Conditions { get; set; }
        /// <summary>
        /// Null and empty lists both count as having no conditions. This is the test that switches
        /// Expression between the stored text and the ternary form.
        /// </summary>
        public bool HasConditions
        {
            get
            {
                return (this.Conditions != null && Conditions.Count > 0);
            }
        }
        public BindingList<IdentityMatchExpression> IdentityMatchExpressions { get; set; } // onboarding only
        public bool HasIdentityMatchExpressions
        {
            get
            {
                return (IdentityMatchExpressions != null && IdentityMatchExpressions.Count > 0);
            }
        }
        /// <summary>
        /// Joins the entries as "attribute = expression" separated by ", "; two entries give "a =
        /// x, b = y". Both null and empty lists yield an empty string.
        /// </summary>
        public string IdentityMatchExpressionsPretty
        {
            get
            {
                if(IdentityMatchExpressions == null)
                {
                    return string.Empty;
                }

                string result = "";
                foreach(IdentityMatchExpression iME in IdentityMatchExpressions)
                {
                    result = result + iME.LDAPAttribute + " = " + iME.Expression + ", ";
                }
                
                if (string.IsNullOrWhiteSpace(result))
                {
                    return string.Empty;
                }

                // Drops the trailing ", " added after the last entry. An empty list never reaches
                // this line, because its result is blank.
                return result.Substring(0, result.Length - 2);
            }
        }
        /// <summary>
        /// Set by SetDefaultIdentityMatches. Neither ShadowCopy nor Load copies it.
        /// </summary>
        public bool IdentityMatchChanged { get; set; }
        [JsonIgnore]
        public bool ConditionsChanged
        {
            // Not serialized. Reading returns true when the explicit flag is set or when any
            // condition reports HasChanges, so assigning false does not make it read false while a
            // condition still has changes.
            get
            {
                if(conditionsChanged)
                {
                    return true;
                }
                if (Conditions != null)
                {
                    foreach (Condition condition in Conditions)
                    {
                        if (condition.HasChanges)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            set
            {
                conditionsChanged = value;
            }
        }

        // Page Only
        public bool Selected { get; set; }
        public bool Valid { get; set; }
        /// <summary>
        /// Not serialized and rebuilt on each read, so edits to the returned list are not kept.
        /// </summary>
        [JsonIgnore]
        public List<SuggestedExpression> SuggestedExpressions
        {
            get
            {
                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser("pro");
                }
                else
                {
                    user = new ADUser("pro");
                }
                
                // Suggestions are always read from the "pro" form of the user type. Any source
                // other than "pro" gets the Ready suggestions. A missing property gives no
                // suggestions.
                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                List<SuggestedExpression> results = new List<SuggestedExpression>();
                if (property == null)
                {
                    return results;
                }
                if (SourceType == "pro")
                {
                  // Cast needs every matched attribute to be a SuggestedExpression, otherwise it
                  // throws while the list is built.
                  results = property.GetCustomAttributes(typeof(TALMENEXProSuggestedExpression), true).Cast<SuggestedExpression>().ToList();
                }
                else
                {
                  results = property.GetCustomAttributes(typeof(TALMENEXReadySuggestedExpression), true).Cast<SuggestedExpression>().ToList();
                }
                return results;
            }
        }

        // Process Only
        public string Type { get; set; }
        /// <summary>
        /// Both constructors that take arguments set this to true, so a ShadowCopy result starts
        /// enabled whatever the original held.
        /// </summary>
        public bool Enabled { get; set; }
        public int Priority { get; set; }
        public string Notes { get; set; }

        // UI Only
        public bool IsMailSourceOfTruth
        {
            // True only when the user property carries the MailSourceOfTruth marker. There is no
            // notification check, so a notification attribute answers false unless the user type
            // has such a property, and more than one marker makes SingleOrDefault throw.
            get
            {
                if (IsCustom)
                {
                    return false;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }
                return (property.GetCustomAttributes(typeof(MailSourceOfTruth), true).Cast<MailSourceOfTruth>().SingleOrDefault() != null);
            }
        }
        public bool IsTelephoneNumberSourceOfTruth
        {
            // Same test as IsMailSourceOfTruth, using the TelephoneNumberSourceOfTruth marker.
            get
            {
                if (IsCustom)
                {
                    return false;
                }

                IUser user;
                if (TargetType == "entra")
                {
                    user = new EntraUser(SourceType);
                }
                else
                {
                    user = new ADUser(SourceType);
                }

                PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
                if (property == null)
                {
                    return false;
                }
                return (property.GetCustomAttributes(typeof(TelephoneNumberSourceOfTruth), true).Cast<TelephoneNumberSourceOfTruth>().SingleOrDefault() != null);
            }
        }

        // Constructors
        public Mapping()
        {
        }
        /// <summary>
        /// SetType runs after LDAPAttribute is assigned and throws on a null ldapAttribute. The
        /// Expression setter only stores the text, and Enabled starts true.
        /// </summary>
        public Mapping(string sourceType, string targetType, string name, string ldapAttribute, string expression)
        {
            SourceType = sourceType;
            TargetType = targetType;
            Name = name;
            LDAPAttribute = ldapAttribute;
            Expression = expression;
            SetType(ldapAttribute);
            Enabled = true;
        }
        /// <summary>
        /// Same as the five-argument constructor, but the stored expression is left null.
        /// </summary>
        public Mapping(string sourceType, string targetType, string name, string ldapAttribute)
        {
            SourceType = sourceType;
            TargetType = targetType;
            Name = name;
            LDAPAttribute = ldapAttribute;
            SetType(ldapAttribute);
            Enabled = true;
        }
        /// <summary>
        /// Classifies by prefix. An attribute beginning "OnUpdateNotification" becomes
        /// "notification", exactly "Group" becomes "group", and anything else becomes "field".
        /// </summary>
        private void SetType(string ldapAttribute)
        {
            if (ldapAttribute.StartsWith("OnInsertNotification")
                || ldapAttribute.StartsWith("OnUpdateNotification")
                || ldapAttribute.StartsWith("OnDisableNotification")
                || ldapAttribute.StartsWith("OnCompleteNotification"))
            {
                Type = "notification";
            }
            else if (ldapAttribute == "Group")
            {
                Type = "group";
            }
            else
            {
                Type = "field";
            }
        }
        /// <summary>
        /// Seeds Expression and Conditions from the attributes on the user property that belong to
        /// SourceType. An attribute with Expression text overwrites Expression, and an all-blank
        /// attribute sets it to "". An attribute with only When/Then adds a Condition. Later
        /// attributes win, and conditions are appended to any already present, so a second call
        /// adds them again. Other source types change nothing.
        /// </summary>
        public void SetDefaultExpression()
        {
            IUser user;
            if (TargetType == "entra")
            {
                user = new EntraUser(SourceType);
            }
            else
            {
                user = new ADUser(SourceType);
            }
            
            PropertyInfo property = user.GetType().GetProperty(LDAPAttribute.Replace("-", "_"));
            if (property != null)
            {
                if (SourceType == "pro")
                {
                    List<TALMENEXProDefaultExpression> expressions = property.GetCustomAttributes(typeof(TALMENEXProDefaultExpression), true).Cast<TALMENEXProDefaultExpression>().ToList();
                    if (expressions == null || expressions.Count == 0)
                    {
                        // With no source-specific attribute, the Mappable's DefaultExpression is
                        // used. The property must then carry a Mappable, because it is read
                        // without a null check.
                        Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                        this.Expression = mappable.DefaultExpression;
                    }
                    foreach (TALMENEXProDefaultExpression expression in expressions)
                    {
                        if (!string.IsNullOrWhiteSpace(expression.Expression))
                        {
                            this.Expression = expression.Expression;
                        }
                        else if (string.IsNullOrWhiteSpace(expression.Expression) && string.IsNullOrWhiteSpace(expression.WhenExpression) && string.IsNullOrWhiteSpace(expression.ThenExpression))
                        {
                            this.Expression = "";
                        }
                        else
                        {
                            if (Conditions == null)
                            {
                                Conditions = new BindingList<Condition>();
                            }
                            // Adding a condition makes the Expression getter return the ternary
                            // form; When "a" with Then "b" reads as "(a)? b:null" for a string
                            // mapping. Unlike AddCondition, this does not set the change flag.
                            Conditions.Add(new Condition(expression.WhenExpression, expression.ThenExpression));
                        }
                    }
                }
                else if (SourceType == "ready")
                {
                    // Same steps as the pro branch, using the Ready default attributes.
                    List<TALMENEXReadyDefaultExpression> expressions = property.GetCustomAttributes(typeof(TALMENEXReadyDefaultExpression), true).Cast<TALMENEXReadyDefaultExpression>().ToList();
                    if (expressions == null || expressions.Count == 0)
                    {
                        Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                        this.Expression = mappable.DefaultExpression;
                    }
                    foreach (TALMENEXReadyDefaultExpression expression in expressions)
                    {
                        if (!string.IsNullOrWhiteSpace(expression.Expression))
                        {
                            this.Expression = expression.Expression;
                        }
                        else if (string.IsNullOrWhiteSpace(expression.Expression) && string.IsNullOrWhiteSpace(expression.WhenExpression) && string.IsNullOrWhiteSpace(expression.ThenExpression))
                        {
                            this.Expression = "";
                        }
                        else
                        {
                            if (Conditions == null)
                            {
                                Conditions = new BindingList<Condition>();
                            }
                            Conditions.Add(new Condition(expression.WhenExpression, expression.ThenExpression));
                        }
                    }
                }
                else if (SourceType == "onboarding")
                {
                    // Same steps as the pro branch, using the Onboarding default attributes.
                    List<TALMENEXOnboardingDefaultExpression> expressions = property.GetCustomAttributes(typeof(TALMENEXOnboardingDefaultExpression), true).Cast<TALMENEXOnboardingDefaultExpression>().ToList();
                    if (expressions == null || expressions.Count == 0)
                    {
                        Mappable mappable = property.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                        this.Expression = mappable.DefaultExpression;
                    }
                    foreach (TALMENEXOnboardingDefaultExpression expression in expressions)
                    {
                        if (!string.IsNullOrWhiteSpace(expression.Expression))
                        {
                            this.Expression = expression.Expression;
                        }
                        else if (string.IsNullOrWhiteSpace(expression.Expression) && string.IsNullOrWhiteSpace(expression.WhenExpression) && string.IsNullOrWhiteSpace(expression.ThenExpression))
                        {
                            this.Expression = "";
                        }
                        else
                        {
                            if (Conditions == null)
                            {
                                Conditions = new BindingList<Condition>();
                            }
                            Conditions.Add(new Condition(expression.WhenExpression, expression.ThenExpression));
                        }
                    }
                }
            }
            else
            {
                // When the user type has no such property, the stored expression is cleared to an
                // empty string and any conditions are left as they were.
                this.Expression = string.Empty;
            }
        }
        /// <summary>
        /// Writes each condition as "(When)? Then:" in list order and then appends the fallback;
        /// one condition (a, x) with fallback "z" gives "(a)? x:z", and no conditions give just the
        /// fallback. Conditions must be non-null because it is enumerated directly, and Expression
        /// only calls this when HasConditions holds.
        /// </summary>
        public string ToTernary(string falseResult = null)
        {
            // initialize
            StringBuilder returnVal = new StringBuilder();

            // if conditions
            foreach (Condition condition in Conditions)
            {
                returnVal = returnVal.Append("(" + condition.When + ")? " + condition.Then + ":");
            }

            if (falseResult == null)
            {
                falseResult = "null";
            }

            return returnVal.Append(falseResult).ToString();
        }
        public string ToTernary(bool falseResult = false)
        {
            // initialize
            StringBuilder returnVal = new StringBuilder();

            // if conditions
            foreach (Condition condition in Conditions)
            {
                    returnVal = returnVal.Append("(" + condition.When + ")? " + condition.Then + ":");
            }

            // The boolean fallback is written in lower case, so one condition (a, true) gives
            // "(a)? true:false".
            return returnVal.Append(falseResult.ToString().ToLower()).ToString();
        }
        /// <summary>
        /// Creates the list on first use and marks conditions as changed. From then on, Expression
        /// returns the ternary form.
        /// </summary>
        public void AddCondition(Condition condition)
        {
            if (Conditions == null)
            {
                Conditions = new BindingList<Condition>();
            }
            Conditions.Add(condition);
            ConditionsChanged = true;
        }
        public void RemoveCondition(Condition condition)
        {
            if (Conditions == null)
            {
                Conditions = new BindingList<Condition>();
            }
            // BindingList.Remove does nothing when the condition is not in the list, yet the
            // change flag is still set. Removing the last condition returns Expression to the
            // stored text.
            Conditions.Remove(condition);
            ConditionsChanged = true;
        }
        /// <summary>
        /// Both move methods hand the reordering to CollectionHelper and then set the change flag.
        /// Order matters because ToTernary writes conditions in list order.
        /// </summary>
        public void MoveConditionUp(Condition condition)
        {
            CollectionHelper.MoveUpList(this.Conditions, condition);
            ConditionsChanged = true;
        }
        public void MoveConditionDown(Condition condition)
        {
            CollectionHelper.MoveDownList(this.Conditions, condition);
            ConditionsChanged = true;
        }

        // Onboarding Identity Match and Identity Generation related methods
        public void SetDefaultIdentities()
        {
            // Replaces Identities with ten candidate expressions in a fixed order. The lists
            // differ only in which first-name field they use and in the last entry, which is
            // Employment.EmployeeNumber for pro and ready and Person.Id for onboarding. Any other
            // source type keeps the current list, which may be null.
            if (SourceType == "pro")
            {
                Identities = new BindingList<IdentityExpression>()
                {
                    new IdentityExpression() { Expression = "Person.PreferredName + \".\" + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.PreferredName + \".\" + Person.LastName + \"2\"" },
                    new IdentityExpression() { Expression = "Person.PreferredName + \".\" + Person.LastName + \"3\"" },
                    new IdentityExpression() { Expression = "Person.PreferredName + \".\" + Person.LastName + \"4\"" },
                    new IdentityExpression() { Expression = "Person.PreferredName + \".\" + Person.LastName + \"5\"" },
                    new IdentityExpression() { Expression = "Person.PreferredName.FirstChars(1) + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.PreferredName + Person.LastName.FirstChars(1)" },
                    new IdentityExpression() { Expression = "Person.PreferredName + '_' + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.PreferredName + Person.LastName" },
                    new IdentityExpression() { Expression = "Employment.EmployeeNumber" }
                };
            }
            else if (SourceType == "ready")
            {
                Identities = new BindingList<IdentityExpression>()
                {
                    new IdentityExpression() { Expression = "Person.Nickname + \".\" + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.Nickname + \".\" + Person.LastName + \"2\"" },
                    new IdentityExpression() { Expression = "Person.Nickname + \".\" + Person.LastName + \"3\"" },
                    new IdentityExpression() { Expression = "Person.Nickname + \".\" + Person.LastName + \"4\"" },
                    new IdentityExpression() { Expression = "Person.Nickname + \".\" + Person.LastName + \"5\"" },
                    new IdentityExpression() { Expression = "Person.Nickname.FirstChars(1) + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.Nickname + Person.LastName.FirstChars(1)" },
                    new IdentityExpression() { Expression = "Person.Nickname + '_' + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.Nickname + Person.LastName" },
                    new IdentityExpression() { Expression = "Employment.EmployeeNumber" }
                };
            }
            else if (SourceType == "onboarding")
            {
                Identities = new BindingList<IdentityExpression>()
                {
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + \".\" + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + \".\" + Person.LastName + \"2\"" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + \".\" + Person.LastName + \"3\"" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + \".\" + Person.LastName + \"4\"" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + \".\" + Person.LastName + \"5\"" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName.FirstChars(1) + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + Person.LastName.FirstChars(1)" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + '_' + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.PreferredFirstName + Person.LastName" },
                    new IdentityExpression() { Expression = "Person.Id" }
                };
            }
        }
        /// <summary>
        /// Replaces the match list with one entry chosen by source and target. Onboarding matches
        /// Person.Id against employeeType on entra and extensionAttribute1 otherwise. Other sources
        /// match Employment.EmployeeNumber against employeeID on entra and employeeNumber
        /// otherwise. IdentityMatchChanged is set on every path.
        /// </summary>
        public void SetDefaultIdentityMatches()
        {
            if (SourceType == "onboarding")
            {
                if (TargetType == "entra")
                {
                    IdentityMatchExpression iME = new IdentityMatchExpression(SourceType, TargetType, "employeeType", "Person.Id");
                    IdentityMatchExpressions = new BindingList<IdentityMatchExpression>();
                    IdentityMatchExpressions.Add(iME);
                }
                else
                {
                    IdentityMatchExpression iME = new IdentityMatchExpression(SourceType, TargetType, "extensionAttribute1", "Person.Id");
                    IdentityMatchExpressions = new BindingList<IdentityMatchExpression>();
                    IdentityMatchExpressions.Add(iME);
                }
            }
            else
            {
                if (TargetType == "entra")
                {
                    IdentityMatchExpression iME = new IdentityMatchExpression(SourceType, TargetType, "employeeID", "Employment.EmployeeNumber");
                    IdentityMatchExpressions = new BindingList<IdentityMatchExpression>();
                    IdentityMatchExpressions.Add(iME);
                }
                else
                {
                    IdentityMatchExpression iME = new IdentityMatchExpression(SourceType, TargetType, "employeeNumber", "Employment.EmployeeNumber");
                    IdentityMatchExpressions = new BindingList<IdentityMatchExpression>();
                    IdentityMatchExpressions.Add(iME);
                }
            }
            IdentityMatchChanged = true;
        }

        /// <summary>
        /// Builds a separate copy through the four-argument constructor, so Type is recomputed and
        /// Enabled is true. Expression is read through the getter, so a mapping with conditions
        /// hands its ternary text to the copy as plain text. Identities, groupId, Priority, Notes,
        /// Selected, Valid and the change flags are not copied.
        /// </summary>
        public Mapping ShadowCopy()
        {
            // Both types must be non-blank because the copy's lookups depend on them. Each check
            // throws ArgumentNullException when it fails.
            if(string.IsNullOrWhiteSpace(SourceType))
            {
                throw new ArgumentNullException("The SourceType is not set.");
            }
            if (string.IsNullOrWhiteSpace(TargetType))
            {
                throw new ArgumentNullException("The TargetType is not set.");
            }

            Mapping mapping = new Mapping(SourceType, TargetType, Name, LDAPAttribute);

            mapping.Id = Id;
            mapping.Expression = Expression;
            mapping.SourceOfTruth = SourceOfTruth;
            mapping.GroupDistinguishedName = GroupDistinguishedName;
            mapping.GroupAddOnly = GroupAddOnly;
            mapping.IsCustom = IsCustom;
            mapping.CustomDataType = CustomDataType;
            mapping.CustomIsMultiValued = CustomIsMultiValued;
            
            // Conditions and identity matches are rebuilt item by item rather than shared. An
            // empty list fails HasConditions or HasIdentityMatchExpressions, so it becomes null on
            // the copy.
            if (HasConditions)
            {
                mapping.Conditions = new BindingList<Condition>();
                foreach (Condition condition in Conditions)
                {
                    // Only Id, When and Then are carried over. Any other Condition state starts
                    // from a new Condition's defaults.
                    Condition shadowCondition = new Condition();
                    shadowCondition.Id = condition.Id;
                    shadowCondition.When = condition.When;
                    shadowCondition.Then = condition.Then;
                    mapping.Conditions.Add(shadowCondition);
                }
            }
            if (HasIdentityMatchExpressions)
            {
                mapping.IdentityMatchExpressions = new BindingList<IdentityMatchExpression>();
                foreach (IdentityMatchExpression props in IdentityMatchExpressions)
                {
                    IdentityMatchExpression shadowProps = new IdentityMatchExpression();
                    shadowProps.Id = props.Id;
                    shadowProps.MappingId = props.MappingId;
                    shadowProps.LDAPAttribute = props.LDAPAttribute;
                    shadowProps.Expression = props.Expression;
                    mapping.IdentityMatchExpressions.Add(shadowProps);
                }
            }

            return mapping;
        }

        /// <summary>
        /// Copies the editable values from another mapping into this one: the expression, source of
        /// truth, group name, add-only flag and a fresh clone of each condition. As in ShadowCopy,
        /// Expression is read through the getter, so the source's ternary text is stored here when
        /// it has conditions. Identity, custom settings and identity matches are left as they were.
        /// </summary>
        public void Load(Mapping mappingToLoadFrom)
        {
            this.Expression = mappingToLoadFrom.Expression;
            this.SourceOfTruth = mappingToLoadFrom.SourceOfTruth;
            this.GroupDistinguishedName = mappingToLoadFrom.GroupDistinguishedName;
            this.GroupAddOnly = mappingToLoadFrom.GroupAddOnly;

            if (mappingToLoadFrom.Conditions != null)
            {
                // A changed count, or a list where this mapping had none, is recorded on the
                // source mapping's flag, which is then copied below. Equal counts with different
                // contents are caught only through the source conditions' own HasChanges.
                if (this.Conditions == null || this.Conditions.Count != mappingToLoadFrom.Conditions.Count)
                {
                    mappingToLoadFrom.ConditionsChanged = true;
                }
                // The current list is replaced rather than cleared, so anything still holding the
                // old list keeps its items.
                this.Conditions = new BindingList<Condition>();
            }
            else if (mappingToLoadFrom.Conditions == null)
            {
                if (this.Conditions != null)
                {
                    mappingToLoadFrom.ConditionsChanged = true;
                }
                // When the source has no conditions, the flag is raised only on the source. This
                // mapping's own ConditionsChanged is not updated on this path.
                this.Conditions = null;
            }

            if (mappingToLoadFrom.Conditions != null)
            {
                foreach (Condition condition in mappingToLoadFrom.Conditions)
                {
                    Condition cloneCondition = new Condition();
                    cloneCondition.Id = condition.Id;
                    cloneCondition.When = condition.When;
                    cloneCondition.Then = condition.Then;
                    this.Conditions.Add(cloneCondition);
                }
                // Takes the source's combined flag, so this mapping reports changed if the count
                // differed, the source's flag was set, or any source condition had changes.
                this.ConditionsChanged = mappingToLoadFrom.ConditionsChanged;
            }
        }
    }
}
