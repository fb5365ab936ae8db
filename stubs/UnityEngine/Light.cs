// Stand-in for UnityEngine.Light and LightShadows: the light's settings kept, nothing lit.
namespace UnityEngine
{
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
        public LightShadows shadows = LightShadows.None;
    }
}
