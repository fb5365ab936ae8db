/*
 * Offers a buyable home when a collider carrying SecureNafta enters this trigger. Start destroys
 * the parent object if the PlayerPrefs key named by pprefName holds 1, then enables the
 * BoxCollider after 0.2 seconds. Entering fills the shared buy panel with this home's values and
 * opens it; leaving closes it. Main must assign the panel, label and button references before any
 * trigger fires.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HomeTrigger : MonoBehaviour
{
    private StatusManager statusManager;
    private LevelManager levelManager;
    private PanelsManagerInGame panelsManagerInGame;
    private UILabel labelCapacityBuyHome;
    private LabelTraductorInGame labelCapacityTraductor;
    private UILabel labelPriceBuyHome;
    private ButtonBuyHome buttonBuyHome;
    public string pprefName;
    public int price;
    public int capacity;

    public virtual IEnumerator Start()
    {
        if (PlayerPrefs.GetInt(pprefName) == 1)
        {
            print("Dio que si el ppref: " + pprefName);

            UnityEngine.Object.Destroy(gameObject.transform.parent.gameObject);
        }

        // The collider is enabled only after this delay, so no enter event fires in the first 0.2
        // seconds.
        yield return new WaitForSeconds(0.2f);
        ((BoxCollider) gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        var secureNafta = (SecureNafta) collider.GetComponent(typeof(SecureNafta));

        if (secureNafta)
        {
            // The capacity label is the translated text, a space, then the number; capacity 4
            // appends " 4".
            labelCapacityBuyHome.text = labelCapacityTraductor.traducedText + " " + capacity.ToString();
            labelPriceBuyHome.text = price.ToString();
            // The buy button is shared, so each entry overwrites it with this home's price, key
            // and parent object, and it acts on the home entered last.
            buttonBuyHome.price = price;
            buttonBuyHome.pprefName = pprefName;
            buttonBuyHome.destroyGO = gameObject.transform.parent.gameObject;
            panelsManagerInGame.OpenPanel("PanelBuyHome", 0, 0f);
        }
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        var secureNafta = (SecureNafta) collider.GetComponent(typeof(SecureNafta));

        if (secureNafta) panelsManagerInGame.ClosePanel("PanelBuyHome");
    }

    public virtual void Main()
    {
        statusManager = (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
        levelManager = (LevelManager) GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));

        panelsManagerInGame =
            (PanelsManagerInGame) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));

        labelCapacityBuyHome = (UILabel) GameObject.Find("LabelCapacityBuyHome").GetComponent(typeof(UILabel));

        labelCapacityTraductor =
            (LabelTraductorInGame) GameObject.Find("LabelCapacityBuyHome")
                .GetComponent(typeof(LabelTraductorInGame));

        labelPriceBuyHome = (UILabel) GameObject.Find("LabelPriceBuyHome").GetComponent(typeof(UILabel));

        buttonBuyHome =
            (ButtonBuyHome) GameObject.Find("ButtonBuyHome").GetComponent(typeof(ButtonBuyHome));
    }
}
