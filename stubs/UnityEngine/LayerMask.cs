// Stand-in for UnityEngine.LayerMask: the bit mask of layers an inspector field holds (0, no layer, unless the scene sets it).
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
    }
}
