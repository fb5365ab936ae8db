/*
 * Runs the suspension purchase button in the shop menu. It reads the saved balance, and if that
 * covers price it applies the suspension through SuspManagerMenu, deducts and saves the money,
 * plays a cash sound and shows a confirmation before reopening the suspension panel. Otherwise it
 * shows a message and then the money panel, and ReOpenPanelMoney marks that panel's close button
 * with "susp" so that closing it comes back here. The manager references are filled by Main, which
 * finds them by scene object name.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonApplySusp : MonoBehaviour {
	[HideInInspector]
	public SuspManagerMenu suspManagerMenu;
    [HideInInspector]
    public MenuManager menuManager;
    [HideInInspector]
    public PanelsManager panelsManager;
    [HideInInspector]
    public AudioSource cashSound;
    public UILabel labelPrice;
	[HideInInspector]
	public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;
	/// <summary>
	/// Start shows this value in labelPrice with a leading dollar sign, so a price of 1500 shows as
	/// $1500.
	/// </summary>
	public int price;
	public bool pressed;

	/// <summary>
	/// The handler gets both press and release; pressed keeps the latest state, and a purchase runs
	/// only when the value is true.
	/// </summary>
	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
			BuySusp();
	}

	public void Start()
	{
		labelPrice.text = RuntimeServices.op_Addition("$", price.ToString());
	}

	public void DisableButton()
	{
		gameObject.SetActive(false);
	}

	public void BuySusp()
	{
		// The balance is reloaded from PlayerPrefs before the check, so the comparison uses the
		// saved value rather than whatever menuManager held.
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.RefreshData();

		// Equal money is enough: a balance of 1500 with price 1500 buys, and the saved balance
		// becomes 0.
		if (menuManager.money >= price)
		{
			suspManagerMenu.SetPlayerPrefs();
			StartCoroutine(menuManager.Anticheat());
			menuManager.money = menuManager.money - price;

			menuManager.RefreshData();

			if (menuManager.parseOn)
			{
				PlayerPrefs.SetInt("ParseSavePendiente", 1);
				PlayerPrefs.Save();
			}

			cashSound.Play();

			panelsManager.ClosePanel("All", 0f);
			// ReOpenPanel waits 3.5 seconds, so PanelSusp returns and this button hides after the
			// confirmation text opened on the next line.
			StartCoroutine(ReOpenPanel());
			panelsManager.OpenPanel("PanelGenericText", 9, 3f, 0);
			PlayerPrefs.SetInt("money", menuManager.money);
			PlayerPrefs.Save();
		}
		else
		{
			panelsManager.ClosePanel("All", 0f);
			panelsManager.ClosePanel("Trucks", 0f);
			StartCoroutine(ReOpenPanelMoney());
			panelsManager.OpenPanel("PanelGenericText", 10, 3f, 0);
		}
	}

	public void IsMod()
	{
		gameObject.SetActive(true);
	}

	public System.Collections.IEnumerator ReOpenPanel()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("PanelSusp", 0, 0f, 0);
		DisableButton();
	}

	public System.Collections.IEnumerator ReOpenPanelMoney()
	{
		yield return new WaitForSeconds(3.5f);
		buttonClosePanelMoneyMenu.returnTo = "susp";
		panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
	}

	/// <summary>
	/// Fills the references from scene objects named LevelManager, Cash, ButtonApplySusp and
	/// ButtonCerrarBuyMoney; the other methods use these fields.
	/// </summary>
	public void Main()
	{
		suspManagerMenu = (SuspManagerMenu)GameObject.Find("LevelManager").GetComponent(typeof(SuspManagerMenu));
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		cashSound = (AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource));
		labelPrice = (UILabel)GameObject.Find("ButtonApplySusp").GetComponentInChildren(typeof(UILabel));
		buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu)GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
	}
}
