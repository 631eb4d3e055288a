// Stand-in for the Boo runtime's Boo.Lang.Runtime.RuntimeServices, the helpers that compiled
// UnityScript code calls. The NuGet package Boo.Lang (0.9.6.2) loads on net10.0 but has no ToInt,
// which SpearFireScript calls, so the called members are written here.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType)
        {
            return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
        }

        /// <summary>Arrays are equal when both are null, or of one length with equal items.</summary>
        public static bool op_Equality(Array lhs, Array rhs)
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (lhs.Length != rhs.Length)
                return false;
            for (int i = 0; i < lhs.Length; i++)
                if (!Equals(lhs.GetValue(i), rhs.GetValue(i)))
                    return false;
            return true;
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            return Equals(lhs, rhs);
        }

        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }

        public static string op_Addition(object lhs, string rhs)
        {
            return lhs + rhs;
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        public static int ToInt(object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
