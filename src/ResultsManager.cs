/*
 * Computes and plays back the end-of-run results screen. Fines gathered during play through
 * ChoqueATercero, SpeedTicket and RedLightTicket are kept in PlayerPrefs, and Finish combines them
 * with mission flags into a money total and a points score. Finish then clears those stored fines
 * and starts Earnings, which saves the new money and points at once and then animates each result
 * line while Counter spins digits on the line named by counterOn. Below license "d", PointsBar
 * then fills the progress bar toward the next license. Main must run before Finish or the fine
 * methods, since it assigns every component and UI reference.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ResultsManager : MonoBehaviour
{
	/// <summary>
	/// Component and UI references, all assigned in Main, either from this GameObject or from named
	/// scene objects.
	/// </summary>
	private LevelManager levelManager;
	private StatusManager statusManager;
	private ToolbarControl toolbarControl;
	private PanelsManagerInGame panelsManagerInGame;
	private UILabel title;
	private UILabel earningsNumber;
	private UILabel trafficTicketsNumber;
	private UILabel damageThirdPartiesNumber;
	private UILabel lateDeliveryNumber;
	private UILabel breachContractNumber;
	private UILabel towCostNumber;
	private UILabel totalNumber;
	private UILabel pointsNumber;
	private AudioSource moneyCount;
	private AudioSource plop;
	private AudioSource registerCash;
	private ButonCloseResults butonCloseResults;
	private UILabel pointsContainerLabel;
	private GameObject containerPoints;
	private TweenScale controlTweenCloseResults;
	private UISlider pointsBar;
	private UISprite currentLicenseSprite;
	private UISprite nextLicenseSprite;
	/// <summary>
	/// Points thresholds per license; SetPointsBar and PointsBar map points between two adjacent
	/// thresholds onto the bar's 0 to 1 range.
	/// </summary>
	public int pointsForA;
	public int pointsForB;
	public int pointsForC;
	public int pointsForD;
	/// <summary>
	/// Money amounts for each result line; total is earnings minus every fine.
	/// </summary>
	public int earnings;
	public int trafficTickets;
	public int damageThirdParties;
	public int lateDeliveryCharges;
	public int breachContract;
	public int towCost;
	public int total;
	/// <summary>
	/// Points deducted per penalty; each is 200 except breachContractPoints, which equals winPoints
	/// and so cancels the base reward.
	/// </summary>
	public int trafficTicketsPoints;
	public int damageThirdPartiesPoints;
	public int lateDeliveryChargesPoints;
	public int breachContractPoints;
	public int towCostPoints;
	public int points;
	public int winPoints;
	public int olderPoints;
	public int extraParkingPoints;
	public string olderLicense;
	/// <summary>
	/// Names the result line that Counter is spinning; Earnings sets it to null between lines.
	/// </summary>
	public string counterOn;
	public float counter;
	public bool counting;
	public bool stopDetect;
	public bool redLightFired;
	public bool pointsBarOn;
	/// <summary>
	/// On the multiplayer server this component removes itself, so no results logic runs there.
	/// </summary>
	public void  Awake (){
		if (MPServer.isServerMP == true) {
			Destroy (this);
		}
	}
	/// <summary>
	/// Reloads running fines and earnings saved by earlier calls, so they survive a scene reload
	/// until Finish clears them.
	/// </summary>
	public void  Start (){
		damageThirdParties = PlayerPrefs.GetInt ("damageThirdParties");
		trafficTickets = PlayerPrefs.GetInt ("trafficTickets");
		earnings = PlayerPrefs.GetInt ("earnings");
		winPoints = PlayerPrefs.GetInt ("winPoints");
	}
	/// <summary>
	/// Builds the totals; needs Main to have assigned levelManager and statusManager first.
	/// </summary>
	public void  Finish (){
		if (levelManager.isInMission == true) {
			if (PlayerPrefs.GetInt ("multaIncumplimiento") == 1) {
				// Half of earnings, so 1000 gives a 500 fine; both percentage fines use the
				// earnings held before the re-read further down.
				breachContract = (int)(earnings * 0.5f);
				breachContractPoints = winPoints;
			}
			if (PlayerPrefs.GetInt ("lateDeliveryCharges") == 1) {
				lateDeliveryCharges = 100;
				lateDeliveryChargesPoints = 200;
			}
			if (PlayerPrefs.GetInt ("multaGrua") == 1) {
				// A tenth of earnings, so 1000 gives 100.
				towCost = (int)(earnings * 0.1f);
				towCostPoints = 200;
			}
			if (trafficTickets != 0) {
				trafficTicketsPoints = 200;
			}
			if (damageThirdParties != 0) {
				damageThirdPartiesPoints = 200;
			}
			if (statusManager.canceledJob == true) {
				breachContractPoints = winPoints;
			}
			earnings = PlayerPrefs.GetInt ("earnings");
			trafficTickets = PlayerPrefs.GetInt ("trafficTickets");
		}
		// Draws the bar from the points and license held before this run and records olderLicense,
		// which PointsBar later uses for its range.
		SetPointsBar ();
		olderPoints = statusManager.points;
		// Example: earnings 1000, tickets 500 and tow 100 give a total of 400.
		total = earnings - trafficTickets - damageThirdParties - lateDeliveryCharges - breachContract - towCost;
		points = winPoints + extraParkingPoints - breachContractPoints - lateDeliveryChargesPoints - towCostPoints - trafficTicketsPoints - damageThirdPartiesPoints;
		// Points never go negative: winPoints 300 with 400 of deductions gives 0, not -100.
		if (points < 0) {
			points = 0;
		}
		earningsNumber.text = "$ 0";
		trafficTicketsNumber.text = "$ -0";
		damageThirdPartiesNumber.text = "$ -0";
		lateDeliveryNumber.text = "$ -0";
		breachContractNumber.text = "$ -0";
		towCostNumber.text = "$ -0";
		pointsNumber.text = "0";
		totalNumber.text = "$ 0";
		// Runs only after every stored value has been read above, so the next run starts from
		// zero.
		ResetPPrefs ();
		StartCoroutine (Earnings());
	}
	/// <summary>
	/// Money and points are written and saved before any animation starts, so the labels only
	/// replay amounts that are already stored.
	/// </summary>
	public IEnumerator  Earnings (){
		counting = true;
		// Counter loops until counting is set false after the total is shown.
		StartCoroutine (Counter());
		statusManager.money = PlayerPrefs.GetInt ("money");
		statusManager.money = statusManager.money + total;
		// License upgrades are checked only when some points were earned.
		if (points > 0) {
			statusManager.points = PlayerPrefs.GetInt ("points");
			statusManager.points = statusManager.points + points;
			PlayerPrefs.SetInt ("points", statusManager.points);
			CheckForLicense ();
		}
		PlayerPrefs.SetInt ("money", statusManager.money);
		PlayerPrefs.SetInt ("ParseSavePendiente", 1);
		PlayerPrefs.Save ();
		toolbarControl.Refresh ();
		// After a 5 second pause, each line spins for 0.4 seconds, shows its real value with a
		// plop, then pauses 0.2 seconds; the total spins for 2 seconds.
		yield return new WaitForSeconds (5);
		counterOn = "earnings";
		moneyCount.Play ();
		yield return new WaitForSeconds (0.4f);
		counterOn = null;
		moneyCount.Stop ();
		plop.Play ();
		earningsNumber.text = "$" + earnings;
		yield return new WaitForSeconds (0.2f);
		counterOn = "trafficTickets";
		moneyCount.Play ();
		yield return new WaitForSeconds (0.4f);
		counterOn = null;
		moneyCount.Stop ();
		plop.Play ();
		trafficTicketsNumber.text = "-$" + trafficTickets;
		yield return new WaitForSeconds (0.2f);
		counterOn = "damageThird";
		moneyCount.Play ();
		yield return new WaitForSeconds (0.4f);
		counterOn = null;
		moneyCount.Stop ();
		plop.Play ();
		damageThirdPartiesNumber.text = "-$" + damageThirdParties;
		yield return new WaitForSeconds (0.2f);
		counterOn = "lateDelivery";
		moneyCount.Play ();
		yield return new WaitForSeconds (0.4f);
		counterOn = null;
		moneyCount.Stop ();
		plop.Play ();
		lateDeliveryNumber.text = "-$" + lateDeliveryCharges;
		yield return new WaitForSeconds (0.2f);
		counterOn = "breachContract";
		moneyCount.Play ();
		yield return new WaitForSeconds (0.4f);
		counterOn = null;
		moneyCount.Stop ();
		plop.Play ();
		breachContractNumber.text = "-$" + breachContract;
		yield return new WaitForSeconds (0.2f);
		counterOn = "towCost";
		moneyCount.Play ();
		yield return new WaitForSeconds (0.4f);
		counterOn = null;
		moneyCount.Stop ();
		plop.Play ();
		towCostNumber.text = "-$" + towCost;
		yield return new WaitForSeconds (0.2f);
		counterOn = "points";
		moneyCount.Play ();
		yield return new WaitForSeconds (0.4f);
		counterOn = null;
		moneyCount.Stop ();
		plop.Play ();
		pointsNumber.text = "" + points;
		yield return new WaitForSeconds (0.2f);
		counterOn = "total";
		moneyCount.Play ();
		yield return new WaitForSeconds (2);
		counterOn = null;
		moneyCount.Stop ();
		registerCash.Play ();
		totalNumber.text = "$ " + total;
		if (total < 0) {
			totalNumber.color = Color.red;
		}
		counting = false;
		// License "d" has no next license, so the points panel is skipped and only the close
		// button is brought in.
		if (statusManager.license != "d") {
			yield return new WaitForSeconds (2);
			containerPoints.GetComponent<TweenAlpha>().PlayForward();
			yield return new WaitForSeconds (0.7f);
			StartCoroutine (PointsBar());
			yield return new WaitForSeconds (1);
			controlTweenCloseResults.PlayForward();
		}
		else {
			yield return new WaitForSeconds (1);
			controlTweenCloseResults.PlayForward();
		}
	}
	/// <summary>
	/// The spinning digits do not track the real amounts: counter climbs about 2454 per second and
	/// wraps from 8000 back to 1000, and its value carries over from one line to the next.
	/// </summary>
	public IEnumerator  Counter (){
		while (counting == true) {
			if (counterOn != "") {
				if (counter < 8000) {
					counter += 2454 * Time.deltaTime;
				}
				else {
					counter = 1000;
				}
				if (counterOn == "earnings") {
					earningsNumber.text = "$ " + counter.ToString ("F0");
				}
				else if (counterOn == "trafficTickets") {
					trafficTicketsNumber.text = "$ " + counter.ToString ("F0");
				}
				else if (counterOn == "damageThird") {
					damageThirdPartiesNumber.text = "$ " + counter.ToString ("F0");
				}
				else if (counterOn == "lateDelivery") {
					lateDeliveryNumber.text = "$ " + counter.ToString ("F0");
				}
				else if (counterOn == "breachContract") {
					breachContractNumber.text = "$ " + counter.ToString ("F0");
				}
				else if (counterOn == "towCost") {
					towCostNumber.text = "$ " + counter.ToString ("F0");
				}
				else if (counterOn == "points") {
					pointsNumber.text = "$ " + counter.ToString ("F0");
				}
				else if (counterOn == "total") {
					totalNumber.text = "$ " + counter.ToString ("F0");
				}
			}
			yield return new WaitForFixedUpdate ();
		}
	}
	public void  ChoqueATercero (){
		// Each collision adds 400 unless stopDetect is set, which Timer holds for 15 seconds.
		if (stopDetect == false) {
			StartCoroutine(panelsManagerInGame.OpenPanelDamageThird ());
			damageThirdParties += 400;
			PlayerPrefs.SetInt ("damageThirdParties", damageThirdParties);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Has no cooldown, so every call adds 500.
	/// </summary>
	public void  SpeedTicket (){
		StartCoroutine(panelsManagerInGame.OpenPanelSpeedTicket ());
		trafficTickets += 500;
		PlayerPrefs.SetInt ("trafficTickets", trafficTickets);
		PlayerPrefs.Save ();
	}
	public void  RedLightTicket (){
		// After a counted red light, RedLightFired blocks further calls for 10 seconds, so
		// repeated triggers in that window add nothing.
		if (redLightFired == false) {
			StartCoroutine (RedLightFired());
			StartCoroutine(panelsManagerInGame.OpenPanelRedLightTicket ());
			trafficTickets += 600;
			PlayerPrefs.SetInt ("trafficTickets", trafficTickets);
			PlayerPrefs.Save ();
		}
	}
	public IEnumerator  RedLightFired (){
		redLightFired = true;
		yield return new WaitForSeconds (10);
		redLightFired = false;
	}
	public void  ResetPPrefs (){
		PlayerPrefs.SetInt ("damageThirdParties", 0);
		PlayerPrefs.SetInt ("trafficTickets", 0);
		PlayerPrefs.SetInt ("earnings", 0);
		PlayerPrefs.SetInt ("lateDeliveryCharges", 0);
		PlayerPrefs.SetInt ("multaIncumplimiento", 0);
		PlayerPrefs.SetInt ("multaGrua", 0);
		PlayerPrefs.Save ();
	}
	public IEnumerator  Timer (){
		stopDetect = true;
		yield return new WaitForSeconds (15);
		stopDetect = false;
	}
	/// <summary>
	/// Advances at most one grade per call because the branches are else-if: a license "a" player
	/// whose points already reach pointsForC ends on "b".
	/// </summary>
	public void  CheckForLicense (){
		if (statusManager.license == "a") {
			olderLicense = "a";
			if (statusManager.points >= pointsForB) {
				statusManager.license = "b";
				butonCloseResults.newLicense = "b";
				PlayerPrefs.SetString ("license", "b");
				PlayerPrefs.Save ();
			}
		}
		else if (statusManager.license == "b") {
			if (statusManager.points >= pointsForC) {
				statusManager.license = "c";
				butonCloseResults.newLicense = "c";
				PlayerPrefs.SetString ("license", "c");
				PlayerPrefs.Save ();
			}
		}
		else if (statusManager.license == "c") {
			if (statusManager.points >= pointsForD) {
				statusManager.license = "d";
				butonCloseResults.newLicense = "d";
				PlayerPrefs.SetString ("license", "d");
				PlayerPrefs.Save ();
			}
		}
	}
	/// <summary>
	/// Example: with pointsForA 0 and pointsForB 1000, 250 points sets the bar to 0.25; InverseLerp
	/// clamps outside the range. Any other license, such as "d", leaves the labels, sprites and bar
	/// value as they were.
	/// </summary>
	public void  SetPointsBar (){
		pointsContainerLabel.text = "" + statusManager.points;
		if (statusManager.license == "a") {
			olderLicense = "a";
			currentLicenseSprite.spriteName = "licenseA";
			nextLicenseSprite.spriteName = "licenseBB";
			pointsBar.value = Mathf.InverseLerp (pointsForA, pointsForB, statusManager.points);
		}
		else if (statusManager.license == "b") {
			olderLicense = "b";
			currentLicenseSprite.spriteName = "licenseBB";
			nextLicenseSprite.spriteName = "licenseC";
			pointsBar.value = Mathf.InverseLerp (pointsForB, pointsForC, statusManager.points);
		}
		else if (statusManager.license == "c") {
			olderLicense = "c";
			currentLicenseSprite.spriteName = "licenseC";
			nextLicenseSprite.spriteName = "licenseD";
			pointsBar.value = Mathf.InverseLerp (pointsForC, pointsForD, statusManager.points);
		}
	}
	/// <summary>
	/// Counts the shown points up by 10 per fixed update from the pre-run value to the new total,
	/// playing moneyCount while rising; for example, 100 old plus 30 earned shows 110, 120, then
	/// 130. The bar keeps the old license's range, so after an upgrade it fills to 1.
	/// </summary>
	public IEnumerator  PointsBar (){
		pointsBarOn = true;
		int newTotalPoints = olderPoints + points;
		while (pointsBarOn) {
			if (newTotalPoints > olderPoints) {
				olderPoints += 10;
				if (moneyCount.isPlaying == false) {
					moneyCount.Play ();
				}
			}
			else {
				olderPoints = newTotalPoints;
				moneyCount.Stop ();
			}
			pointsContainerLabel.text = "" + olderPoints;
			if (olderLicense == "a") {
				pointsBar.value = Mathf.InverseLerp (pointsForA, pointsForB, olderPoints);
			}
			else if (olderLicense == "b") {
				pointsBar.value = Mathf.InverseLerp (pointsForB, pointsForC, olderPoints);
			}
			else if (olderLicense == "c") {
				pointsBar.value = Mathf.InverseLerp (pointsForC, pointsForD, olderPoints);
			}
			yield return new WaitForFixedUpdate ();
		}
	}
	public void  Main (){
		// Logic and status components come from this GameObject; the rest come from
		// GameObject.Find, which only finds active objects, so the results UI must be active when
		// this runs.
		levelManager = (LevelManager) GetComponent (typeof(LevelManager));
		statusManager = (StatusManager) GetComponent (typeof(StatusManager));
		toolbarControl = (ToolbarControl) GameObject.Find ("ButtonToolBar").GetComponent (typeof(ToolbarControl));
		panelsManagerInGame = (PanelsManagerInGame) GetComponent (typeof(PanelsManagerInGame));
		title = (UILabel) GameObject.Find ("LabelResultsTitle").GetComponent (typeof(UILabel));
		earningsNumber = (UILabel) GameObject.Find ("LabelEarningsNumber").GetComponent (typeof(UILabel));
		trafficTicketsNumber = (UILabel) GameObject.Find ("LabelTrafficTicketsNumber").GetComponent (typeof(UILabel));
		damageThirdPartiesNumber = (UILabel) GameObject.Find ("LabelDamageThirdPartiesNumber").GetComponent (typeof(UILabel));
		lateDeliveryNumber = (UILabel) GameObject.Find ("LabelLateDeliveryNumber").GetComponent (typeof(UILabel));
		breachContractNumber = (UILabel) GameObject.Find ("LabelBreachContractNumber").GetComponent (typeof(UILabel));
		towCostNumber = (UILabel) GameObject.Find ("LabelTowCostNumber").GetComponent (typeof(UILabel));
		totalNumber = (UILabel) GameObject.Find ("LabelTotalNumber").GetComponent (typeof(UILabel));
		pointsNumber = (UILabel) GameObject.Find ("LabelPointsNumber").GetComponent (typeof(UILabel));
		moneyCount = (AudioSource) GameObject.Find ("MoneyCount").GetComponent (typeof(AudioSource));
		plop = (AudioSource) GameObject.Find ("Plop").GetComponent (typeof(AudioSource));
		registerCash = (AudioSource) GameObject.Find ("RegisterCash").GetComponent (typeof(AudioSource));
		butonCloseResults = (ButonCloseResults) GameObject.Find ("ButtonCloseResults").GetComponent (typeof(ButonCloseResults));
		pointsContainerLabel = (UILabel) GameObject.Find ("PointsContainerLabel").GetComponent (typeof(UILabel));
		containerPoints = GameObject.Find ("ContainerPoints");
		controlTweenCloseResults = (TweenScale) GameObject.Find ("ButtonCloseResults").GetComponent (typeof(TweenScale));
		pointsBar = (UISlider) GameObject.Find ("PointsBar").GetComponent (typeof(UISlider));
		currentLicenseSprite = (UISprite) GameObject.Find ("CurrentLicenseSprite").GetComponent (typeof(UISprite));
		nextLicenseSprite = (UISprite) GameObject.Find ("NextLicenseSprite").GetComponent (typeof(UISprite));
	}
}
