using RenreLin.Helpers;
using RenreLin.Models;
using RenreLin.Models.ProcessLogging;
using RenreLin.Models.Target;
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using Employee = RenreLin.Models.Employee;

namespace RenreLin.Graph
{
    public partial class GraphTransformer
    {
        #region .  Mapping Transform  .

        /// <summary>
        /// Evaluates one mapping against an Employee or a Process and stores the result: for an
        /// Employee on its DeltaUser (the property named by the LDAP attribute, a custom attribute,
        /// or a group result), for a Process on the Process property of that name. Errors are
        /// logged, never thrown.
        /// </summary>
        public void TransformMapping<T>(object dataObject, Mapping mapping)
        {
            Employee employee = dataObject as Employee;
            string expression = null;
            try
            {
                expression = SelectExpression(mapping, dataObject);

                // Default asks for the attribute's own default expression (per source, else the
                // Mappable default).
                if (expression.Trim().OneOf("Default,default"))
                {
                    Mapping defaults = new Mapping(mapping.SourceType, mapping.TargetType, mapping.Name, mapping.LDAPAttribute);
                    defaults.SetDefaultExpression();
                    expression = SelectExpression(defaults, dataObject);

                    // A Process attribute is no user property: its Mappable on Process holds the default.
                    if (string.IsNullOrWhiteSpace(expression) && dataObject is Process)
                    {
                        expression = ((Mappable)Attribute.GetCustomAttribute(typeof(Process).GetProperty(mapping.LDAPAttribute), typeof(Mappable)))?.DefaultExpression;
                    }
                }

                // A blank expression falls back to the attribute's empty-expression value (for
                // example "true" for the employee filter).
                if (string.IsNullOrWhiteSpace(expression))
                {
                    expression = mapping.EmptyExpressionDefaultValue ?? string.Empty;
                }

                if (expression.Contains("Ignore"))
                {
                    CheckForIgnore<T>(dataObject, mapping, expression);
                }

                object value = string.IsNullOrWhiteSpace(expression) ? null : Evaluate(mapping, expression, dataObject);
                LogMappingStep(employee, $"The {mapping.Name} mapping expression {expression} evaluated to {value ?? "null"}");

                object target = employee != null ? employee.DeltaUser : dataObject;

                // A group mapping records membership (true, false, or null for no decision). The two
                // whole-group rules set their flags on the user like any other property.
                if (mapping.IsGroup && !mapping.Name.OneOf("Ignore Group Mappings,Remove from All Groups"))
                {
                    User user = (User)target;
                    user.Groups.Remove(mapping.GroupId);
                    user.AddGroupResult(mapping.GroupId, mapping.GroupDistinguishedName, mapping.Name, (bool?)value);
                    return;
                }

                // Ignore in the bool, date and numeric contexts is null: the property is left as it is.
                if (value == null && expression.Trim() == "Ignore")
                {
                    return;
                }

                // The writers compare Ignore, Auto and AutoWithClear by reference, so those stay untouched.
                if (value is string text && !text.OneOf("Ignore,Auto,AutoWithClear"))
                {
                    if (mapping.RemoveWhiteSpace)
                    {
                        text = Regex.Replace(text, @"\s+", "");
                    }
                    if (mapping.MaxLength > 0 && text.Length > mapping.MaxLength)
                    {
                        text = text.Substring(0, mapping.MaxLength);
                    }
                    value = text;
                }

                if ((value == null || value as string == string.Empty) && !mapping.ApplyEmptyExpressionResult)
                {
                    LogMappingStep(employee, $"The {mapping.Name} mapping result is empty and is not applied");
                    return;
                }

                if (mapping.IsCustom)
                {
                    ((IUser)target).SetCustomAttributeValue(mapping.LDAPAttribute, value);
                    return;
                }

                string propertyName = mapping.Name == "Ignore Group Mappings" ? "IgnoreGroupMappings"
                    : mapping.Name == "Remove from All Groups" ? "RemoveFromAllGroups"
                    : mapping.LDAPAttribute.Replace("-", "_");
                PropertyInfo property = target.GetType().GetProperty(propertyName);
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

                // A non-nullable property (bool, int, ...) cannot hold null and keeps its value.
                if (value == null && type.IsValueType && type == property.PropertyType)
                {
                    return;
                }
                property.SetValue(target, value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
            }
            catch (Exception ex)
            {
                // Before an insert the employee has no directory user: an expression that reads it is no
                // error, and the writer evaluates such mappings again once the user exists.
                if (employee != null && employee.User == null && ex is NullReferenceException && expression != null && Regex.IsMatch(expression, @"(?<![\w.])User\."))
                {
                    LogMappingStep(employee, $"The {mapping.Name} mapping reads the directory user, which does not exist before the insert");
                }
                else if (employee != null)
                {
                    this.Logger.EmployeeLogError(employee.EmployeeId, $"The {mapping.Name} mapping could not be transformed", ex);
                }
                else
                {
                    this.Logger.ProcessLogError($"The {mapping.Name} mapping could not be transformed", ex);
                }
            }
        }

        /// <summary>
        /// The expression to evaluate: a simple mapping's Expression, or for a conditional mapping
        /// the Then of the first condition whose When is true, else false for a bool result and null
        /// otherwise (as Mapping.ToTernary ends).
        /// </summary>
        private string SelectExpression(Mapping mapping, object dataObject)
        {
            if (!mapping.HasConditions)
            {
                return mapping.Expression ?? string.Empty;
            }

            foreach (Condition condition in mapping.Conditions)
            {
                if (this.BoolExpressionContext.Execute<bool>(condition.When, dataObject))
                {
                    return condition.Then ?? string.Empty;
                }
            }

            return mapping.ExpressionResultType == ExpressionResultTypes.BoolResult ? "false" : "null";
        }

        /// <summary>
        /// Runs the expression in the context of the mapping's result type.
        /// </summary>
        private object Evaluate(Mapping mapping, string expression, object dataObject)
        {
            switch (mapping.ExpressionResultType)
            {
                case ExpressionResultTypes.BoolResult:
                    return this.BoolExpressionContext.Execute<bool?>(expression, dataObject);
                case ExpressionResultTypes.DateTimeResult:
                    return this.DateTimeExpressionContext.Execute<DateTime?>(expression, dataObject);
                case ExpressionResultTypes.IntegerResult:
                    return this.NumericExpressionContext.Execute<int?>(expression, dataObject);
                case ExpressionResultTypes.LargeIntegerResult:
                    return this.NumericExpressionContext.Execute<long?>(expression, dataObject);
                default:
                    return this.StringExpressionContext.Execute<string>(expression, dataObject);
            }
        }

        private void LogMappingStep(Employee employee, string message)
        {
            if (employee != null)
            {
                this.Logger.EmployeeLogVerbose(employee.EmployeeId, message);
            }
            else
            {
                this.Logger.ProcessLogVerbose(message);
            }
        }

        #endregion
    }
}
