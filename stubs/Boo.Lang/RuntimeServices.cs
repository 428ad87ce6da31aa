// Stand-in for the Boo and UnityScript runtime that the scripts compiled from UnityScript call: RuntimeServices'
// equality, concatenation and coercion. The other types only give the scripts' using lines their namespaces.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// numbers compare by value across int, float and boxed values, as UnityScript's == does
		public static bool EqualityOperator(object lhs, object rhs) =>
			lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string)
				? Convert.ToDouble(lhs) == Convert.ToDouble(rhs)
				: Equals(lhs, rhs);

		public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);

		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}

namespace Boo.Lang
{
	public static class Builtins { }
}

namespace Boo.Lang.Runtime.DynamicDispatching
{
	public delegate object Dispatcher(object target, object[] args);
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins { }
}
