/*
 * Draws three random delivery jobs, shows them in a menu and hands the chosen one to MenuManager.
 * Main finds the MenuManager on the same object and the sprite and label widgets by name. Start
 * then hides every Trailer-tagged object, picks each UI text from the public per-language arrays
 * and calls Sorteo. Sorteo draws a route, trailer, time limit and reward for each job and writes
 * them into the widgets. SelectJob copies one job's values into MenuManager and PlayerPrefs and
 * starts MenuManager.SetTravel.
 */
using System;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MissionManager : MonoBehaviour
{
	/// <summary>
	/// Assigned only in Main. Start reads its language and SelectJob writes its travel, so Main has
	/// to run before either of them.
	/// </summary>
	private MenuManager menuManager;

	/// <summary>
	/// Start fills this with every object tagged Trailer, sorted by name, and deactivates all of
	/// them, so any value set in the Inspector is replaced.
	/// </summary>
	public GameObject[] trailers;

	/// <summary>
	/// Route code for job 1, from 1 to 6. Sorteo turns it into an ordered pair of place entries,
	/// and SelectJob stores it as travel.
	/// </summary>
	private int travel1;

	/// <summary>
	/// Trailer for job 1, from 1 to 6. It selects both the sprite name and the matching
	/// traduccionLoad text, so the picture and the cargo label always agree.
	/// </summary>
	private int trailerNumber1;

	/// <summary>
	/// Time limit for job 1, a whole number from 11 to 19 kept as a float. It is shown with the
	/// minutes text and saved as RestTime.
	/// </summary>
	private float timeLimit1;

	/// <summary>
	/// Reward for job 1, shown after " $" and saved under the earnings key.
	/// </summary>
	private int reward1;

	private int multaIncumplimiento1;

	private int multaGrua1;

	/// <summary>
	/// Same roles as the job 1 fields above, for the second job.
	/// </summary>
	private int travel2;

	private int trailerNumber2;

	private float timeLimit2;

	private int reward2;

	private int multaIncumplimiento2;

	private int multaGrua2;

	/// <summary>
	/// Same roles as the job 1 fields above, for the third job.
	/// </summary>
	private int travel3;

	private int trailerNumber3;

	private float timeLimit3;

	private int reward3;

	private int multaIncumplimiento3;

	private int multaGrua3;

	/// <summary>
	/// Start reads index 0 for English or any unknown language and index 1 for Spanish. Sorteo also
	/// uses indices 0, 1 and 2 as the route's place names, so this array needs at least three
	/// entries.
	/// </summary>
	public string[] place;

	/// <summary>
	/// Like the other text arrays below, Start reads index 0 or 1 depending on the language, so
	/// each array needs at least two entries.
	/// </summary>
	public string[] travel;

	public string[] load;

	public string[] maxTime;

	public string[] earnings;

	public string[] to;

	public string[] load1;

	public string[] load2;

	public string[] load3;

	public string[] load4;

	public string[] load5;

	public string[] load6;

	public string[] minutes;

	/// <summary>
	/// Texts that Start picks from the public arrays. Sorteo builds every label from them, so it
	/// has to run after Start's language switch.
	/// </summary>
	private string traduccionPlace;

	private string traduccionTravel;

	private string traduccionLoad;

	private string traduccionMaxTime;

	private string traduccionEarnings;

	private string traduccionTo;

	private string traduccionLoad1;

	private string traduccionLoad2;

	private string traduccionLoad3;

	private string traduccionLoad4;

	private string traduccionLoad5;

	private string traduccionLoad6;

	private string traduccionMinutes;

	/// <summary>
	/// Widgets found by name in Main, one set per job. Every call to Sorteo overwrites their sprite
	/// or text.
	/// </summary>
	private UISprite trailer1Job;

	private UISprite trailer2Job;

	private UISprite trailer3Job;

	private UILabel labelRecorrido1;

	private UILabel labelRecorrido2;

	private UILabel labelRecorrido3;

	private UILabel labelCarga1;

	private UILabel labelCarga2;

	private UILabel labelCarga3;

	private UILabel labelTime1;

	private UILabel labelTime2;

	private UILabel labelTime3;

	private UILabel labelReward1;

	private UILabel labelReward2;

	private UILabel labelReward3;

	public virtual void Start()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Trailer");
		// Names compare as strings, so for example Trailer10 sorts before Trailer2.
		trailers = Enumerable.ToArray(Enumerable.OrderBy<GameObject, string>(gameObjects, (GameObject go) => go.name));
		GameObject[] allTrailers = trailers;
		int i = 0;
		for (int length = allTrailers.Length; i < length; i++)
		{
			allTrailers[i].SetActive(false);
		}
		// Main is the only place menuManager is assigned, so it must have run before this read.
		string language = menuManager.language;
		switch (language)
		{
			// Spanish uses index 1 of every text array.
			case "Spanish":
			{
					traduccionPlace = place[1];
					traduccionTravel = travel[1];
					traduccionLoad = load[1];
					traduccionMaxTime = maxTime[1];
					traduccionEarnings = earnings[1];
					traduccionTo = to[1];
					traduccionLoad1 = load1[1];
					traduccionLoad2 = load2[1];
					traduccionLoad3 = load3[1];
					traduccionLoad4 = load4[1];
					traduccionLoad5 = load5[1];
					traduccionLoad6 = load6[1];
					traduccionMinutes = minutes[1];
					break;
				}
			case "English":
			{
					traduccionPlace = place[0];
					traduccionTravel = travel[0];
					traduccionLoad = load[0];
					traduccionMaxTime = maxTime[0];
					traduccionEarnings = earnings[0];
					traduccionTo = to[0];
					traduccionLoad1 = load1[0];
					traduccionLoad2 = load2[0];
					traduccionLoad3 = load3[0];
					traduccionLoad4 = load4[0];
					traduccionLoad5 = load5[0];
					traduccionLoad6 = load6[0];
					traduccionMinutes = minutes[0];
					break;
				}
			// Any language other than Spanish falls back to the same index-0 texts as English.
			default:
			{
					traduccionPlace = place[0];
					traduccionTravel = travel[0];
					traduccionLoad = load[0];
					traduccionMaxTime = maxTime[0];
					traduccionEarnings = earnings[0];
					traduccionTo = to[0];
					traduccionLoad1 = load1[0];
					traduccionLoad2 = load2[0];
					traduccionLoad3 = load3[0];
					traduccionLoad4 = load4[0];
					traduccionLoad5 = load5[0];
					traduccionLoad6 = load6[0];
					traduccionMinutes = minutes[0];
					break;
				}
		}
		// This draw comes after the texts are set because Sorteo concatenates them into the
		// labels.
		Sorteo();
	}

	/// <summary>
	/// Draws three jobs and writes their sprites and labels. The int overload of Random.Range
	/// excludes its upper bound, so travel and trailerNumber are 1 to 6, timeLimit is 11 to
	/// 19 and reward is 1500 to 3999.
	/// </summary>
	public virtual void Sorteo()
	{
		// Each job's four values are drawn independently, so two jobs can share a route, a trailer
		// or even every value.
		travel1 = UnityEngine.Random.Range(1, 7);
		trailerNumber1 = UnityEngine.Random.Range(1, 7);
		timeLimit1 = UnityEngine.Random.Range(11, 20);
		reward1 = UnityEngine.Random.Range(1500, 4000);
		travel2 = UnityEngine.Random.Range(1, 7);
		trailerNumber2 = UnityEngine.Random.Range(1, 7);
		timeLimit2 = UnityEngine.Random.Range(11, 20);
		reward2 = UnityEngine.Random.Range(1500, 4000);
		travel3 = UnityEngine.Random.Range(1, 7);
		trailerNumber3 = UnityEngine.Random.Range(1, 7);
		timeLimit3 = UnityEngine.Random.Range(11, 20);
		reward3 = UnityEngine.Random.Range(1500, 4000);
		// The sprite name is "Trailer" followed by the number, so trailerNumber1 = 4 selects the
		// sprite Trailer4.
		trailer1Job.spriteName = RuntimeServices.op_Addition("Trailer", trailerNumber1);
		trailer2Job.spriteName = RuntimeServices.op_Addition("Trailer", trailerNumber2);
		trailer3Job.spriteName = RuntimeServices.op_Addition("Trailer", trailerNumber3);
		// Reads as the max-time text, a space, the limit, a space and the minutes text. For
		// example, timeLimit1 = 15 puts 15 between the two texts.
		labelTime1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionMaxTime, " "), timeLimit1), " "), traduccionMinutes);
		labelTime2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionMaxTime, " "), timeLimit2), " "), traduccionMinutes);
		labelTime3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionMaxTime, " "), timeLimit3), " "), traduccionMinutes);
		// The reward follows the earnings text and " $", so reward1 = 2500 makes the label end in
		// " $2500".
		labelReward1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionEarnings, " $"), reward1);
		labelReward2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionEarnings, " $"), reward2);
		labelReward3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionEarnings, " $"), reward3);
		// Route codes map to the six ordered pairs of place[0..2]: 1 is 0 to 1, 2 is 1 to 0, 3 is
		// 0 to 2, 4 is 2 to 0, 5 is 1 to 2 and 6 is 2 to 1. Because travel1 is always from 1 to 6,
		// exactly one branch sets the label.
		if (travel1 == 1)
		{
			labelRecorrido1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[0]), " "), traduccionTo), " "), place[1]);
		}
		if (travel1 == 2)
		{
			labelRecorrido1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[1]), " "), traduccionTo), " "), place[0]);
		}
		if (travel1 == 3)
		{
			labelRecorrido1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[0]), " "), traduccionTo), " "), place[2]);
		}
		if (travel1 == 4)
		{
			labelRecorrido1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[2]), " "), traduccionTo), " "), place[0]);
		}
		if (travel1 == 5)
		{
			labelRecorrido1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[1]), " "), traduccionTo), " "), place[2]);
		}
		if (travel1 == 6)
		{
			labelRecorrido1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[2]), " "), traduccionTo), " "), place[1]);
		}
		// Same route mapping as job 1, applied to travel2 and its label.
		if (travel2 == 1)
		{
			labelRecorrido2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[0]), " "), traduccionTo), " "), place[1]);
		}
		if (travel2 == 2)
		{
			labelRecorrido2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[1]), " "), traduccionTo), " "), place[0]);
		}
		if (travel2 == 3)
		{
			labelRecorrido2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[0]), " "), traduccionTo), " "), place[2]);
		}
		if (travel2 == 4)
		{
			labelRecorrido2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[2]), " "), traduccionTo), " "), place[0]);
		}
		if (travel2 == 5)
		{
			labelRecorrido2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[1]), " "), traduccionTo), " "), place[2]);
		}
		if (travel2 == 6)
		{
			labelRecorrido2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[2]), " "), traduccionTo), " "), place[1]);
		}
		// Same route mapping as job 1, applied to travel3 and its label.
		if (travel3 == 1)
		{
			labelRecorrido3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[0]), " "), traduccionTo), " "), place[1]);
		}
		if (travel3 == 2)
		{
			labelRecorrido3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[1]), " "), traduccionTo), " "), place[0]);
		}
		if (travel3 == 3)
		{
			labelRecorrido3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[0]), " "), traduccionTo), " "), place[2]);
		}
		if (travel3 == 4)
		{
			labelRecorrido3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[2]), " "), traduccionTo), " "), place[0]);
		}
		if (travel3 == 5)
		{
			labelRecorrido3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[1]), " "), traduccionTo), " "), place[2]);
		}
		if (travel3 == 6)
		{
			labelRecorrido3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionTravel, " "), place[2]), " "), traduccionTo), " "), place[1]);
		}
		// The load label is the load text, a space and the traduccionLoad text whose number
		// matches the trailer. For example, trailerNumber1 = 3 uses traduccionLoad3.
		if (trailerNumber1 == 1)
		{
			labelCarga1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad1);
		}
		if (trailerNumber1 == 2)
		{
			labelCarga1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad2);
		}
		if (trailerNumber1 == 3)
		{
			labelCarga1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad3);
		}
		if (trailerNumber1 == 4)
		{
			labelCarga1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad4);
		}
		if (trailerNumber1 == 5)
		{
			labelCarga1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad5);
		}
		if (trailerNumber1 == 6)
		{
			labelCarga1.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad6);
		}
		// Same trailer-to-load mapping as job 1, for job 2.
		if (trailerNumber2 == 1)
		{
			labelCarga2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad1);
		}
		if (trailerNumber2 == 2)
		{
			labelCarga2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad2);
		}
		if (trailerNumber2 == 3)
		{
			labelCarga2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad3);
		}
		if (trailerNumber2 == 4)
		{
			labelCarga2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad4);
		}
		if (trailerNumber2 == 5)
		{
			labelCarga2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad5);
		}
		if (trailerNumber2 == 6)
		{
			labelCarga2.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad6);
		}
		// Same trailer-to-load mapping as job 1, for job 3.
		if (trailerNumber3 == 1)
		{
			labelCarga3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad1);
		}
		if (trailerNumber3 == 2)
		{
			labelCarga3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad2);
		}
		if (trailerNumber3 == 3)
		{
			labelCarga3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad3);
		}
		if (trailerNumber3 == 4)
		{
			labelCarga3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad4);
		}
		if (trailerNumber3 == 5)
		{
			labelCarga3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad5);
		}
		if (trailerNumber3 == 6)
		{
			labelCarga3.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(traduccionLoad, " "), traduccionLoad6);
		}
	}

	/// <summary>
	/// Accepts 1, 2 or 3. The matching job's route goes to MenuManager.travel, and its time,
	/// trailer, reward and route go to PlayerPrefs with IsInMission set to 1, then Save flushes
	/// them before SetTravel starts. Any other number writes nothing but still starts SetTravel
	/// with whatever travel MenuManager already holds.
	/// </summary>
	public virtual void SelectJob(int selectedJob)
	{
		if (selectedJob == 1)
		{
			menuManager.travel = travel1;
			// RestTime stores the limit as a float, for example 15 for a 15-minute job. The int
			// keys trailer, earnings and travel get the same values the labels showed.
			PlayerPrefs.SetFloat("RestTime", timeLimit1);
			PlayerPrefs.SetInt("trailer", trailerNumber1);
			PlayerPrefs.SetInt("earnings", reward1);
			PlayerPrefs.SetInt("travel", travel1);
			PlayerPrefs.SetInt("IsInMission", 1);
			PlayerPrefs.Save();
			// Logs to the console after each successful save.
			print("save");
		}
		if (selectedJob == 2)
		{
			menuManager.travel = travel2;
			PlayerPrefs.SetFloat("RestTime", timeLimit2);
			PlayerPrefs.SetInt("trailer", trailerNumber2);
			PlayerPrefs.SetInt("earnings", reward2);
			PlayerPrefs.SetInt("travel", travel2);
			PlayerPrefs.SetInt("IsInMission", 1);
			PlayerPrefs.Save();
			print("save");
		}
		if (selectedJob == 3)
		{
			menuManager.travel = travel3;
			PlayerPrefs.SetFloat("RestTime", timeLimit3);
			PlayerPrefs.SetInt("trailer", trailerNumber3);
			PlayerPrefs.SetInt("earnings", reward3);
			PlayerPrefs.SetInt("travel", travel3);
			PlayerPrefs.SetInt("IsInMission", 1);
			PlayerPrefs.Save();
			print("save");
		}
		// The coroutine is started on this component, so Unity stops it if this object is
		// deactivated or destroyed.
		StartCoroutine(menuManager.SetTravel());
	}

	/// <summary>
	/// Caches MenuManager and the fifteen widgets that Start, Sorteo and SelectJob use.
	/// GameObject.Find matches exact names and only returns active objects, so each named widget
	/// must exist and be active when this runs, or the cast or the later use fails.
	/// </summary>
	public virtual void Main()
	{
		// MenuManager has to sit on the same GameObject as this component.
		menuManager = (MenuManager)GetComponent(typeof(MenuManager));
		trailer1Job = (UISprite)GameObject.Find("Trailer1Job").GetComponent(typeof(UISprite));
		trailer2Job = (UISprite)GameObject.Find("Trailer2Job").GetComponent(typeof(UISprite));
		trailer3Job = (UISprite)GameObject.Find("Trailer3Job").GetComponent(typeof(UISprite));
		// The t1, t2 and t3 prefixes pick the first, second and third job's row. Recorrido holds
		// the route, Carga the load, Time the limit and Reward the pay.
		labelRecorrido1 = (UILabel)GameObject.Find("t1Recorrido").GetComponent(typeof(UILabel));
		labelRecorrido2 = (UILabel)GameObject.Find("t2Recorrido").GetComponent(typeof(UILabel));
		labelRecorrido3 = (UILabel)GameObject.Find("t3Recorrido").GetComponent(typeof(UILabel));
		labelCarga1 = (UILabel)GameObject.Find("t1Carga").GetComponent(typeof(UILabel));
		labelCarga2 = (UILabel)GameObject.Find("t2Carga").GetComponent(typeof(UILabel));
		labelCarga3 = (UILabel)GameObject.Find("t3Carga").GetComponent(typeof(UILabel));
		labelTime1 = (UILabel)GameObject.Find("t1Time").GetComponent(typeof(UILabel));
		labelTime2 = (UILabel)GameObject.Find("t2Time").GetComponent(typeof(UILabel));
		labelTime3 = (UILabel)GameObject.Find("t3Time").GetComponent(typeof(UILabel));
		labelReward1 = (UILabel)GameObject.Find("t1Reward").GetComponent(typeof(UILabel));
		labelReward2 = (UILabel)GameObject.Find("t2Reward").GetComponent(typeof(UILabel));
		labelReward3 = (UILabel)GameObject.Find("t3Reward").GetComponent(typeof(UILabel));
	}
}
