/*
 * Turns horizontal mouse or touch drags into rotation of rotateGO about one local axis. Each
 * FixedUpdate uses mouse button 0, except on iPhone, WP8 and Android players, where it reads the
 * touches instead. A drag starts only inside a horizontal band derived from the screen width.
 * While the drag lasts, rotSpeed equals the pixel offset from its start point; after release it
 * decays toward zero. Both paths write the same rotSpeed, which is then applied scaled by
 * Time.deltaTime.
 */
using UnityEngine;

[System.Serializable]
public class CamSwipeMenu:MonoBehaviour
{


    /// <summary>
    /// Only "x", "y" or "z" rotate rotateGO; any other value leaves it still.
    /// </summary>
    public string rotateAxis = "z";
    public int screenResX;
    public int initialClick;
    public float clickX;
    /// <summary>
    /// True while no mouse drag is in progress; a held button starts one on the first step the
    /// pointer lies inside the start band.
    /// </summary>
    public bool releasedClick = true;
    public int diferenciaClick;


    public int initialTouch;
    public float touchX;
    public bool releasedTouch = true;
    public int diferenciaTouch;

    public GameObject rotateGO;
    public float rotSpeed;

    /// <summary>
    /// Both limits divide Screen.width to set the band where a drag may start: from width/limitLeft
    /// - width/8 to width/2 + width/limitRight. At 1920 px with the defaults, that is 720 to about
    /// 1483.
    /// </summary>
    public float limitRight = 3.67f;
    public float limitLeft = 2f;

    public virtual void Main()
    {
        screenResX = Screen.width;
    }

    public virtual void Start()
    {

        releasedTouch = true;
    }

    public virtual void FixedUpdate()
    {


        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.WP8Player && Application.platform != RuntimePlatform.Android)
        {
            if (Input.GetMouseButton(0))
            {
                if (releasedClick)
                    if (Input.mousePosition.x >= Screen.width / limitLeft - Screen.width / 8 && Input.mousePosition.x <= Screen.width / 2 + Screen.width / limitRight)
                    {
                        initialClick = (int)Input.mousePosition.x;
                        releasedClick = false;
                    }
                        

                if (!releasedClick)
                {

                    clickX = Input.mousePosition.x;
                    // The offset is start minus current, so dragging left gives a positive speed:
                    // a start of 800 and a current 700 give rotSpeed 100, which is 100 degrees per
                    // second once scaled by Time.deltaTime.
                    diferenciaClick = (int)(initialClick - clickX);
                    rotSpeed = diferenciaClick;

                }

            }
            else
            {
                clickX = 0;
                initialClick = 0;
                releasedClick = true;
                diferenciaClick = 0;

                // Once released, the speed shrinks by 5*deltaTime of itself per step, the same in
                // both branches; with a 0.02 s step, 100 becomes 90. Inside ±0.1 it snaps to zero
                // so the rotation stops.
                if (rotSpeed > -.1f && rotSpeed < .1f)
                    rotSpeed = 0;
                else if (rotSpeed > 0)
                    rotSpeed -= 1 * Time.deltaTime * rotSpeed * 5;
                else if (rotSpeed < 0)
                    rotSpeed += 1 * Time.deltaTime * rotSpeed * -5;
                
                
            }

            if (rotateAxis == "x")
                rotateGO.transform.Rotate(rotSpeed * Time.deltaTime, 0, 0, Space.Self);
            else if (rotateAxis == "y")
                rotateGO.transform.Rotate(0, rotSpeed * Time.deltaTime, 0, Space.Self);
            else if (rotateAxis == "z")
                rotateGO.transform.Rotate(0, 0, rotSpeed * Time.deltaTime, Space.Self);
        }
        else
        {

            // Each touch overwrites rotSpeed in turn, so with several fingers the last one in
            // Input.touches sets it.
            foreach (Touch touch in Input.touches)
            {
                if (releasedTouch)
                    if (touch.position.x >= Screen.width / limitLeft - Screen.width / 8 && touch.position.x <= Screen.width / 2 + Screen.width / limitRight)
                    {
                        initialTouch = (int)touch.position.x;
                        releasedTouch = false;
                    }


                if (!releasedTouch)
                {

                    touchX = touch.position.x;
                    diferenciaTouch = (int)(initialTouch - touchX);
                    rotSpeed = diferenciaTouch;

                }
                // The touch that ended or was cancelled resets the shared state, even when another
                // finger is still down.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    touchX = 0;
                    initialTouch = 0;
                    releasedTouch = true;
                    diferenciaTouch = 0;
                }

            }
            // With no finger down, the drag is released even if its end was not seen.
            if (Input.touchCount == 0)
                releasedTouch = true;
            // The decay runs only when no touch drag is holding rotSpeed.
            if (releasedTouch)
            {
                if (rotSpeed > -.1f && rotSpeed < .1f)
                    rotSpeed = 0;
                else if (rotSpeed > 0)
                    rotSpeed -= 1 * Time.deltaTime * rotSpeed * 5;
                else if (rotSpeed < 0)
                    rotSpeed += 1 * Time.deltaTime * rotSpeed * -5;
            }
            if (rotateAxis == "x")
                rotateGO.transform.Rotate(rotSpeed * Time.deltaTime, 0, 0, Space.Self);
            else if (rotateAxis == "y")
                rotateGO.transform.Rotate(0, rotSpeed * Time.deltaTime, 0, Space.Self);
            else if (rotateAxis == "z")
                rotateGO.transform.Rotate(0, 0, rotSpeed * Time.deltaTime, Space.Self);
        }
    }
}
