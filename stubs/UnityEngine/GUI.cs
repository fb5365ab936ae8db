// Stand-in for UnityEngine.GUI, GUIUtility, GUILayout, GUIText and GL: immediate-mode drawing state kept as data (colour, matrix); nothing is drawn.
namespace UnityEngine
{
    public static class GUI
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class GUIUtility
    {
        /// <summary>Turns what is drawn next by that many degrees about a screen point, through GUI.matrix.</summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Vector3 p = pivotPoint;
            GUI.matrix = Matrix4x4.Translate(p) * Matrix4x4.RotateZ(angle) * Matrix4x4.Translate(-p) * GUI.matrix;
        }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public static class GL
    {
        public static void SetRevertBackfacing(bool revertBackFaces) { }
    }
}
