/*
 * Prepares and launches one of 24 challenges from a menu. Refresh picks the branch that matches
 * challengeSelected. That branch writes the target scene name into a LoadGameScene component and
 * stores the challenge settings in PlayerPrefs under fixed keys. It saves the prefs and then calls
 * Launch. Main looks up the scene objects by name and fills the references that Refresh uses, so
 * Refresh needs loadGameScene and botonGenericoloco set beforehand, by Main or by other means. The
 * sprite and label fields are only filled by Main in this file.
 */
using System;
using UnityEngine;

[Serializable]
public class ChallengesControl : MonoBehaviour
{
	/// <summary>
	/// Only the values 1 to 24 match a branch in Refresh. Zero, negative numbers or values above 24
	/// make Refresh do nothing: no scene is set, no prefs are written and nothing is launched.
	/// </summary>
	public int challengeSelected;

	/// <summary>
	/// Main fills this from the PanelsManager component on the object named "Main Camera".
	/// </summary>
	public PanelsManager panelsManager;

	/// <summary>
	/// Refresh calls Launch on this component as the last step of every branch.
	/// </summary>
	public LoadGameScene loadGameScene;

	/// <summary>
	/// Main takes this from the same "ButtonRace" object and the same LoadGameScene type as
	/// loadGameScene. After Main, both fields point at one component, so the scene name written
	/// here is set on the component whose Launch is then called.
	/// </summary>
	public LoadGameScene botonGenericoloco;

	/// <summary>
	/// Main fills this and the labels below by finding objects with matching names, such as
	/// "CircuitoSprite" and "LabelChallengeNro".
	/// </summary>
	public UISprite circuitoSprite;

	public UILabel labelChallengeNro;

	public UILabel labelCircuit;

	public UILabel labelRaceType;

	public UILabel labelLaps;

	public UILabel labelGoal;

	public UILabel labelOpponent;

	public UILabel labelReward;

	public virtual void Start()
	{
	}

	/// <summary>
	/// Each matching branch runs the same seven steps in the same order. It sets the scene name,
	/// writes six PlayerPrefs values, calls Save and then calls Launch. Only the scene name,
	/// timeLimit and the two star targets change between challenges. RewardCoins is always 300 and
	/// RewardXP is always 100. In every branch Target3Stars is larger than Target2Stars.
	/// </summary>
	public virtual void Refresh()
	{
		// For challenge 1 the scene is "level1", timeLimit is 60, Target2Stars is 45 and
		// Target3Stars is 50.
		if (challengeSelected == 1)
		{
			botonGenericoloco.scene = "level1";
			// timeLimit and both star targets are stored as floats, while ChallengeNro and the
			// rewards are stored as ints. Code that reads them back must use the matching Get
			// method.
			PlayerPrefs.SetFloat("timeLimit", 60);
			PlayerPrefs.SetInt("ChallengeNro", 1);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 45);
			PlayerPrefs.SetFloat("Target3Stars", 50);
			// Save writes the prefs to storage before Launch runs, so the new values are stored
			// ahead of the scene launch.
			PlayerPrefs.Save();
			// Launch comes after the scene name and all prefs are set. Moving it earlier would
			// launch before those values are in place.
			loadGameScene.Launch();
		}
		else if (challengeSelected == 2)
		{
			botonGenericoloco.scene = "level2";
			PlayerPrefs.SetFloat("timeLimit", 60);
			PlayerPrefs.SetInt("ChallengeNro", 2);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 46);
			PlayerPrefs.SetFloat("Target3Stars", 51);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 3)
		{
			botonGenericoloco.scene = "level3";
			PlayerPrefs.SetFloat("timeLimit", 60);
			PlayerPrefs.SetInt("ChallengeNro", 3);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 46);
			PlayerPrefs.SetFloat("Target3Stars", 51);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 4)
		{
			// From challenge 4 onward, ChallengeNro is written from challengeSelected rather than
			// a literal. Inside this branch that is still 4, so the stored value matches the case
			// number just as in branches 1 to 3.
			botonGenericoloco.scene = "level4";
			// Challenge 4 halves the time limit to 30. Its star targets are 15 and 20, well below
			// the 45/50 and 46/51 pairs of challenges 1 to 3.
			PlayerPrefs.SetFloat("timeLimit", 30);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 15);
			PlayerPrefs.SetFloat("Target3Stars", 20);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 5)
		{
			botonGenericoloco.scene = "level5";
			PlayerPrefs.SetFloat("timeLimit", 30);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 13);
			PlayerPrefs.SetFloat("Target3Stars", 18);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 6)
		{
			botonGenericoloco.scene = "level6";
			PlayerPrefs.SetFloat("timeLimit", 36);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			// Challenge 6 targets are 5 and 10. From here on both targets mostly stay in single
			// digits.
			PlayerPrefs.SetFloat("Target2Stars", 5);
			PlayerPrefs.SetFloat("Target3Stars", 10);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 7)
		{
			botonGenericoloco.scene = "level7";
			PlayerPrefs.SetFloat("timeLimit", 47);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 3);
			PlayerPrefs.SetFloat("Target3Stars", 8);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 8)
		{
			botonGenericoloco.scene = "level8";
			PlayerPrefs.SetFloat("timeLimit", 40);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 3);
			PlayerPrefs.SetFloat("Target3Stars", 7);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 9)
		{
			botonGenericoloco.scene = "level9";
			PlayerPrefs.SetFloat("timeLimit", 34);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 3);
			PlayerPrefs.SetFloat("Target3Stars", 7);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 10)
		{
			botonGenericoloco.scene = "level10";
			PlayerPrefs.SetFloat("timeLimit", 35);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 3);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 11)
		{
			botonGenericoloco.scene = "level11";
			PlayerPrefs.SetFloat("timeLimit", 40);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 3);
			PlayerPrefs.SetFloat("Target3Stars", 7);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 12)
		{
			botonGenericoloco.scene = "level12";
			PlayerPrefs.SetFloat("timeLimit", 45);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 3);
			PlayerPrefs.SetFloat("Target3Stars", 7);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 13)
		{
			botonGenericoloco.scene = "level13";
			PlayerPrefs.SetFloat("timeLimit", 38);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 3);
			PlayerPrefs.SetFloat("Target3Stars", 7);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 14)
		{
			botonGenericoloco.scene = "level14";
			PlayerPrefs.SetFloat("timeLimit", 68);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 15)
		{
			botonGenericoloco.scene = "level15";
			PlayerPrefs.SetFloat("timeLimit", 30);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 16)
		{
			botonGenericoloco.scene = "level16";
			PlayerPrefs.SetFloat("timeLimit", 50);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 17)
		{
			botonGenericoloco.scene = "level17";
			// Challenges 17 and 18 share a time limit of 110 with targets 2 and 6.
			PlayerPrefs.SetFloat("timeLimit", 110);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 18)
		{
			botonGenericoloco.scene = "level18";
			PlayerPrefs.SetFloat("timeLimit", 110);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 19)
		{
			botonGenericoloco.scene = "level19";
			PlayerPrefs.SetFloat("timeLimit", 60);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			// Challenges 19 and 20 use the higher pair 6 and 13, unlike the 2 and 6 of the
			// branches around them.
			PlayerPrefs.SetFloat("Target2Stars", 6);
			PlayerPrefs.SetFloat("Target3Stars", 13);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 20)
		{
			botonGenericoloco.scene = "level20";
			PlayerPrefs.SetFloat("timeLimit", 75);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 6);
			PlayerPrefs.SetFloat("Target3Stars", 13);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 21)
		{
			botonGenericoloco.scene = "level21";
			PlayerPrefs.SetFloat("timeLimit", 72);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 22)
		{
			botonGenericoloco.scene = "level22";
			PlayerPrefs.SetFloat("timeLimit", 30);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 23)
		{
			botonGenericoloco.scene = "level23";
			// Challenge 23 has the longest time limit of all branches at 135. Its targets are the
			// same 2 and 6 as its neighbours.
			PlayerPrefs.SetFloat("timeLimit", 135);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
		else if (challengeSelected == 24)
		{
			// This is the last branch. Any challengeSelected above 24 matches no case, and Refresh
			// returns without side effects.
			botonGenericoloco.scene = "level24";
			PlayerPrefs.SetFloat("timeLimit", 38);
			PlayerPrefs.SetInt("ChallengeNro", challengeSelected);
			PlayerPrefs.SetInt("RewardCoins", 300);
			PlayerPrefs.SetInt("RewardXP", 100);
			PlayerPrefs.SetFloat("Target2Stars", 2);
			PlayerPrefs.SetFloat("Target3Stars", 6);
			PlayerPrefs.Save();
			loadGameScene.Launch();
		}
	}

	/// <summary>
	/// Each lookup finds an object by its exact name. GameObject.Find returns null when no active
	/// object has that name, and the GetComponent call on that null result then throws.
	/// </summary>
	public virtual void Main()
	{
		panelsManager = (PanelsManager)GameObject.Find("Main Camera").GetComponent(typeof(PanelsManager));
		loadGameScene = (LoadGameScene)GameObject.Find("ButtonRace").GetComponent(typeof(LoadGameScene));
		// This repeats the lookup on the previous line, so both fields hold the LoadGameScene
		// component of the object named "ButtonRace".
		botonGenericoloco = (LoadGameScene)GameObject.Find("ButtonRace").GetComponent(typeof(LoadGameScene));
		circuitoSprite = (UISprite)GameObject.Find("CircuitoSprite").GetComponent(typeof(UISprite));
		labelChallengeNro = (UILabel)GameObject.Find("LabelChallengeNro").GetComponent(typeof(UILabel));
		labelCircuit = (UILabel)GameObject.Find("LabelCircuit").GetComponent(typeof(UILabel));
		labelRaceType = (UILabel)GameObject.Find("LabelRaceType").GetComponent(typeof(UILabel));
		labelLaps = (UILabel)GameObject.Find("LabelLaps").GetComponent(typeof(UILabel));
		labelGoal = (UILabel)GameObject.Find("LabelGoal").GetComponent(typeof(UILabel));
		labelOpponent = (UILabel)GameObject.Find("LabelOpponent").GetComponent(typeof(UILabel));
		labelReward = (UILabel)GameObject.Find("LabelReward").GetComponent(typeof(UILabel));
	}
}
