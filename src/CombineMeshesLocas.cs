/*
 * Merges the meshes of the child MeshFilters into a single mesh on this object at start, hides the
 * source renderers, and gives the result one child's material.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class CombineMeshesLocas : MonoBehaviour
{
	public virtual void Start()
	{
		foreach (Transform child in transform)
		{
			// E.g. parent at (10,0,0) and child at (12,0,0): the child becomes (22,0,0), and
			// moving the parent to the origin brings it back to (12,0,0).
			child.position = child.position + transform.position;
		}
		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		// There is one slot fewer than filters found; filters with no shared mesh, or found after
		// the slots are full, are skipped and keep their renderers.
		CombineInstance[] combine = new CombineInstance[filters.Length - 1];
		int i = 0;
		for (int j = 0; j < filters.Length; j++)
		{
			if (filters[j].sharedMesh == null || i >= combine.Length)
			{
				continue;
			}
			combine[i].transform = filters[j].transform.localToWorldMatrix;
			combine[i++].mesh = filters[j].sharedMesh;
			filters[j].renderer.enabled = false;
		}
		((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = new Mesh();
		((MeshFilter)GetComponent(typeof(MeshFilter))).mesh.CombineMeshes(combine);
		renderer.material = filters[1].renderer.sharedMaterial;
	}
	
	public virtual void Main()
	{
	}
}
