/*
 * Converts custom security attribute sets between the loose shapes the Graph SDK hands back and
 * flat CLR values, and builds untyped payloads for writing them back. Those shapes are Kiota
 * untyped nodes, System.Text.Json elements or plain dictionaries. On read, EnumerateAttributeSet
 * detects the shape, the ToClrValue overloads turn each value into a string, number or bool, and
 * arrays collapse into one delimited string; ReadAttributeSet then drops the "@odata.type"
 * annotation keys. On write, BuildAttributeSetPayload reverses this, splitting such a string on
 * the same delimiter and tagging the array with a collection OData type, so both directions depend
 * on MultiValueDelimiter staying shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using RenreLin.Models;
using Microsoft.Kiota.Abstractions.Serialization;

namespace RenreLin.EntraService
{
    internal static class CustomSecurityAttributeConverter
    {
        public const string AttributeSetODataType = "#Microsoft.DirectoryServices.CustomSecurityAttributeValue";
        private const string ODataTypeSuffix = "@odata.type";
        public const char MultiValueDelimiter = ';';

        public static Dictionary<string, object?> ReadAttributeSet(object? rawAttributeSet)
        {
            // Keys compare case-insensitively, so two attribute names that differ only by case
            // collapse into one entry, and the later one overwrites the earlier.
            var result = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
            if (rawAttributeSet == null)
            {
                return result;
            }

            foreach (var pair in EnumerateAttributeSet(rawAttributeSet))
            {
                if (!pair.Key.EndsWith(ODataTypeSuffix, StringComparison.OrdinalIgnoreCase))
                {
                    result[pair.Key] = pair.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Yields nothing for any other input type, and nothing for a JsonElement that is not an
        /// object, so ReadAttributeSet returns an empty dictionary in those cases.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, object?>> EnumerateAttributeSet(object rawAttributeSet)
        {
            if (rawAttributeSet is UntypedObject untypedObject)
            {
                foreach (var pair in untypedObject.GetValue())
                {
                    yield return new KeyValuePair<string, object?>(pair.Key, ToClrValue(pair.Value));
                }

                yield break;
            }

            if (rawAttributeSet is JsonElement element)
            {
                if (element.ValueKind != JsonValueKind.Object)
                {
                    yield break;
                }

                foreach (var pair in element.EnumerateObject())
                {
                    yield return new KeyValuePair<string, object?>(pair.Name, ToClrValue(pair.Value));
                }

                yield break;
            }

            if (rawAttributeSet is IDictionary<string, object> dictionary)
            {
                foreach (var pair in dictionary)
                {
                    yield return new KeyValuePair<string, object?>(pair.Key, ToClrValue(pair.Value));
                }

                yield break;
            }
        }

        /// <summary>
        /// Routes untyped nodes and JSON elements to the typed overloads; any other value, such as
        /// one already taken from a plain dictionary, passes through unchanged.
        /// </summary>
        private static object? ToClrValue(object? value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is UntypedNode untypedNode)
            {
                return ToClrValue(untypedNode);
            }

            if (value is JsonElement jsonElement)
            {
                return ToClrValue(jsonElement);
            }

            return value;
        }

        private static object? ToClrValue(UntypedNode? node)
        {
            if (node == null || node is UntypedNull)
            {
                return null;
            }

            if (node is UntypedString untypedString)
            {
                return untypedString.GetValue();
            }

            if (node is UntypedBoolean untypedBoolean)
            {
                return untypedBoolean.GetValue();
            }

            if (node is UntypedInteger untypedInteger)
            {
                return untypedInteger.GetValue();
            }

            if (node is UntypedLong untypedLong)
            {
                return untypedLong.GetValue();
            }

            if (node is UntypedDecimal untypedDecimal)
            {
                return untypedDecimal.GetValue();
            }

            if (node is UntypedDouble untypedDouble)
            {
                return untypedDouble.GetValue();
            }

            if (node is UntypedFloat untypedFloat)
            {
                return untypedFloat.GetValue();
            }

            // Arrays flatten to one string: ["a", null, "b"] becomes "a;b" because nulls are
            // dropped before joining, and numbers are formatted with the invariant culture so 1.5
            // stays "1.5" under any locale.
            if (node is UntypedArray untypedArray)
            {
                var values = untypedArray
                    .GetValue()
                    .Select(ToClrValue)
                    .Where(x => x != null)
                    .Select(FormatValue);
                return string.Join(MultiValueDelimiter.ToString(), values);
            }

            if (node is UntypedObject untypedNodeObject)
            {
                // A nested object has no flat form here, so its ToString text is returned instead.
                return untypedNodeObject.ToString();
            }

            return null;
        }

        private static object? ToClrValue(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    // A whole number that fits in a long comes back as a long, for example 42
                    // gives 42L, while 3.5 or a number too large for a long falls through to
                    // decimal.
                    if (element.TryGetInt64(out var longValue))
                    {
                        return longValue;
                    }

                    return element.GetDecimal();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return element.GetBoolean();
                case JsonValueKind.Array:
                    var values = element
                        .EnumerateArray()
                        .Select(x => ToClrValue(x))
                        .Where(x => x != null)
                        .Select(FormatValue);
                    return string.Join(MultiValueDelimiter.ToString(), values);
                // Null, undefined and nested object elements all map to null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Used only on array elements before they are joined, so each value is written with the
        /// invariant culture when it supports formatting.
        /// </summary>
        private static string FormatValue(object? value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (value is IFormattable formattable)
            {
                return formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            }

            return value.ToString();
        }

        public static UntypedObject BuildAttributeSetPayload(string attributeName, object? value, ExpressionResultTypes expressionResultType, bool isMultiValue)
        {
            var properties = new Dictionary<string, UntypedNode>
            {
                { ODataTypeSuffix, new UntypedString(AttributeSetODataType) }
            };

            if (value == null)
            {
                properties.Add(attributeName, new UntypedNull());
                return new UntypedObject(properties);
            }

            if (isMultiValue)
            {
                var values = value
                    .ToString()!
                    .Split(MultiValueDelimiter)
                    .Select(x => x.Trim())
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => ToUntypedNode(x, expressionResultType))
                    .ToList();

                properties.Add($"{attributeName}{ODataTypeSuffix}", new UntypedString(GetCollectionODataType(expressionResultType)));
                properties.Add(attributeName, new UntypedArray(values));
                return new UntypedObject(properties);
            }

            properties.Add(attributeName, ToUntypedNode(value, expressionResultType));
            return new UntypedObject(properties);
        }

        /// <summary>
        /// Chooses the node by result type, using Convert.ToBoolean, Convert.ToInt32 or the string
        /// form; Convert throws when text cannot be parsed, for example "yes" for Boolean.
        /// </summary>
        private static UntypedNode ToUntypedNode(object? value, ExpressionResultTypes expressionResultType)
        {
            if (value == null)
            {
                return new UntypedNull();
            }

            return expressionResultType switch
            {
                ExpressionResultTypes.Boolean => new UntypedBoolean(Convert.ToBoolean(value)),
                ExpressionResultTypes.Double or ExpressionResultTypes.ObjectGuid => new UntypedInteger(Convert.ToInt32(value)),
                _ => new UntypedString(value.ToString()!)
            };
        }

        /// <summary>
        /// Mirrors ToUntypedNode's type mapping, so the declared collection type matches the
        /// element nodes placed in the array.
        /// </summary>
        private static string GetCollectionODataType(ExpressionResultTypes expressionResultType)
        {
            return expressionResultType switch
            {
                ExpressionResultTypes.Boolean => "#Collection(Boolean)",
                ExpressionResultTypes.Double or ExpressionResultTypes.ObjectGuid => "#Collection(Int32)",
                _ => "#Collection(String)"
            };
        }
    }
}
