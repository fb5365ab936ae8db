// Stand-in for the Boo and UnityScript runtime namespaces (Boo.Lang, UnityScript.Lang) that the compiled UnityScript files import; Boo.Lang.Runtime's members are in RuntimeServices.cs.
namespace Boo.Lang
{
    /// <summary>Marks the namespace; the game's files import it but call nothing in it.</summary>
    public static class BooNamespace { }
}

namespace UnityScript.Lang
{
    /// <summary>UnityScript's built-in functions that the compiled files call.</summary>
    public static class UnityBuiltins
    {
        public static int parseInt(float value) { return (int)value; }
        public static float parseFloat(int value) { return value; }
    }
}
