// Stand-in for Boo.Lang.Runtime.RuntimeServices: the dynamic operators that compiled UnityScript calls.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

        public static string op_Addition(string lhs, object rhs) { return lhs + Text(rhs); }

        static string Text(object o) { return Convert.ToString(o, CultureInfo.InvariantCulture); }

        public static bool UnboxBoolean(object value) { return (bool)value; }

        /// <summary>Boo's truth of any value: false for null, false, zero and the empty string.</summary>
        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Length > 0;
                case IConvertible c when value.GetType().IsPrimitive: return c.ToDouble(CultureInfo.InvariantCulture) != 0;
                default: return true;
            }
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (lhs.GetType().IsPrimitive && rhs.GetType().IsPrimitive)
                return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
            return lhs.Equals(rhs);
        }

        /// <summary>Boo's "lhs in rhs": a substring of a string, or an element of a collection.</summary>
        public static bool op_Member(object lhs, object rhs)
        {
            if (rhs is string s) return lhs != null && s.Contains(Text(lhs));
            if (rhs is IEnumerable items)
                foreach (object item in items)
                    if (EqualityOperator(lhs, item)) return true;
            return false;
        }
    }
}
