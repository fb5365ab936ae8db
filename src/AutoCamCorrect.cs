/*
 * Nudges the camera once at start according to the screen aspect ratio. For the matched band it
 * moves along local Z and then local X by inspector offsets, and it records the band name in
 * HardDetectado. Bands are checked in order: below 1.4, below 1.55, then below 1.7. Wider screens
 * are left where they are.
 */
using UnityEngine;

[System.Serializable]
public partial class AutoCamCorrect : MonoBehaviour
{
	
		public float width ;
		public float height ;
		public float resolutionRatio ;
		public float alejarIPAD ;
		public float correrIPAD ;
		public float alejarIphone4 ;
		public float correrIphone4 ;
		public float alejar768 ;
		public float correr768 ;
		
		
		
		public string HardDetectado ;
		
			
		
		
		public virtual void  Start (){
			width = Screen.width*1f;
			height = Screen.height*1f;
			// For example, 1136x640 gives 1.775, above every band, so the camera gets no offset
			// and is labelled HD.
			resolutionRatio = width/height;
			
			if(resolutionRatio < 1.4f)
			{
				//IPAD (1.3)
				transform.Translate(0, 0, alejarIPAD);
				transform.Translate( correrIPAD, 0, 0);
				HardDetectado = "IPAD";
					}
			
			else if(resolutionRatio < 1.55f)
			{
				//LARGER THAN IPHONE 4 (1.5)
				transform.Translate(0, 0, alejarIphone4);
				transform.Translate( correrIphone4, 0, 0);
				HardDetectado = "Iphone4";
					}
				

				
			
			else if(resolutionRatio < 1.7f)
			{
				//arriba de este valor es mx 1280
				transform.Translate(0, 0, alejar768);
				transform.Translate( correr768, 0, 0);
				HardDetectado = "1280x768";
					}
				
			
			
			else
			{
				HardDetectado = "HD";
			}
			
			
				
		}
		
		
	public virtual void  Main (){
	}
}
