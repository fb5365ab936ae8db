/*
 * Each physics step, sets the target object's rigidbody centre of mass to this transform's local
 * position.
 */
using System;
using UnityEngine;

[Serializable]
public class CenterOfMass : MonoBehaviour
{
    public GameObject @object;
    
    public virtual void FixedUpdate()
    {
        SetCenterOfMass();
    }

    public virtual void SetCenterOfMass()
    {
        @object.rigidbody.centerOfMass = transform.localPosition;
    }

    public virtual void Main()
    {
    }
}
