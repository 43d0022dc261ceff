/*
 * Extension method that tells, by TypeCode, whether a type is a built-in numeric type or a
 * Nullable of one.
 */
using System;

namespace RenreLin.Models
{
	public static class IsNumericType
	{
		public static bool IsNumeric(this Type type)
		{
			var typeCode = Type.GetTypeCode(type);
			switch (typeCode)
			{
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.Int32:
				case TypeCode.Int64:
				case TypeCode.UInt16:
				case TypeCode.UInt32:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return true;
				case TypeCode.Object:
					// Nullable types report TypeCode.Object, so int? is unwrapped here and checked
					// again; every other object type returns false.
					return type.IsGenericType
						   && type.GetGenericTypeDefinition() == typeof(Nullable<>)
						   && IsNumeric(Nullable.GetUnderlyingType(type));
				default:
					return false;
			}
		}
	}
}
