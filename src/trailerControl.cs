/*
 * Moves a trailer's support legs and its optional "balancin" wheel pair, and applies the truck's
 * braking to the trailer wheels. Main caches the scene objects that Start and the coroutines read.
 * Start lowers the legs, reports the axle count and removes the trailer a second later when no
 * mission is active. It also schedules removal of the legs' Rigidbody and passes weightFactor to
 * TruckSetup. The leg and balancin coroutines step a local y position on each fixed update between
 * the lower and upper limits, and each pair shares up/down flags, so starting one direction ends
 * the other's loop.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrailerControl : MonoBehaviour
{

    private LevelManager levelManager;
    private StatusManager statusManager;
    private CarControl carControl;
    private BotonEnganche botonEnganche;
    private TruckSetup truckSetup;
    
    public int axles;
    public float weightFactor;

    public WheelCollider[] wheels;
    public float brakePower = 25f;

    public GameObject legs;
    public float speedLegs = 0.15f;
    public float limInfLegs;
    public float limSupLegs;
    public bool upLegs;
    public bool downLegs;

    public bool isBalancin;

    public WheelCollider balancinL;
    public WheelCollider balancinR;

    public float speedBalancin;
    public float limInfBalancin;
    public float limSupBalancin;
    public float balancinGround;
    public bool upBalancin;
    public bool downBalancin;
    public string balancinPos = "up";

    public AudioSource balancinLoopAudio;
    public AudioSource balancinFadeAudio;
    public AudioSource legsScratchAudio;

    public void Awake()
    {
        // On the multiplayer server instance the component removes itself and none of the trailer
        // logic runs.
        if(MPServer.isServerMP){Destroy(this);}        
    }

    public IEnumerator Start()
    {
        StartCoroutine(DownLegs());

        // statusManager is filled in by Main, so Main has to run before Start.
        statusManager.trailerAxles = axles;

        if(isBalancin)
        {
            balancinFadeAudio = (AudioSource)GameObject.Find("BalancinFadeAudio").GetComponent(typeof(AudioSource));
            balancinLoopAudio = (AudioSource)GameObject.Find("BalancinLoopAudio").GetComponent(typeof(AudioSource));
            // The balancin's lower limit is set 0.5 below the second wheel's local height, so
            // wheels needs at least two entries when isBalancin is set.
            limInfBalancin = wheels[1].transform.localPosition.y - 0.5f;
        }

        // A stored IsInMission of 0 means the trailer object is destroyed one second after Start
        // begins.
        if(PlayerPrefs.GetInt("IsInMission") == 0)
        {
            yield return new WaitForSeconds(1);
            Destroy(this.gameObject);
        }

        StartCoroutine(DestroyRB());

        yield return new WaitForEndOfFrame();

        // The trailer's weight only reaches the truck setup while a mission is running.
        if(levelManager.isInMission)
        {
            truckSetup.weightFactor = weightFactor;
        }
    }

    public void Main()
    {
        levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
        carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
        botonEnganche = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
        truckSetup = (TruckSetup)GameObject.Find("Player").GetComponent(typeof(TruckSetup));

        // The legs are looked up by the name "Pie" across the whole scene, not under this trailer.
        legs = GameObject.Find("Pie");

        if(GameObject.Find("LegsScratch"))
        {
            legsScratchAudio = (AudioSource)GameObject.Find("LegsScratch").GetComponent(typeof(AudioSource));
        }
    }

    public IEnumerator TrailerBrakes()
    {
        // Polled every 0.2 seconds; once the trailer is uncoupled the loop ends and the wheels
        // keep whatever brake torque was last set.
        while(botonEnganche.enganchado)
        {
            // A full brake input of 1 gives the whole brakePower (25 by default), any input above
            // 0.05 gives 30% of it (7.5), and lighter input releases the brakes.
            if(carControl.brakeInput == 1 && botonEnganche.enganchado)
            {
                for(int i=0; i < wheels.Length; i++)
                {
                    wheels[i].brakeTorque = brakePower;
                }
            }
            else if(carControl.brakeInput > 0.05f)
            {
                for(int i=0; i < wheels.Length; i++)
                {
                    wheels[i].brakeTorque = brakePower * 0.3f;
                }
            }
            else
            {
                for(int i=0; i < wheels.Length; i++)
                {
                    wheels[i].brakeTorque = 0;
                }
            }
            yield return new WaitForSeconds(0.2f);            
        }
    }

    public IEnumerator DownLegs()
    {
        if(legs != null)
        {
            upLegs = false;
            downLegs = true;

            if(legsScratchAudio != null)
            {
                legsScratchAudio.Play();
                yield return new WaitForEndOfFrame();
                legsScratchAudio.Stop();
                legsScratchAudio.Play();
            }

            // Each fixed step lowers the legs by speedLegs times deltaTime, e.g. 0.15 × 0.02 =
            // 0.003. The loop stops at limInfLegs, or earlier if UpLegs clears downLegs.
            while(downLegs && legs.transform.localPosition.y > limInfLegs)
            {
                Vector3 tempCurrentPos = legs.transform.localPosition;
                tempCurrentPos. y = legs.transform.localPosition.y - speedLegs * Time.deltaTime;
                legs.transform.localPosition = tempCurrentPos;

                yield return new WaitForFixedUpdate();
            }

            downLegs = false;
            if(legsScratchAudio != null)
            {
                legsScratchAudio.Stop();
            }
        }
    }

    public IEnumerator UpLegs()
    {
        if(legs != null)
        {
            upLegs = true;
            downLegs = false;

            // Unlike DownLegs, this plays legsScratchAudio without a null check, so raising the
            // legs needs the "LegsScratch" object that Main looks for.
            legsScratchAudio.Play();
            yield return new WaitForEndOfFrame();
            legsScratchAudio.Stop();
            legsScratchAudio.Play();

            // Runs until limSupLegs is reached or DownLegs clears upLegs; both cases end with the
            // flag cleared and the sound stopped.
            while(upLegs && legs.transform.localPosition.y < limSupLegs)
            {
                Vector3 tempCurrentPos = legs.transform.localPosition;
                tempCurrentPos. y = legs.transform.localPosition.y + speedLegs * Time.deltaTime;
                legs.transform.localPosition = tempCurrentPos;

                yield return new WaitForFixedUpdate();
            }

            upLegs = false;
            legsScratchAudio.Stop();
        }
    }

    public IEnumerator DownBalancin()
    {
        upBalancin = false;
        downBalancin = true;

        balancinLoopAudio.Play();

        // Zero stands for "no ground contact recorded yet" in this descent and is tested below, so
        // each lowering reset starts a fresh contact search.
        balancinGround = 0;        
        yield return new WaitForEndOfFrame();        
        balancinLoopAudio.Stop();
        balancinLoopAudio.Play();

        while(downBalancin && balancinL.transform.localPosition.y > limInfBalancin)
        {
            Vector3 tempCurrentPosL = balancinL.transform.localPosition;
            tempCurrentPosL. y = balancinL.transform.localPosition.y - speedBalancin * Time.deltaTime;
            balancinL.transform.localPosition = tempCurrentPosL;

            Vector3 tempCurrentPosR = balancinR.transform.localPosition;
            tempCurrentPosR. y = balancinR.transform.localPosition.y - speedBalancin * Time.deltaTime;
            balancinR.transform.localPosition = tempCurrentPosR;

            // The first step on which both wheel colliders touch ground records that height, marks
            // the pair "down" and clears downBalancin, which ends the loop after this step.
            if(balancinL.isGrounded && balancinR.isGrounded && balancinGround == 0)
            {
                balancinGround = balancinL.transform.localPosition.y;
                downBalancin = false;
                balancinPos = "down";

                balancinFadeAudio.Play();
                balancinLoopAudio.Stop();
                yield return new WaitForEndOfFrame();
                balancinFadeAudio.Stop();
                balancinFadeAudio.Play();
            }            

            yield return new WaitForFixedUpdate();
        }
    }

    public IEnumerator UpBalancin()
    {
        upBalancin = true;
        downBalancin = false;

        balancinLoopAudio.Play();        
        yield return new WaitForEndOfFrame();        
        balancinLoopAudio.Stop();
        balancinLoopAudio.Play();

        // Raises both wheels together until limSupBalancin is reached or DownBalancin clears
        // upBalancin.
        while(upBalancin && balancinL.transform.localPosition.y < limSupBalancin)
        {
            Vector3 tempCurrentPosL = balancinL.transform.localPosition;
            tempCurrentPosL. y = balancinL.transform.localPosition.y + speedBalancin * Time.deltaTime;
            balancinL.transform.localPosition = tempCurrentPosL;

            Vector3 tempCurrentPosR = balancinR.transform.localPosition;
            tempCurrentPosR. y = balancinR.transform.localPosition.y + speedBalancin * Time.deltaTime;
            balancinR.transform.localPosition = tempCurrentPosR;

            yield return new WaitForFixedUpdate();
        }

        // These lines run however the loop ended, so a climb cut short by DownBalancin also sets
        // balancinPos to "up".
        upBalancin = false;
        balancinPos = "up";

        balancinFadeAudio.Play();
        balancinLoopAudio.Stop();
        yield return new WaitForEndOfFrame();
        balancinFadeAudio.Stop();
        balancinFadeAudio.Play();
    }

    public IEnumerator DestroyRB()
    {
        if(legs != null)
        {
            // Ten seconds after Start the legs lose their Rigidbody; without legs nothing happens.
            yield return new WaitForSeconds(10);
            Destroy((Rigidbody)legs.GetComponent(typeof(Rigidbody)));
        }
        
    }
}
