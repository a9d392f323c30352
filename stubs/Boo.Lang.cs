// Stand-in for the Boo runtime (Boo.Lang) that UnityScript's compiled code calls. It is not Boo:
// it holds only the members that the game's scripts use, done with plain .NET.
using System;
using System.Collections;

namespace Boo.Lang
{
	public class DuckTypedAttribute : Attribute
	{
	}

	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return Equals(lhs, rhs);
		}

		// Strings concatenate with anything; numbers add as C# adds them.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName != "op_Addition")
			{
				throw new NotSupportedException(operatorName);
			}

			return (dynamic) lhs + (dynamic) rhs;
		}

		// Convert.ChangeType throws InvalidCastException where no conversion exists.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}

			return Convert.ChangeType(value, toType);
		}

		public static object GetSlice(object target, string name, object[] args)
		{
			return ((IList) target)[UnboxInt32(args[0])];
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}
	}
}
