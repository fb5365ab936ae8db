/*
 * Manages the multiplayer game-list screen as a set of numbered slots, each made of a name label,
 * a player label, password marks, a server-type sprite and a Join button. Main finds the fixed
 * page controls and inputs by name. Start then builds the slot arrays with SetLabels, restores the
 * saved nickname and hides the wifi sprite. DeleteAll and SetTimersToZero work on the arrays that
 * SetLabels filled, so SetLabels must have run first.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MPGUIControl : MonoBehaviour
{
    public GameObject[] allLabels;
    public UILabel[] gameNameLabels;
    public UILabel[] playersLabels;
    public UISprite[] passwordMarkSprites;
    public UISprite[] passwordBack;
    public UISprite[] serverType;
    public GameObject[] buttonJoin;
    public UILabel labelPageNumber;
    public GameObject buttonPageUp;
    public GameObject buttonPageDown;
    public UIInput inputPasswordMP;
    public UIInput inputNameMP;
    public UISprite wifiSpriteMP;

    public virtual void Start()
    {
        SetLabels();
        CheckNickNamePP();
        wifiSpriteMP.enabled = false;
    }

    public virtual void SetLabels()
    {
        int slot = 0;
        // The number of objects tagged LabelArray sets the slot count. With three, the slots look
        // for GameName0 to GameName2, Players0 to Players2 and so on. The tagged objects
        // themselves are only counted.
        allLabels = GameObject.FindGameObjectsWithTag("LabelArray");
        gameNameLabels = new UILabel[allLabels.Length];
        playersLabels = new UILabel[allLabels.Length];
        passwordMarkSprites = new UISprite[allLabels.Length];
        passwordBack = new UISprite[allLabels.Length];
        serverType = new UISprite[allLabels.Length];
        buttonJoin = new GameObject[allLabels.Length];
        GameObject[] labels = allLabels;
        int i = 0;
        int count = labels.Length;
        while (i < count)
        {
            // GameObject.Find sees only active objects, so every slot widget must be active when
            // SetLabels runs. Since the Join buttons are deactivated below, a second call would
            // not find them.
            gameNameLabels[slot] = (UILabel)GameObject
                .Find(RuntimeServices.op_Addition("GameName", slot.ToString())).GetComponent(typeof(UILabel));
            gameNameLabels[slot].text = string.Empty;
            playersLabels[slot] = (UILabel)GameObject
                .Find(RuntimeServices.op_Addition("Players", slot.ToString())).GetComponent(typeof(UILabel));
            playersLabels[slot].text = string.Empty;
            passwordMarkSprites[slot] = (UISprite)GameObject
                .Find(RuntimeServices.op_Addition("Checkmark", slot.ToString())).GetComponent(typeof(UISprite));
            passwordMarkSprites[slot].enabled = false;
            passwordBack[slot] = (UISprite)GameObject
                .Find(RuntimeServices.op_Addition("PassBack", slot.ToString())).GetComponent(typeof(UISprite));
            passwordBack[slot].enabled = false;
            serverType[slot] = (UISprite)GameObject
                .Find(RuntimeServices.op_Addition("ServerType", slot.ToString())).GetComponent(typeof(UISprite));
            serverType[slot].enabled = false;
            buttonJoin[slot] = GameObject
                .Find(RuntimeServices.op_Addition("Join", slot.ToString()));
            buttonJoin[slot].SetActive(false);
            slot++;
            i++;
        }

        buttonPageUp.SetActive(false);
        buttonPageDown.SetActive(false);
        labelPageNumber.text = string.Empty;
    }

    public virtual void DeleteAll()
    {
        int slot = 0;
        GameObject[] labels = allLabels;
        int i = 0;
        int count = labels.Length;
        while (i < count)
        {
            gameNameLabels[slot].text = string.Empty;
            playersLabels[slot].text = string.Empty;
            passwordMarkSprites[slot].enabled = false;
            passwordBack[slot].enabled = false;
            serverType[slot].enabled = false;
            buttonJoin[slot].SetActive(false);
            // The page controls are reset inside the loop, so with zero slots they keep their
            // current state.
            buttonPageUp.SetActive(false);
            buttonPageDown.SetActive(false);
            labelPageNumber.text = string.Empty;
            slot++;
            i++;
        }
    }

    public virtual void CheckNickNamePP()
    {
        // Without a saved NickNameMP entry, the input keeps whatever value it already has.
        if (PlayerPrefs.HasKey("NickNameMP"))
            inputNameMP.value = PlayerPrefs.GetString("NickNameMP");
    }

    public virtual void SetTimersToZero()
    {
        GameObject[] buttons = buttonJoin;
        int i = 0;
        int count = buttons.Length;
        while (i < count)
        {
            ((ButtonJoin)buttons[i].GetComponent(typeof(ButtonJoin))).timer = 0;
            i++;
        }
    }

    public virtual void Main()
    {
        // Each lookup throws if no active GameObject has exactly that name.
        labelPageNumber = (UILabel)GameObject.Find("LabelPageNumber").GetComponent(typeof(UILabel));
        buttonPageUp = GameObject.Find("ButtonPageUp");
        buttonPageDown = GameObject.Find("ButtonPageDown");
        inputPasswordMP = (UIInput)GameObject.Find("InputPasswordMP").GetComponent(typeof(UIInput));
        inputNameMP = (UIInput)GameObject.Find("InputNameMP").GetComponent(typeof(UIInput));
        wifiSpriteMP = (UISprite)GameObject.Find("WifiSpriteMP").GetComponent(typeof(UISprite));
    }
}
