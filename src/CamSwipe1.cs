/*
 * A narrower drag control: the mouse moves correctorX and correctorY of the two chase cameras,
 * while touch moves only correctorX. Main must run before FixedUpdate, since it finds camChase1
 * and camChase2. The correctorY bounds are fixed numbers: -2.2 to 4.75 for the first camera and
 * -2.75 to 5 for the second. Moving up raises correctorY here, and release momentum decays with
 * factor 5 on both axes.
 */
using UnityEngine;
[System.Serializable]
public class CamSwipe1 : MonoBehaviour {
	public int screenResX;
	public int ScreenResY;
	public int initialClickX;
	public int initialClickY;
	public float clickX;
	public float clickY;
	public bool releasedClick;
	public int diferenciaClickX;
	public int diferenciaClickY;
	public int initialTouch;
	public float touchX;
	public float touchY;
	public bool releasedTouch;
	public int diferenciaTouchX;
	public CamSmoothFollow camSmoothFollow1;
	public CamSmoothFollow camSmoothFollow2;
	/// <summary>
	/// Both released flags start true so the first press or touch can begin a drag.
	/// </summary>
	public CamSwipe1 () {
		releasedClick = true;
		releasedTouch = true;
	}
	
	public void  Start () {
		releasedTouch = true;
	}
	
	public void  FixedUpdate () {
		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.WP8Player) {
			if (Input.GetMouseButton(0)) {
				if (releasedClick) {
					// The start zone is center plus or minus an eighth of the screen on each axis,
					// using integer division.
					if (Input.mousePosition.x >= Screen.width / 2 - Screen.width / 8) {
						if (Input.mousePosition.x <= Screen.width / 2 + Screen.width / 8) {
							if (Input.mousePosition.y >= Screen.height / 2 - Screen.height / 8) {
								if (Input.mousePosition.y <= Screen.height / 2 + Screen.height / 8) {
									initialClickX = (int) Input.mousePosition.x;
									initialClickY = (int) Input.mousePosition.y;
									releasedClick = false;
								}
							}
						}
					}
				}
				// Displacement is measured from the start point, so holding still off-center keeps
				// adding the same amount every step.
				if (!releasedClick) {
					clickX = Input.mousePosition.x;
					clickY = Input.mousePosition.y;
					diferenciaClickX = (int) ((initialClickX - clickX) * -1);
					diferenciaClickY = (int) ((initialClickY - clickY) * -1);
					camSmoothFollow1.correctorX += diferenciaClickX * 0.01f;
					camSmoothFollow2.correctorX += diferenciaClickX * 0.01f;
					// Inclusive check while dragging; the second camera moves ten times faster
					// here (0.01) than after release (0.001).
					if (camSmoothFollow1.correctorY >= -2.2f && camSmoothFollow1.correctorY <= 4.75f) {
						camSmoothFollow1.correctorY += diferenciaClickY * 0.001f;
					}
					if (camSmoothFollow2.correctorY >= -2.75f && camSmoothFollow2.correctorY <= 5) {
						camSmoothFollow2.correctorY += diferenciaClickY * 0.01f;
					}
				}
			}
			else {
				clickX = 0;
				initialClickX = 0;
				clickY = 0;
				initialClickY = 0;
				releasedClick = true;
				// As the value is an integer, this test only matches zero. Otherwise each step
				// removes deltaTime*5: with a 0.02 s step 100 becomes 90, and 1 truncates to 0.
				if (diferenciaClickX > -0.1f && diferenciaClickX < 0.1f) {
					diferenciaClickX = 0;
				}
				else {
					if (diferenciaClickX > 0) {
						diferenciaClickX = (int) (diferenciaClickX - 1 * Time.deltaTime * diferenciaClickX * 5);
					}
					else {
						if (diferenciaClickX < 0) {
							diferenciaClickX = (int) (diferenciaClickX + 1 * Time.deltaTime * diferenciaClickX * -5);
						}
					}
				}
				if (diferenciaClickY > -0.1f && diferenciaClickY < 0.1f) {
					diferenciaClickY = 0;
				}
				else {
					if (diferenciaClickY > 0) {
						diferenciaClickY = (int) (diferenciaClickY - 1 * Time.deltaTime * diferenciaClickY * 5);
					}
					else {
						if (diferenciaClickY < 0) {
							diferenciaClickY = (int) (diferenciaClickY + 1 * Time.deltaTime * diferenciaClickY * -5);
						}
					}
				}
				camSmoothFollow1.correctorX += diferenciaClickX * 0.01f;
				camSmoothFollow2.correctorX += diferenciaClickX * 0.01f;
				// Strict bounds: on a bound the value stays put; past a bound it is set to that
				// bound.
				if (camSmoothFollow1.correctorY > -2.2f && camSmoothFollow1.correctorY < 4.75f) {
					camSmoothFollow1.correctorY += diferenciaClickY * 0.001f;
				}
				else {
					if (camSmoothFollow1.correctorY < -2.2f) {
						camSmoothFollow1.correctorY = -2.2f;
					}
					else {
						if (camSmoothFollow1.correctorY > 4.75f) {
							camSmoothFollow1.correctorY = 4.75f;
						}
					}
				}
				if (camSmoothFollow2.correctorY > -2.75f && camSmoothFollow2.correctorY < 5) {
					camSmoothFollow2.correctorY += diferenciaClickY * 0.001f;
				}
				else {
					if (camSmoothFollow2.correctorY < -2.75f) {
						camSmoothFollow2.correctorY = -2.75f;
					}
					else {
						if (camSmoothFollow2.correctorY > 5) {
							camSmoothFollow2.correctorY = 5;
						}
					}
				}
			}
		}
		else {
			int touchCount, touchIndex = 0;
			for (touchIndex = 0 , touchCount = Input.touches.Length; touchIndex < touchCount; touchIndex ++ ) {
				if (releasedTouch) {
					// A touch drag starts at any height, as long as x lies in the central band;
					// only the horizontal position is tracked.
					if (Input.GetTouch(touchIndex).position.x >= Screen.width / 2 - Screen.width / 8) {
						if (Input.GetTouch(touchIndex).position.x <= Screen.width / 2 + Screen.width / 8) {
							{
								initialTouch = (int) Input.GetTouch(touchIndex).position.x;
								releasedTouch = false;
							}
						}
					}
				}
				if (!releasedTouch) {
					touchX = Input.GetTouch(touchIndex).position.x;
					// Displacement from the start x: holding 30 px right adds 0.3 to correctorX
					// each step.
					diferenciaTouchX = (int) ((initialTouch - touchX) * -1);
					camSmoothFollow1.correctorX += diferenciaTouchX * 0.01f;
					camSmoothFollow2.correctorX += diferenciaTouchX * 0.01f;
				}
				// Any ended or cancelled touch releases the drag, even if it is not the one that
				// started it.
				if (Input.GetTouch(touchIndex).phase == TouchPhase.Ended || Input.GetTouch(touchIndex).phase == TouchPhase.Canceled) {
					touchX = 0;
					initialTouch = 0;
					releasedTouch = true;
				}
			}
			// With no finger down, the drag is released even if its end was not seen.
			if (Input.touchCount == 0) {
				releasedTouch = true;
			}
			// After release the decaying value keeps adding to correctorX, giving momentum.
			if (releasedTouch) {
				if (diferenciaTouchX > -0.1f && diferenciaTouchX < 0.1f) {
					diferenciaTouchX = 0;
				}
				else {
					if (diferenciaTouchX > 0) {
						diferenciaTouchX = (int) (diferenciaTouchX - 1 * Time.deltaTime * diferenciaTouchX * 5);
					}
					else {
						if (diferenciaTouchX < 0) {
							diferenciaTouchX = (int) (diferenciaTouchX + 1 * Time.deltaTime * diferenciaTouchX * -5);
						}
					}
				}
				camSmoothFollow1.correctorX += diferenciaTouchX * 0.01f;
				camSmoothFollow2.correctorX += diferenciaTouchX * 0.01f;
			}
		}
	}
	
	/// <summary>
	/// Finds the chase cameras that FixedUpdate writes to; until this runs, camSmoothFollow1 and
	/// camSmoothFollow2 hold only what the inspector gave them.
	/// </summary>
	public void  Main () {
		screenResX = Screen.width;
		ScreenResY = Screen.height;
		camSmoothFollow1 = (CamSmoothFollow) GameObject.Find("camChase1").GetComponent(typeof(CamSmoothFollow));
		camSmoothFollow2 = (CamSmoothFollow) GameObject.Find("camChase2").GetComponent(typeof(CamSmoothFollow));
	}
}
