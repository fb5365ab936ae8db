/*
 * Switches a CamSmoothFollow between two camera profiles set in the inspector, one for driving
 * with a trailer and one without. Each switch method first retargets the follower by name. It then
 * overwrites distance, height, target-height ratio and the height, rotation and velocity damping.
 * camSmoothFollow must already be set, by the inspector or by Main, before either switch runs.
 */
using UnityEngine;

[System.Serializable]
public partial class AdaptativeCamSmoothFollow : MonoBehaviour
{
	public CamSmoothFollow camSmoothFollow ;
	public float distanceWithTrailer ;
	public float heightWithTrailer ;
	public float targetHeightRatioWithTrailer ;
	public float heightDampingWithTrailer ;
	public float rotationDampingWithTrailer ;
	public float velocityDampingWithTrailer ;
	public float distanceNoTrailer ;
	public float heightNoTrailer ;
	public float targetHeightRatioNoTrailer ;
	public float heightDampingNoTrailer ;
	public float rotationDampingNoTrailer ;
	public float velocityDampingNoTrailer ;
	public string targetNoTrailer ;
	public string targetWithTrailer ;
	
		
		public virtual void  SwitchWithTrailer (){
			camSmoothFollow.SetTarget(targetWithTrailer);
			camSmoothFollow.distance = distanceWithTrailer;
			camSmoothFollow.height = heightWithTrailer;
			camSmoothFollow.targetHeightRatio = targetHeightRatioWithTrailer;
			camSmoothFollow.heightDamping = heightDampingWithTrailer;
			camSmoothFollow.rotationDamping = rotationDampingWithTrailer;
			camSmoothFollow.velocityDamping = velocityDampingWithTrailer;
		}
		
		public virtual void  SwitchNoTrailer (){
			camSmoothFollow.SetTarget(targetNoTrailer);
			camSmoothFollow.distance = distanceNoTrailer;
			camSmoothFollow.height = heightNoTrailer;
			camSmoothFollow.targetHeightRatio = targetHeightRatioNoTrailer;
			camSmoothFollow.heightDamping = heightDampingNoTrailer;
			camSmoothFollow.rotationDamping = rotationDampingNoTrailer;
			camSmoothFollow.velocityDamping = velocityDampingNoTrailer;
		}
		
	public virtual void  Main (){
			// GetComponent looks only on this same GameObject and returns null when no
			// CamSmoothFollow is attached there.
			camSmoothFollow = (CamSmoothFollow) GetComponent(typeof(CamSmoothFollow));
	}
}
