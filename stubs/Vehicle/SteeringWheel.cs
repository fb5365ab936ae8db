// Stand-in for the SteeringWheel touch script: the wheel's turn in degrees, which a finger dragged over the wheel (NGUI's OnDrag) turns by its horizontal move, a degree a pixel.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    public float angle;

    void OnDrag(Vector2 delta) { angle += delta.x; }
}
