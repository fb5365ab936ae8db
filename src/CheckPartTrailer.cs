/*
 * Start runs as a coroutine and destroys its own GameObject half a second after it begins.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CheckPartTrailer : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
