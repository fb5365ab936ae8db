/*
 * Mirrors cameraMirror's image horizontally by negating x in its projection matrix, and reverses
 * backface culling while this camera renders so mirrored faces stay visible.
 */
using System;
using UnityEngine;

[Serializable]
public class InvertCamera : MonoBehaviour
{
    public Camera cameraMirror;

	public virtual void  Start (){
		Matrix4x4 mtx = cameraMirror.projectionMatrix;
		// Scaling x by -1 flips triangle winding order, which is why culling must be reversed.
		mtx *= Matrix4x4.Scale( new Vector3(-1, 1, 1));
		GL.SetRevertBackfacing(true);
		cameraMirror.projectionMatrix = mtx;			
	}
		
	public virtual void  OnPreRender (){
		GL.SetRevertBackfacing(true);
	}
		
	public virtual void  OnPostRender (){
		GL.SetRevertBackfacing(false);		
	}
	
	public virtual void  Main(){
		cameraMirror = (Camera) GetComponent(typeof(Camera));
	}
}
