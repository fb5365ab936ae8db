/*
 * Runs the turbo button in the shop menu, which both installs and removes. When
 * penteManager.isPente is false a press buys through BuyPente; otherwise it calls UninstallPente,
 * and both cases charge price from the balance read from PlayerPrefs. A paid action plays a cash
 * sound, saves the new balance and shows a confirmation before reopening the turbo panel, while
 * too little money shows a message and then the money panel, whose close button is set to return
 * to "turbo".
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonApplyTurbo : MonoBehaviour {
    [HideInInspector]
    public PenteManager penteManager;
    [HideInInspector]
    public MenuManager menuManager;
    [HideInInspector]
    public PanelsManager panelsManager;
    [HideInInspector]
    public AudioSource cashSound;
    public UILabel labelPrice;
    [HideInInspector]
    public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;
    public int price;
    public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
			BuyTurbo();
	}

	public void Start()
	{
		labelPrice.text = RuntimeServices.op_Addition("$", price.ToString());
	}

	public void DisableButton()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// There are four outcomes, each with its own PanelGenericText index: install paid 16, install
	/// refused 17, removal paid 18, removal refused 19.
	/// </summary>
	public void BuyTurbo()
	{
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.RefreshData();

		// The isPente flag picks the branch before money is checked, so the same price applies to
		// installing and to removing.
		if (!penteManager.isPente)
		{
			if (menuManager.money >= price)
			{
				StartCoroutine(penteManager.BuyPente());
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
				StartCoroutine(ReOpenPanel());
				panelsManager.OpenPanel("PanelGenericText", 16, 3f, 0);
				PlayerPrefs.SetInt("money", menuManager.money);
				PlayerPrefs.Save();
			}
			else
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.ClosePanel("Trucks", 0f);
				StartCoroutine(ReOpenPanelMoney());
				panelsManager.OpenPanel("PanelGenericText", 17, 3f, 0);
			}
		}
		else if (menuManager.money >= price)
		{
			StartCoroutine(penteManager.UninstallPente());
			menuManager.money = menuManager.money - price;

			menuManager.RefreshData();

			if (menuManager.parseOn)
			{
				PlayerPrefs.SetInt("ParseSavePendiente", 1);
				PlayerPrefs.Save();
			}

			cashSound.Play();

			panelsManager.ClosePanel("All", 0f);
			StartCoroutine(ReOpenPanel());
			panelsManager.OpenPanel("PanelGenericText", 18, 3f, 0);
			PlayerPrefs.SetInt("money", menuManager.money);
			PlayerPrefs.Save();
		}
		else
		{
			panelsManager.ClosePanel("All", 0f);
			panelsManager.ClosePanel("Trucks", 0f);
			StartCoroutine(ReOpenPanelMoney());
			panelsManager.OpenPanel("PanelGenericText", 19, 3f, 0);
		}
	}

	public void IsMod()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// After 3.5 seconds PanelTurbo reopens and this button hides until IsMod activates it again.
	/// </summary>
	public System.Collections.IEnumerator ReOpenPanel()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("PanelTurbo", 0, 0f, 0);
		DisableButton();
	}

	public System.Collections.IEnumerator ReOpenPanelMoney()
	{
		yield return new WaitForSeconds(3.5f);
		// returnTo is set just before PanelMoney opens, so ButtonClosePanelMoneyMenu sends the
		// player back to PanelTurbo.
		buttonClosePanelMoneyMenu.returnTo = "turbo";
		panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
	}

	/// <summary>
	/// Finds PenteManager, MenuManager and PanelsManager on LevelManager, plus the cash sound,
	/// price label and money close button by object name.
	/// </summary>
	public void Main()
	{
		penteManager = (PenteManager)GameObject.Find("LevelManager").GetComponent(typeof(PenteManager));
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		cashSound = (AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource));
		labelPrice = (UILabel)GameObject.Find("ButtonApplyTurbo").GetComponentInChildren(typeof(UILabel));
		buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu)GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
	}
}
