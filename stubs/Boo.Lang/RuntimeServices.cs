// Stand-in for Boo's runtime library (Boo.Lang): only the helpers the scripts call.
namespace Boo { }

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's "+" on strings and objects: concatenation of their text.
        public static string op_Addition(object left, object right)
        {
            return string.Concat(left, right);
        }

        // Boo's "==": null-safe, arrays equal when their elements are.
        public static bool op_Equality(object left, object right)
        {
            if (left == null || right == null) return left == right;
            if (left is System.Array a && right is System.Array b)
            {
                if (a.Length != b.Length) return false;
                for (int i = 0; i < a.Length; i++)
                    if (!op_Equality(a.GetValue(i), b.GetValue(i))) return false;
                return true;
            }
            return left.Equals(right);
        }
    }
}
