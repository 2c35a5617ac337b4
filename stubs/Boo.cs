// A stand-in for Boo's runtime (Boo.Lang is not served here), not Boo itself: the one member the
// scripts in src/ call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Joins the two operands as text.</summary>
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
