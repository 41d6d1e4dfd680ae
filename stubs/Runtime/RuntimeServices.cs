// Stand-in for the Boo language runtime's RuntimeServices, which the engine's script compilers
// call for string joins, conversions and equality.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, toType);
		}

		public static bool EqualityOperator(object lhs, object rhs) { return lhs == null ? rhs == null : lhs.Equals(rhs); }
	}
}
