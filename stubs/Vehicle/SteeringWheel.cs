// Stand-in for the SteeringWheel touch script: the wheel's turn in degrees, which the host's touch sets.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    public float angle;
}
