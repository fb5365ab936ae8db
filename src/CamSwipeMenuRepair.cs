using UnityEngine;

[System.Serializable]
public class CamSwipeMenuRepair : MonoBehaviour {

	public string rotateAxis="z";
	public int screenResX;


	public int initialClick;
	public float clickX;
	public bool releasedClick=true;
	public int diferenciaClick;

	public int initialTouch;
	public float touchX;
	public bool releasedTouch=true;
	public int diferenciaTouch;
	public GameObject rotateGO;
	public float rotSpeed;
	public float limitRight=3.67f;
	public float limitLeft=2.0f;

	public void Start () {
	releasedTouch=(true);
	}
	public void FixedUpdate () {
		  if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.WP8Player) {
	
       		
        	//Si se esta haciendo clic en Windows/MAC/WebPlayer
        	 
        	if(Input.GetMouseButton(0)){
        		if(releasedClick){
		        		
		        		// A drag only starts inside a horizontal band. With width 1920: left edge
		        		// 1920/2 - 1920/8 = 720, right edge 1920/2 + 1920/3.67 ≈ 1483. Screen.width
		        		// is an int, so these divisions are integer division.
		        		if(Input.mousePosition.x>=(Screen.width/limitLeft)-(Screen.width/8)){
		        		if(Input.mousePosition.x<=(Screen.width/2)+(Screen.width/limitRight)){
		        		
		        		initialClick=(int)Input.mousePosition.x;
		        		releasedClick=false;
		        		}
		        		}
		        	}
		        	
		        	if(!releasedClick){
		        	clickX=Input.mousePosition.x;
		        	// Dragging left gives a positive value, because the start point minus the
		        	// current point is used.
		        	diferenciaClick=(int)(initialClick-clickX);
		        	
		        		
		        	rotSpeed=diferenciaClick;
	        		}
	        		
        	
        	}else{
        		
        	//Si no se esta tocando la pantalla
        			clickX=0;
		        	initialClick=0;
		        	releasedClick=true;
		        	diferenciaClick=0;
		        	
		        	// Near zero the speed snaps to 0. Otherwise it loses 5*deltaTime of itself
		        	// each step, which is roughly exponential decay, e.g. 100 becomes 90 after
		        	// 0.02 s.
		        	if(rotSpeed<0.1f&&rotSpeed>-0.1f ){
					rotSpeed=0;
					}else{
						if(rotSpeed>0){
						rotSpeed-=1*Time.deltaTime*rotSpeed*5;
						}else if(rotSpeed<0){
						rotSpeed+=1*Time.deltaTime*rotSpeed*-5;
						}
					}
		        	
		        	
        		}
        		
        	
		      	if(rotateAxis=="x"){
		      	
			    // Only "x", "y" or "z" rotate the model; any other rotateAxis leaves it still.
			    rotateGO.transform.Rotate(rotSpeed*Time.deltaTime,0,0,Space.Self);
				}else if(rotateAxis=="y"){
				
				rotateGO.transform.Rotate(0,rotSpeed*Time.deltaTime,0,Space.Self);
				}else if(rotateAxis=="z"){
				
				rotateGO.transform.Rotate(0,0,rotSpeed*Time.deltaTime,Space.Self);
				}
       } else {
        		
       			for (int i = 0; i < Input.touches.Length; i++) {
        		//Si se esta tocando la pantalla en Android o IOS
        		//Si releasedTouch es true significa que esta es la primera vez que se toca la pantalla
		        if(releasedTouch){
		        if(Input.touches[i].position.x>=(Screen.width/limitLeft)-(Screen.width/8)){
		        	
		        	// This band uses Screen.width/2 for its right edge, like the mouse band.
		        	if(Input.touches[i].position.x<=(Screen.width/2)+(Screen.width/limitRight)){

		        		initialTouch=(int)Input.touches[i].position.x;
		        		releasedTouch=false;
		        	}
		        	}
		        	}
		        	if(!releasedTouch){
		        	 touchX=Input.touches[i].position.x;
		        	 diferenciaTouch=(int)(initialTouch-touchX);
			         rotSpeed=diferenciaTouch; 
			         
				     
	
		        	}
		        	// releasedTouch resets whenever any touch ends or is cancelled, even one that
		        	// did not start the drag.
		        	if(Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled){
		        	touchX=0;
		        	initialTouch=0;
		        	releasedTouch=true;
		        	diferenciaTouch=0;
		        	
		        	
		        	}
		        
				} 	
				// With no finger down, the drag is released even if its end was not seen.
				if(Input.touchCount==0)
					releasedTouch=true;
				
							// Decay runs only after release, so a held touch keeps its last speed.
							if(releasedTouch){
							
					        	if(rotSpeed<0.1f&&rotSpeed>-0.1f ){
								rotSpeed=0;
								}else{
									if(rotSpeed>0){
									rotSpeed-=1*Time.deltaTime*rotSpeed*5;
									}else if(rotSpeed<0){
									rotSpeed+=1*Time.deltaTime*rotSpeed*-5;
									}
								}
							}
							if(rotateAxis=="x"){
				      	
					    rotateGO.transform.Rotate(rotSpeed*Time.deltaTime,0,0,Space.Self);
						}else if(rotateAxis=="y"){
						
						rotateGO.transform.Rotate(0,rotSpeed*Time.deltaTime,0,Space.Self);
						}else if(rotateAxis=="z"){
						
						rotateGO.transform.Rotate(0,0,rotSpeed*Time.deltaTime,Space.Self);
						}
       } 

	}
	
	public void Main () {
	screenResX=Screen.width;
	}
}
