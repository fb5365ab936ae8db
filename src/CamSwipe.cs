/*
 * Turns a mouse or finger drag, or joystick values, into offsets added to correctorX and
 * correctorY of two CamSmoothFollow components. Start picks that pair. In server mode it uses the
 * server cameras aimed at SPHome0; otherwise it uses the chase cameras and destroys the server
 * ones. Each FixedUpdate, a drag that began near the screen center adds an offset proportional to
 * how far the pointer now is from where it started, so holding still off-center keeps moving the
 * camera. After release the last offset decays toward zero while still being added, and correctorY
 * is clamped to each camera's bounds.
 */
using UnityEngine;
[System.Serializable]
public class CamSwipe : MonoBehaviour {
	public int screenResX;
	public int ScreenResY;
	public int initialClickX;
	public int initialClickY;
	public float clickX;
	public float clickY;
	public bool releasedClick;
	/// <summary>
	/// Pointer displacement from the drag start in whole pixels; after release it holds the
	/// decaying momentum value.
	/// </summary>
	public int diferenciaClickX;
	public int diferenciaClickY;
	public int initialTouchX;
	public int initialTouchY;
	public float touchX;
	public float touchY;
	public bool releasedTouch;
	public int diferenciaTouchX;
	public int diferenciaTouchY;
	public CamSmoothFollow camSmoothFollow1;
	public CamSmoothFollow camSmoothFollow2;
	/// <summary>
	/// Bounds for camSmoothFollow1.correctorY: values below the Inf one are raised to it, values
	/// above the Sup one lowered to it; the Cam2 pair does the same for camSmoothFollow2.
	/// </summary>
	public float limSupCam1;
	public float limInfCam1;
	public float limSupCam2;
	public float limInfCam2;
	/// <summary>
	/// When set, mouse and touch are ignored and the cameras move from joystickInputX and
	/// joystickInputY, which this class reads but never writes.
	/// </summary>
	public bool joystick;
	public float joystickInputX;
	public float joystickInputY;
	/// <summary>
	/// Both released flags start true so the first press or touch can begin a drag.
	/// </summary>
	public CamSwipe () {
		releasedClick = true;
		releasedTouch = true;
	}
	
	public void  Start () {
		releasedTouch = true;
		// In server mode both cameras follow the SPHome0 transform; other modes keep the chase
		// cameras' own targets.
		if (MPServer.isServerMP) {
			camSmoothFollow1 = (CamSmoothFollow) GameObject.Find("camChaseMPServer1").GetComponent(typeof(CamSmoothFollow));
			camSmoothFollow2 = (CamSmoothFollow) GameObject.Find("camChaseMPServer2").GetComponent(typeof(CamSmoothFollow));
			camSmoothFollow1.target = GameObject.Find("SPHome0").transform;
			camSmoothFollow2.target = GameObject.Find("SPHome0").transform;
		}
		else {
			camSmoothFollow1 = (CamSmoothFollow) GameObject.Find("camChase1").GetComponent(typeof(CamSmoothFollow));
			camSmoothFollow2 = (CamSmoothFollow) GameObject.Find("camChase2").GetComponent(typeof(CamSmoothFollow));
			UnityEngine.Object.Destroy(GameObject.Find("camChaseMPServer1"));
			UnityEngine.Object.Destroy(GameObject.Find("camChaseMPServer2"));
		}
	}
	
	public void  FixedUpdate () {
		if (!joystick) {
			// Any platform other than the Android, iPhone and WP8 players uses the mouse; those
			// three use touches.
			if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.WP8Player) {
				if (Input.GetMouseButton(0)) {
					if (releasedClick) {
						// A drag only starts in the middle band, center plus or minus an eighth of
						// the screen, with integer division: for width 800 the x range is 300 to
						// 500.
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
					// Also runs in the step a drag starts, giving zero displacement then. The
					// offset added each step depends on distance from the start point, not on
					// movement since the last step.
					if (!releasedClick) {
						clickX = Input.mousePosition.x;
						clickY = Input.mousePosition.y;
						// Current minus start: holding 50 px right of the start adds 0.5 to
						// correctorX every step.
						diferenciaClickX = (int) ((initialClickX - clickX) * -1);
						diferenciaClickY = (int) ((initialClickY - clickY) * -1);
						camSmoothFollow1.correctorX += diferenciaClickX * 0.01f;
						camSmoothFollow2.correctorX += diferenciaClickX * 0.01f;
						// Moving the pointer up lowers correctorY (factor -0.001, and -0.003 for
						// the second camera). While dragging it only changes inside the bounds and
						// may step past them; the release branch clamps it back.
						if (camSmoothFollow1.correctorY >= limInfCam1 && camSmoothFollow1.correctorY <= limSupCam1) {
							camSmoothFollow1.correctorY += diferenciaClickY * 0.001f * -1;
						}
						if (camSmoothFollow2.correctorY >= limInfCam2 && camSmoothFollow2.correctorY <= limSupCam2) {
							camSmoothFollow2.correctorY += diferenciaClickY * 0.003f * -1;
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
					// removes deltaTime*5 of it and the cast truncates: with a 0.02 s step, 100
					// becomes 90, then 81, and 1 becomes 0.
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
					// Y decays three times faster here (factor 15): with a 0.02 s step, 100
					// becomes 70.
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
					// The decaying values keep moving the cameras after release, giving the drag
					// momentum.
					camSmoothFollow1.correctorX += diferenciaClickX * 0.01f;
					camSmoothFollow2.correctorX += diferenciaClickX * 0.01f;
					// Strict bounds: a value exactly on a bound is left unchanged, one past it is
					// set to the bound.
					if (camSmoothFollow1.correctorY > limInfCam1 && camSmoothFollow1.correctorY < limSupCam1) {
						camSmoothFollow1.correctorY += diferenciaClickY * 0.001f * -1;
					}
					else {
						if (camSmoothFollow1.correctorY < limInfCam1) {
							camSmoothFollow1.correctorY = limInfCam1;
						}
						else {
							if (camSmoothFollow1.correctorY > limSupCam1) {
								camSmoothFollow1.correctorY = limSupCam1;
							}
						}
					}

                    if (camSmoothFollow2.correctorY > limInfCam2 && camSmoothFollow2.correctorY < limSupCam2) {
						camSmoothFollow2.correctorY += diferenciaClickY * 0.003f * -1;
					}
					else {
						if (camSmoothFollow2.correctorY < limInfCam2) {
							camSmoothFollow2.correctorY = limInfCam2;
						}
						else {
							if (camSmoothFollow2.correctorY > limSupCam2) {
								camSmoothFollow2.correctorY = limSupCam2;
							}
						}
					}
				}
			}
			else {
				// Every touch is visited each step; while a drag is active each touch adds its own
				// displacement from the single stored start point.
				int touchCount, touchIndex = 0;
				for (touchIndex = 0 , touchCount = Input.touches.Length; touchIndex < touchCount; touchIndex ++ ) {
					if (releasedTouch) {
						// The first touch in index order that lies in the center band sets the
						// start point.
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
						camSmoothFollow1.correctorX += diferenciaTouchX * 0.01f;
						camSmoothFollow2.correctorX += diferenciaTouchX * 0.01f;
						if (camSmoothFollow1.correctorY >= limInfCam1 && camSmoothFollow1.correctorY <= limSupCam1) {
							camSmoothFollow1.correctorY += diferenciaTouchY * 0.001f * -1;
						}
						if (camSmoothFollow2.correctorY >= limInfCam2 && camSmoothFollow2.correctorY <= limSupCam2) {
							camSmoothFollow2.correctorY += diferenciaTouchY * 0.003f * -1;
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
				// Momentum after release as for the mouse, but with the factors swapped: X decays
				// with 15 and Y with 5.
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
					camSmoothFollow1.correctorX += diferenciaTouchX * 0.01f;
					camSmoothFollow2.correctorX += diferenciaTouchX * 0.01f;
					if (camSmoothFollow1.correctorY > limInfCam1 && camSmoothFollow1.correctorY < limSupCam1) {
						camSmoothFollow1.correctorY += diferenciaTouchY * 0.001f * -1;
					}
					else {
						if (camSmoothFollow1.correctorY < limInfCam1) {
							camSmoothFollow1.correctorY = limInfCam1;
						}
						else {
							if (camSmoothFollow1.correctorY > limSupCam1) {
								camSmoothFollow1.correctorY = limSupCam1;
							}
						}
					}

                    if (camSmoothFollow2.correctorY > limInfCam2 && camSmoothFollow2.correctorY < limSupCam2) {
						camSmoothFollow2.correctorY += diferenciaTouchY * 0.003f * -1;
					}
					else {
						if (camSmoothFollow2.correctorY < limInfCam2) {
							camSmoothFollow2.correctorY = limInfCam2;
						}
						else {
							if (camSmoothFollow2.correctorY > limSupCam2) {
								camSmoothFollow2.correctorY = limSupCam2;
							}
						}
					}
				}
			}
		}
		else {
			// Joystick values are added every step without decay, so zero input leaves the cameras
			// still. X uses 2.5 for both cameras; Y uses 0.2 and 0.6 without the sign flip of the
			// drag paths.
			camSmoothFollow1.correctorX += joystickInputX * 2.5f;
			camSmoothFollow2.correctorX += joystickInputX * 2.5f;
			// Inclusive bounds: a value on a bound still moves, and once past it the next step
			// clamps it back.
			if (camSmoothFollow1.correctorY >= limInfCam1 && camSmoothFollow1.correctorY <= limSupCam1) {
				camSmoothFollow1.correctorY += joystickInputY * 0.2f * 1;
			}
			else {
				if (camSmoothFollow1.correctorY < limInfCam1) {
					camSmoothFollow1.correctorY = limInfCam1;
				}
				else {
					if (camSmoothFollow1.correctorY > limSupCam1) {
						camSmoothFollow1.correctorY = limSupCam1;
					}
				}
			}
			if (camSmoothFollow2.correctorY >= limInfCam2 && camSmoothFollow2.correctorY <= limSupCam2) {
				camSmoothFollow2.correctorY += joystickInputY * 0.6f * 1;
			}
			else {
				if (camSmoothFollow2.correctorY < limInfCam2) {
					camSmoothFollow2.correctorY = limInfCam2;
				}
				else {
					if (camSmoothFollow2.correctorY > limSupCam2) {
						camSmoothFollow2.correctorY = limSupCam2;
					}
				}
			}
		}
	}
	
	public void  Main () {
		screenResX = Screen.width;
		ScreenResY = Screen.height;
	}
}
