/*
 * Cancels the current job for the reason held in cancel: fuel, health or time. A press,
 * RemoteCancelJob and RemoteCancelJobNoPenalty each resume play through UnPauseOnly and set the
 * car's brake input to 1. For fuel or health they also start the matching TimeManager timer. The
 * first two then start StatusManager.CancelJob, and the last starts CancelJobNoPenalty. On a
 * multiplayer server the component removes itself in Awake.
 */
using UnityEngine;

[System.Serializable]
public class BotonCancelJob : MonoBehaviour {
	
	public StatusManager statusManager;
	private PauseManager pauseManager;
	private CarControl carControl;
	private PanelsManagerInGame panelsManagerInGame;
	private TimeManager timeManager;
	
	/// <summary>
	/// Must be exactly "fuel", "health" or "time"; with the default empty string every cancel path
	/// does nothing.
	/// </summary>
	public string cancel = "";
	public bool pressed = false;
	
	public void Awake () {
		// Destroy(this) removes only this component and leaves the button object in place.
		if (MPServer.isServerMP) Destroy(this);
	}
	
	void OnPress (object isPressed) {
		pressed = (bool) isPressed;
		if(pressed)
		{
			if(cancel == "fuel")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				// Brake input 1 here, unlike the buy buttons, which set it to 0 when play resumes.
				carControl.brakeInput = 1;
				timeManager.ArrancaCronometroFuel();
				StartCoroutine(statusManager.CancelJob());
			}
			else if(cancel == "health")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				timeManager.ArrancaCronometroHealth();
				StartCoroutine(statusManager.CancelJob());
			}
			else if(cancel == "time")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				StartCoroutine(statusManager.CancelJob());
			}
		}
	}
	
	/// <summary>
	/// Runs the same steps as a press, without a press value, so the cancel can be triggered by a
	/// call.
	/// </summary>
	public void RemoteCancelJob ()
	{
		if(cancel == "fuel")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				timeManager.ArrancaCronometroFuel();
				StartCoroutine(statusManager.CancelJob());
			}
			else if(cancel == "health")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				timeManager.ArrancaCronometroHealth();
				StartCoroutine(statusManager.CancelJob());
			}
			else if(cancel == "time")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				StartCoroutine(statusManager.CancelJob());
			}
	}
	
	/// <summary>
	/// Identical to RemoteCancelJob except that each branch ends with CancelJobNoPenalty.
	/// </summary>
	public void RemoteCancelJobNoPenalty ()
	{
		if(cancel == "fuel")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				timeManager.ArrancaCronometroFuel();
				StartCoroutine(statusManager.CancelJobNoPenalty());
			}
			else if(cancel == "health")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				timeManager.ArrancaCronometroHealth();
				StartCoroutine(statusManager.CancelJobNoPenalty());
			}
			else if(cancel == "time")
			{
				StartCoroutine(pauseManager.UnPauseOnly());
				carControl.brakeInput = 1;
				StartCoroutine(statusManager.CancelJobNoPenalty());
			}
	}
	
	void Main () {
		// statusManager is public and may be set in the Inspector, but Main overwrites it with the
		// LevelManager object's component.
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		pauseManager = (PauseManager)GameObject.Find("LevelManager").GetComponent(typeof(PauseManager));
		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		timeManager = (TimeManager)GameObject.Find("LevelManager").GetComponent(typeof(TimeManager));
	}
}
