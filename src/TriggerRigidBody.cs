/*
 * Component with only an empty Main, adding no behaviour to its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class TriggerRigidBody : MonoBehaviour
{
	public  virtual void Main (){}
}
