// Stand-in for S_Deformable (the mesh-deformation script): there is no mesh, so a repair does nothing.
using UnityEngine;

public class S_Deformable : MonoBehaviour
{
    public void Repair(float amount) { }

    public void Repair(float amount, Vector3 point, float radius) { }
}
