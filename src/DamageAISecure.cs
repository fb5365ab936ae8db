/*
 * Has only empty methods. CollisionDetectAI checks colliders for this component to count a hit.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageAISecure : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
