using System;
using Newtonsoft.Json;
using System.Text;
using System.Reflection;
using Z.Expressions;

namespace RenreLin.Helpers
{
    /// <summary>
    /// Helper class for evaluating dynamic expressions at runtime.
    /// Uses Z.Expressions.Eval to parse and execute expressions.
    /// </summary>
    public static class ExpressionHelper
    {
        /// <summary>
        /// Checks if a string expression is valid when passed a specific data object!
        /// </summary>
        /// <param name="expression">valid string expression</param>
        /// <param name="dataObject">needed data objects to check against the expression</param>
        /// <returns>string.empty on success, or error message on error</returns>
        public static string IsValidStringExpression(string expression, object dataObject)
        {
            // A fresh context per call keeps constants registered here from leaking into the other
            // validators, which bind "Ignore" to different values.
            var context = new EvalContext();
            // Both spellings are registered because lookup of these names is case-sensitive, so
            // "Default" and "default" are separate constants.
            context.RegisterGlobalConstant("Default", true);
            context.RegisterGlobalConstant("default", true);
            // For strings "Ignore", "Auto" and "AutoWithClear" evaluate to their own names, so a
            // caller can compare the result to a marker text.
            context.RegisterGlobalConstant("Ignore", "Ignore");
            context.RegisterGlobalConstant("Auto", "Auto");
            context.RegisterGlobalConstant("AutoWithClear", "AutoWithClear");

            // The StringExtensions methods become callable inside expressions, so renaming or
            // removing one breaks stored expressions that call it.
            context.RegisterExtensionMethod(typeof(StringExtensions)); // Methods for fields with expression

            // Register external assemblies used in expressions (e.g. JsonConvert.SerializeObject, HttpUtility.JavaScriptStringEncode)
            context.RegisterAssembly(typeof(JsonConvert).Assembly);
            context.RegisterAssembly(typeof(System.Web.HttpUtility).Assembly);

            try
            {
                // Blank or whitespace-only expressions count as valid and are never evaluated.
                if (string.IsNullOrWhiteSpace(expression))
                {
                    return string.Empty;
                }

                // Only a throw counts as failure; the computed value is discarded, so an
                // expression that runs but yields a wrong value still passes.
                var result = context.Execute<string>(expression, dataObject);
                return string.Empty;
            }
            catch (Exception e)
            {
                // Every failure, from parsing or from running against dataObject, comes back as
                // its message text rather than as an exception.
                return e.Message;
            }
        }

        /// <summary>
        /// Checks if a bool expression is valid when passed a specific data object!
        /// </summary>
        /// <param name="expression">valid bool expression</param>
        /// <param name="dataObject">needed data objects to check against the expression</param>
        /// <returns>string.empty on success, or error message on error</returns>
        public static string IsValidBoolExpression(string expression, object dataObject)
        {
            var context = new EvalContext();
            context.RegisterGlobalConstant("Default", true);
            context.RegisterGlobalConstant("default", true);
            // Here "Ignore" is null, so it can stand as a nullable result, unlike the text
            // constant in the string validator.
            context.RegisterGlobalConstant("Ignore", null);

            context.RegisterExtensionMethod(typeof(StringExtensions)); // Methods for fields with expression

            // Register external assemblies used in expressions (e.g. JsonConvert.SerializeObject, HttpUtility.JavaScriptStringEncode)
            context.RegisterAssembly(typeof(JsonConvert).Assembly);
            context.RegisterAssembly(typeof(System.Web.HttpUtility).Assembly);

            try
            {
                if (string.IsNullOrWhiteSpace(expression))
                {
                    return string.Empty;
                }

                // A nullable bool is requested so an expression that yields null, such as Ignore,
                // is still accepted.
                var result = context.Execute<bool?>(expression, dataObject);
                return string.Empty;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Checks if a DateTime expression is valid when passed a specific data object!
        /// </summary>
        /// <param name="expression">valid DateTime expression</param>
        /// <param name="dataObject">needed data objects to check against the expression</param>
        /// <returns>string.empty on success, or error message on error</returns>
        public static string IsValidDateTimeExpression(string expression, object dataObject)
        {
            var context = new EvalContext();
            context.RegisterGlobalConstant("Default", true);
            context.RegisterGlobalConstant("default", true);
            context.RegisterGlobalConstant("Ignore", null);
            context.RegisterGlobalConstant("Never", new DateTime(2999, 1, 1));

            context.RegisterExtensionMethod(typeof(StringExtensions)); // Methods for fields with expression

            // Register external assemblies used in expressions (e.g. JsonConvert.SerializeObject, HttpUtility.JavaScriptStringEncode)
            context.RegisterAssembly(typeof(JsonConvert).Assembly);
            context.RegisterAssembly(typeof(System.Web.HttpUtility).Assembly);

            try
            {
                if (string.IsNullOrWhiteSpace(expression))
                {
                    return string.Empty;
                }

                // Nullable DateTime lets Ignore, which is null, pass as a result.
                var result = context.Execute<DateTime?>(expression, dataObject);
                return string.Empty;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Checks if a numeric expression is valid when passed a specific data object!
        /// </summary>
        /// <param name="expression">valid numeric expression</param>
        /// <param name="dataObject">needed data objects to check against the expression</param>
        /// <returns>string.empty on success, or error message on error</returns>
        public static string IsValidNumericExpression(string expression, object dataObject)
        {
            var context = new EvalContext();
            context.RegisterGlobalConstant("Default", true);
            context.RegisterGlobalConstant("default", true);
            context.RegisterGlobalConstant("Ignore", null);

            context.RegisterExtensionMethod(typeof(StringExtensions)); // Methods for fields with expression

            // Register external assemblies used in expressions (e.g. JsonConvert.SerializeObject, HttpUtility.JavaScriptStringEncode)
            context.RegisterAssembly(typeof(JsonConvert).Assembly);
            context.RegisterAssembly(typeof(System.Web.HttpUtility).Assembly);

            try
            {
                if (string.IsNullOrWhiteSpace(expression))
                {
                    return string.Empty;
                }

                // The result is a nullable int, so a value that only converts to another numeric
                // type can still throw here and be reported.
                var result = context.Execute<int?>(expression, dataObject);
                return string.Empty;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Some Crs are escaped with \\ and we want to un-escape it and get the Crs with \ only
        /// </summary>
        /// <param name="input">Crs we want to change the escape variables</param>
        /// <returns>string with changed \\ to \ instead</returns>
        public static string StripEscapeBackslashes(this string input)
        {
            if (input == null)
                return null;

            StringBuilder sb = new StringBuilder(input.Length);

            for (int i = 0; i < input.Length; i++)
            {
                char current = input[i];

                // Pairs are read left to right: "\\\\\\" (three backslashes) becomes one
                // backslash, because the pair is kept and the lone one left over is dropped.
                if (current == '\\' && i + 1 < input.Length && input[i + 1] == '\\')
                {
                    // Found a double backslash, append one and skip the next
                    sb.Append('\\');
                    // Skipping the second backslash of the pair stops it from being read again as
                    // a lone backslash.
                    i++; // Skip the next backslash
                }
                else if (current != '\\')
                {
                    // Normal character, append it
                    sb.Append(current);
                }
                // If it's a single backslash not followed by another, we skip it
            }

            return sb.ToString();
        }
    }
}
