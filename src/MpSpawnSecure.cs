/*
 * A MonoBehaviour whose Start, Update and Main hooks are all empty, so it adds no behaviour of its
 * own.
 */
using System;
using UnityEngine;

[Serializable]
public class MpSpawnSecure : MonoBehaviour
{
    public MpSpawnSecure()
    {}

	public virtual void Start () {}

	public virtual void Update () {}

	public virtual void Main () {
	}
}
