// Stand-in for S_Deformable (the mesh-deformation script): there is no mesh, so a repair only adds to the amount repaired.
using UnityEngine;

public class S_Deformable : MonoBehaviour
{
    /// <summary>The sum of every repair amount asked for.</summary>
    public float repaired;

    public void Repair(float amount) { repaired += amount; }

    public void Repair(float amount, Vector3 point, float radius) { repaired += amount; }
}
