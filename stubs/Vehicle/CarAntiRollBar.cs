// Stand-in for the vehicle kit's CarAntiRollBar: the game only holds references to it, so it is a blank script.
using UnityEngine;

public class CarAntiRollBar : MonoBehaviour
{
}
