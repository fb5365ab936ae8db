/*
 * Draws a texture that turns with the steering wheel, and turns the wheel's angle into the car's
 * steering input. OnGUI copies the negated SteeringWheel angle into angle each GUI pass and
 * rejects any jump of more than 180 degrees from the previous value, recording the blocked side in
 * trabado. FixedUpdate reads that angle, scales it by a speed factor from StatusManager and by
 * lerpSensivity, and writes CarControl.steerInput. The fade panel's timer sets the drawing alpha.
 * Main fills the scene references and must run before FixedUpdate or OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class RotableGui : MonoBehaviour
{
    [ExecuteInEditMode] public SteeringWheel steeringWheelScript;
    CarControl carControl;
    StatusManager statusManager;

    public Texture2D texture;
    public Color color = Color.white;
    public float angle;
    public Vector2 size = new Vector2(50, 50);

    public AlignmentScreenpoint ScreenpointToAlign = AlignmentScreenpoint.TopLeft;
    public Vector2 relativePosition = new Vector2(0, 0);

    Vector2 pos = new Vector2(0, 0);
    Rect rect;
    Vector2 pivot;
    public string trabado = "";

    //Variables para no tocar el volante cuando termina el nivel y se desvanece la pantalla.
    public float alpha;
    public float equis;
    FadePanel fadePanel;

	public float steerSpeedAdjust;
	public float lerpSensivity;

    public void Awake()
    {
        // On a multiplayer server instance this component removes itself, so none of its steering
        // or drawing runs there.
        if (MPServer.isServerMP == true)
            Destroy(this);
    }

    public void Start()
    {
        UpdateSettings();
        // A Vector4 converts implicitly to Vector3 with w dropped, so this sets the object's scale
        // to zero on every axis.
        transform.localScale = new Vector4(0, 0, 0, 0);
    }

    public void FixedUpdate()
    {
        // InverseLerp(110, 20, v) is clamped, giving 1 at 20 or below and 0 at 110. Speeds up to
        // 90 use it, and above 90 the constant equals its value at 90: (90 - 110) / (20 - 110) =
        // 0.2222. So the factor never drops below that.
        if (!(statusManager.velocity > 90))
		{
			steerSpeedAdjust = Mathf.InverseLerp(110,20,statusManager.velocity);
		}
		else
		{
			steerSpeedAdjust = 0.222222f;
		}

		
		
        // Within ±1 degree the input is zero. Squaring loses the sign, so each branch applies it
        // again. For example, angle 91 gives equis 0.5, squared 0.25, so steerInput = -0.25 ×
        // steerSpeedAdjust × lerpSensivity. A positive angle always steers negative.
        if (angle > 1)
        {
            equis = (angle - 1) / 180;
			carControl.steerInput = Mathf.Pow(equis, 2) * -1 * steerSpeedAdjust * lerpSensivity;
        }

        else if (angle < -1)
        {
            equis = (angle + 1) / 180;
            carControl.steerInput = Mathf.Pow(equis, 2) * 1 * steerSpeedAdjust * lerpSensivity;
        }

        else
        {
            carControl.steerInput = 0;
        }
        // OnGUI uses this as the GUI alpha, so the wheel fades as the panel timer grows.
        alpha = 0.5f - fadePanel.timerFadeIn;
    }

    /// <summary>
    /// Recomputes the draw rectangle from the current screen size. GUI coordinates grow downward,
    /// so the Top anchors use y = 0.
    /// </summary>
    public void UpdateSettings()
    {
        Vector2 anchor = new Vector2(0,0);
        switch (ScreenpointToAlign)
        {
            case AlignmentScreenpoint.TopLeft:
                anchor = new Vector2(0, 0);
                break;
            case AlignmentScreenpoint.TopMiddle:
                anchor = new Vector2(Screen.width / 2, 0);
                break;
            case AlignmentScreenpoint.TopRight:
                anchor = new Vector2(Screen.width, 0);
                break;
            case AlignmentScreenpoint.LeftMiddle:
                anchor = new Vector2(0, Screen.height / 2);
                break;
            case AlignmentScreenpoint.RightMiddle:
                anchor = new Vector2(Screen.width, Screen.height / 2);
                break;
            case AlignmentScreenpoint.BottomLeft:
                anchor = new Vector2(0, Screen.height);
                break;
            case AlignmentScreenpoint.BottomMiddle:
                anchor = new Vector2(Screen.width / 2, Screen.height);
                break;
            case AlignmentScreenpoint.BottomRight:
                anchor = new Vector2(Screen.width, Screen.height);
                break;
            default:
                break;
        }
        // Calculate sizes
        size.x = (Screen.width *128/480);
        size.y = (size.x *128 /128) ;
        relativePosition.x = (Screen.width * 80/480);
        relativePosition.y = -(relativePosition.x * 128 / 128);
        pos = anchor + relativePosition;  

        // The rectangle is centred on pos, so the pivot is pos itself.
        rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
        pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
    }

    public void OnGUI()
    {
        // Every later GUI call this frame is also drawn with this alpha.
        float a = alpha;
        Color c = GUI.color;
        c.a = a;
        GUI.color = c;

        float calculatedAngle;

        // Keeps the previous angle so a sudden wrap can be detected. For example, a previous angle
        // of 170 and a new one of -20 differ by 190, so the angle stays 170 and trabado becomes
        // "derecha".
        calculatedAngle = angle;
        angle = -steeringWheelScript.angle;
        trabado = null;

        if (!(calculatedAngle - angle <= 180))
        {
            trabado = "derecha";
            angle = calculatedAngle;
        }
       
        if (!(angle - calculatedAngle <= 180))
        {
            trabado = "izquierda";
            angle = calculatedAngle;
        }

        // In the editor the layout is rebuilt every pass, so changes to the game view size show up
        // at once.
        if(Application.isEditor)
            UpdateSettings();

        // RotateAroundPivot changes GUI.matrix. The matrix is restored afterwards so later GUI
        // drawing is not rotated.
        Matrix4x4 matrixBackup = GUI.matrix;

        // Because angle is the negated wheel angle, rotating by -angle turns the texture by the
        // wheel's own angle.
        GUIUtility.RotateAroundPivot(-angle, pivot);
        GUI.DrawTexture(rect, texture);
        GUI.matrix = matrixBackup;
    }

    public void Main()
    {
        steeringWheelScript = GetComponent(typeof(SteeringWheel)) as SteeringWheel;
        carControl = GameObject.Find("Player").GetComponent(typeof(CarControl)) as CarControl;
        statusManager = GameObject.Find("LevelManager").GetComponent(typeof(StatusManager)) as StatusManager;
        fadePanel = GameObject.Find("FondoNegro").GetComponent(typeof(FadePanel)) as FadePanel;
    }
}
