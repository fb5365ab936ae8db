/*
 * Turns the cockpit camera left and right from a mouse or touch drag or a joystick value; Main
 * sets that camera by finding DriverFrontPos. A drag that began in the screen center rotates it
 * about its local y axis each step. The amount is proportional to the distance from the start
 * point, and the y component of its local rotation quaternion is held within ±0.5. After a release
 * the last displacement decays and keeps rotating. Once no drag is active the camera swings back
 * until that y component reaches zero.
 */
using UnityEngine;
[System.Serializable]
public class CamSwipeCockpit : MonoBehaviour {
	public int screenResX;
	public int ScreenResY;
	public int initialClickX;
	public int initialClickY;
	public float clickX;
	public float clickY;
	public bool releasedClick;
	public int diferenciaClickX;
	public int diferenciaClickY;
	public int initialTouchX;
	public int initialTouchY;
	public float touchX;
	public float touchY;
	public bool releasedTouch;
	public int diferenciaTouchX;
	public int diferenciaTouchY;
	public GameObject camCockpit;
	/// <summary>
	/// When set, mouse and touch are ignored and joystickInputX, which this class reads but never
	/// writes, drives the rotation.
	/// </summary>
	public bool joystick;
	public float joystickInputX;
	/// <summary>
	/// Both released flags start true so the first press or touch can begin a drag and the
	/// return-to-center check can pass.
	/// </summary>
	public CamSwipeCockpit () {
		releasedClick = true;
		releasedTouch = true;
	}
	
	public void  Start () {
		releasedTouch = true;
	}
	
	public void  FixedUpdate () {
		if (!joystick) {
			if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.WP8Player) {
				if (Input.GetMouseButton(0)) {
					if (releasedClick) {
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
					if (!releasedClick) {
						clickX = Input.mousePosition.x;
						clickY = Input.mousePosition.y;
						diferenciaClickX = (int) ((initialClickX - clickX) * -1);
						diferenciaClickY = (int) ((initialClickY - clickY) * -1);
						// Limit on the quaternion's y component: for a pure turn about y, y =
						// sin(angle/2), so 0.5 is a 60 degree turn. Past the limit, y is written
						// back to the limit and that step does not rotate.
						if (camCockpit.transform.localRotation.y > 0.5f) {
							camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, 0.5f, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
						}
						else {
							if (camCockpit.transform.localRotation.y < -0.5f) {
								camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, -0.5f, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
							}
							else {
								// Degrees this step = displacement * deltaTime * 0.6: 100 px with
								// a 0.02 s step turns 1.2 degrees.
								camCockpit.transform.Rotate(0, diferenciaClickX * Time.deltaTime * 0.6f, 0);
							}
						}
					}
				}
				else {
					clickX = 0;
					initialClickX = 0;
					clickY = 0;
					initialClickY = 0;
					releasedClick = true;
					// As the value is an integer, this test only matches zero. Otherwise X loses
					// deltaTime*5 per step (100 to 90 at 0.02 s) and Y loses deltaTime*15, and the
					// int cast takes both to zero.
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
							diferenciaClickY = (int) (diferenciaClickY - 1 * Time.deltaTime * diferenciaClickY * 15);
						}
						else {
							if (diferenciaClickY < 0) {
								diferenciaClickY = (int) (diferenciaClickY + 1 * Time.deltaTime * diferenciaClickY * -15);
							}
						}
					}
					// The decaying displacement keeps turning the camera after release; this
					// branch does not apply the ±0.5 limit.
					camCockpit.transform.Rotate(0, diferenciaClickX * Time.deltaTime * 0.6f, 0);
				}
			}
			else {
				// The touch path mirrors the mouse one, with the same start band and the same
				// limit on the y component.
				int touchCount, touchIndex = 0;
				for (touchIndex = 0 , touchCount = Input.touches.Length; touchIndex < touchCount; touchIndex ++ ) {
					if (releasedTouch) {
						if (Input.GetTouch(touchIndex).position.x >= Screen.width / 2 - Screen.width / 8) {
							if (Input.GetTouch(touchIndex).position.x <= Screen.width / 2 + Screen.width / 8) {
								if (Input.GetTouch(touchIndex).position.y >= Screen.height / 2 - Screen.height / 8) {
									if (Input.GetTouch(touchIndex).position.y <= Screen.height / 2 + Screen.height / 8) {
										initialTouchX = (int) Input.GetTouch(touchIndex).position.x;
										initialTouchY = (int) Input.GetTouch(touchIndex).position.y;
										releasedTouch = false;
									}
								}
							}
						}
					}
					if (!releasedTouch) {
						touchX = Input.GetTouch(touchIndex).position.x;
						touchY = Input.GetTouch(touchIndex).position.y;
						diferenciaTouchX = (int) ((initialTouchX - touchX) * -1);
						diferenciaTouchY = (int) ((initialTouchY - touchY) * -1);
						if (camCockpit.transform.localRotation.y > 0.5f) {
							camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, 0.5f, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
						}
						else {
							if (camCockpit.transform.localRotation.y < -0.5f) {
								camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, -0.5f, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
							}
							else {
								camCockpit.transform.Rotate(0, diferenciaTouchX * Time.deltaTime * 0.6f, 0);
							}
						}
					}
					// Any ended or cancelled touch releases the drag, even if it is not the one
					// that started it.
					if (Input.GetTouch(touchIndex).phase == TouchPhase.Ended || Input.GetTouch(touchIndex).phase == TouchPhase.Canceled) {
						touchX = 0;
						touchY = 0;
						initialTouchX = 0;
						initialTouchY = 0;
						releasedTouch = true;
					}
				}
				// With no finger down, the drag is released even if its end was not seen.
				if (Input.touchCount == 0) {
					releasedTouch = true;
				}
				// Touch momentum uses factor 15 for X and 5 for Y, the reverse of the mouse path.
				if (releasedTouch) {
					if (diferenciaTouchX > -0.1f && diferenciaTouchX < 0.1f) {
						diferenciaTouchX = 0;
					}
					else {
						if (diferenciaTouchX > 0) {
							diferenciaTouchX = (int) (diferenciaTouchX - 1 * Time.deltaTime * diferenciaTouchX * 15);
						}
						else {
							if (diferenciaTouchX < 0) {
								diferenciaTouchX = (int) (diferenciaTouchX + 1 * Time.deltaTime * diferenciaTouchX * -15);
							}
						}
					}
					if (diferenciaTouchY > -0.1f && diferenciaTouchY < 0.1f) {
						diferenciaTouchY = 0;
					}
					else {
						if (diferenciaTouchY > 0) {
							diferenciaTouchY = (int) (diferenciaTouchY - 1 * Time.deltaTime * diferenciaTouchY * 5);
						}
						else {
							if (diferenciaTouchY < 0) {
								diferenciaTouchY = (int) (diferenciaTouchY + 1 * Time.deltaTime * diferenciaTouchY * -5);
							}
						}
					}
					// Runs in every step with no active touch drag, so the decay and its rotation
					// continue after the finger lifts.
					camCockpit.transform.Rotate(0, diferenciaTouchX * Time.deltaTime * 0.6f, 0);
				}
			}
			// Return to center: on desktop releasedTouch is never cleared and on touch platforms
			// releasedClick is never cleared, so this only waits for the active input's drag to
			// end. It turns at 100 degrees per second alongside the decaying momentum rotation.
			if (releasedClick && releasedTouch) {
				if (camCockpit.transform.localRotation.y != 0) {
					// Within ±0.01 of zero the y component is set to zero instead of rotating, so
					// the camera ends at exactly zero.
					if (camCockpit.transform.localRotation.y > 0.01f) {
						camCockpit.transform.Rotate(0, 100 * Time.deltaTime * -1, 0);
					}
					else {
						if (camCockpit.transform.localRotation.y < -0.01f) {
							camCockpit.transform.Rotate(0, 100 * Time.deltaTime, 0);
						}
						else {
							camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, 0, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
						}
					}
				}
			}
		}
		else {
			// The joystick turns at 120 degrees per second times the input, with the same ±0.5
			// limit as a drag.
			if (joystickInputX != 0) {
				if (camCockpit.transform.localRotation.y > 0.5f) {
					camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, 0.5f, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
				}
				else {
					if (camCockpit.transform.localRotation.y < -0.5f) {
						camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, -0.5f, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
					}
					else {
						camCockpit.transform.Rotate(0, joystickInputX * Time.deltaTime * 120, 0);
					}
				}
			}
			else {
				// With no joystick input the camera swings back at 50 degrees per second, half the
				// drag return speed, and is set to zero within ±0.01.
				if (camCockpit.transform.localRotation.y != 0) {
					if (camCockpit.transform.localRotation.y > 0.01f) {
						camCockpit.transform.Rotate(0, 50 * Time.deltaTime * -1, 0);
					}
					else {
						if (camCockpit.transform.localRotation.y < -0.01f) {
							camCockpit.transform.Rotate(0, 50 * Time.deltaTime, 0);
						}
						else {
							camCockpit.transform.localRotation = new Quaternion(camCockpit.transform.localRotation.x, 0, camCockpit.transform.localRotation.z, camCockpit.transform.localRotation.w);;
						}
					}
				}
			}
		}
	}
	
	public void  Main () {
		screenResX = Screen.width;
		ScreenResY = Screen.height;
		camCockpit = GameObject.Find("DriverFrontPos");
	}
}
