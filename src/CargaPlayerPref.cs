/*
 * Runs the startup sequence. It picks a language and plays an intro of sounds and panel tweens. It
 * then either wipes preferences or writes defaults on first launch, records the screen size, drops
 * to the lowest quality on low graphics memory, and loads the Menu scene. Awake sets the shared
 * server flag before Start runs. The chosen intro coroutine sets waitTime, which Start then waits
 * on, so the intro decides how long the splash lasts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CargaPlayerPref : MonoBehaviour
{
    public string version;
    public bool isServer;
    public bool forcedEnglish;
    public string forcedLanguage;
    public string language;
    public bool firstBoot;
    public bool deletePlayerPrefs = false;
    public bool verifDone = false;
    public bool piracy = false;
    public bool betaEnabled;
    public AudioSource pulsarSound;
    public AudioSource pulsarSound2;
    TweenScale PanelPulsar;
    TweenScale PanelPulsarText;
    UIPanel PanelPulsarPanel;
    TweenAlpha PanelGTS;
    TweenAlpha PanelBG;
    TweenAlpha PanelDisclaimer;
    TweenAlpha PanelLowMem;
    UILabel versionLabel;
    float waitTime;
    
    public virtual void Awake()
    {
        // Clients always end up with betaEnabled true here, overriding any inspector value.
        // Servers never read it, because Start sends them down the no-beta path.
        if (!isServer)
            betaEnabled = true;
        if (isServer)
            MPServer.isServerMP = true;
        else
            MPServer.isServerMP = false;
    }

    public virtual IEnumerator Start()
    {
        if (forcedEnglish)
            language = forcedLanguage;
        else
            language = Convert.ToString(Application.systemLanguage);
        if (!isServer)
        { 
            if (betaEnabled)
            {
                // StartCoroutine runs the intro synchronously up to its first yield, so waitTime
                // (26 with beta, 13 without) is already set when Start waits on it below.
                StartCoroutine(PanelsIntroWithBeta());
                versionLabel.text = "beta " + version;
            }
            else
            {
                StartCoroutine(PanelsIntroNoBeta());
                versionLabel.text = "v. " + version;
            }
        }
        else
        {
            StartCoroutine(PanelsIntroNoBeta());
            versionLabel.text = "Multiplayer Server v. " + version;
        }
        // When deletePlayerPrefs is set, Start ends after clearing: no defaults are written and no
        // scene is loaded.
        if (deletePlayerPrefs)
        {
            // SendMessage calls a LogoutFromParse method on this object's components and, with the
            // default options, logs an error if none has one.
            gameObject.SendMessage("LogoutFromParse");
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            print("All PlayerPrefs deleted");
        }
        else
        {
            // The presence of the notFirstBoot key marks a returning launch, not its value, which
            // is stored as 0 below.
            if (PlayerPrefs.HasKey("notFirstBoot"))
            {
                firstBoot = false;
                print("not First boot");
                if (PlayerPrefs.HasKey("isKeyboard"))
                {
                    PlayerPrefs.DeleteKey("isKeyboard");
                    PlayerPrefs.Save();
                }
                // Waits for the intro length, e.g. 13 s without beta, so the scene change comes
                // after the panels have finished.
                yield return new WaitForSeconds(waitTime);
                PlayerPrefs.SetInt("nativeWidth", Screen.width);
                PlayerPrefs.SetInt("nativeHeight", Screen.height);
                // graphicsMemorySize is in megabytes. Below 75, the low-memory panel is shown,
                // quality level 0 and low textures are forced and saved, and the load waits 4.1 s
                // instead of 2. Without beta, that makes 13 + 0.1 + 4 = 17.1 s before Menu loads.
                if (SystemInfo.graphicsMemorySize < 75)
                {
                    PanelLowMem.PlayForward();
                    yield return new WaitForSeconds(0.1f);
                    QualitySettings.SetQualityLevel(0);
                    PlayerPrefs.SetString("textures", "Lo");
                    PlayerPrefs.Save();
                    yield return new WaitForSeconds(4);
                    Load();
                }
                else
                {
                    yield return new WaitForSeconds(2);
                    Load();
                }
            }
            else
            {
                print("First boot");
                // Defaults for a new install are saved together before the intro wait, so they are
                // stored even if the scene load never happens.
                PlayerPrefs.SetString("Direccion", "volante");
                PlayerPrefs.SetString("CamCockpitControl", "swipe");
                PlayerPrefs.SetInt("notFirstBoot", 0);
                PlayerPrefs.SetInt("music", 1);
                PlayerPrefs.SetInt("fogOn", 1);
                PlayerPrefs.SetInt("trafficOn", 1);
                PlayerPrefs.SetInt("lightsOn", 2);
                PlayerPrefs.SetString("textures", "Hi");
                PlayerPrefs.SetInt("projectorsOn", 1);
                PlayerPrefs.SetInt("money", 52000);
                PlayerPrefs.SetInt("points", 0);
                PlayerPrefs.SetString("license", "a");
                PlayerPrefs.SetInt("trailer", 1);
                PlayerPrefs.SetInt("truck", -1);
                PlayerPrefs.SetInt("travel", -1);
                PlayerPrefs.SetInt("house0", 1);
                PlayerPrefs.SetFloat("degrees", 55.5f);
                PlayerPrefs.SetInt("limitedFPS", 1);
                PlayerPrefs.SetFloat("sensivityArrows", 0.5f);
                PlayerPrefs.SetFloat("sensivityVolante", 0.5f);
                PlayerPrefs.SetFloat("sensivityJoystick", 0.5f);
                PlayerPrefs.SetFloat("sensivityTilt", 0.5f);
                
                PlayerPrefs.Save();
                // From here on, the steps repeat the returning-launch path: wait, store the screen
                // size, check memory, load.
                yield return new WaitForSeconds(waitTime);
                PlayerPrefs.SetInt("nativeWidth", Screen.width);
                PlayerPrefs.SetInt("nativeHeight", Screen.height);
                if (SystemInfo.graphicsMemorySize < 75)
                {
                    PanelLowMem.PlayForward();
                    yield return new WaitForSeconds(0.1f);
                    QualitySettings.SetQualityLevel(0);
                    PlayerPrefs.SetString("textures", "Lo");
                    PlayerPrefs.Save();
                    yield return new WaitForSeconds(4);
                    Load();
                }
                else
                {
                    yield return new WaitForSeconds(2);
                    Load();
                }
            }
        }
    }

    public virtual void Load()
    {
        // Loads by name, so a scene called Menu must be in the build.
        Application.LoadLevel("Menu");
    }

    public virtual IEnumerator PanelsIntroWithBeta()
    {
        // The waits in this coroutine add up to about 25.1 s plus a few frames, which is under the
        // 26 s Start waits. The disclaimer is therefore hidden again before the scene loads.
        waitTime = 26;
        yield return new WaitForSeconds(1);
        // Playing, then stopping after one frame and playing again, makes the clip begin from its
        // start on the following frame.
        pulsarSound.Play();
        yield return new WaitForEndOfFrame();
        pulsarSound.Stop();
        pulsarSound.Play();
        PanelPulsar.PlayForward();
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(PanelPulsarFadeOut());
        yield return new WaitForSeconds(1.8f);
        pulsarSound2.Play();
        yield return new WaitForEndOfFrame();
        pulsarSound2.Stop();
        pulsarSound2.Play();
        yield return new WaitForSeconds(2.8f);
        PanelGTS.PlayReverse();
        yield return new WaitForSeconds(1);
        PanelBG.PlayReverse();
        yield return new WaitForSeconds(5);
        PanelDisclaimer.PlayForward();
        yield return new WaitForSeconds(10);
        PanelDisclaimer.PlayReverse();
    }

    public virtual IEnumerator PanelsIntroNoBeta()
    {
        // The waits here add up to about 9.1 s, leaving the panels settled well before the 13 s
        // wait in Start runs out.
        waitTime = 13;
        yield return new WaitForSeconds(1);
        pulsarSound.Play();
        yield return new WaitForEndOfFrame();
        pulsarSound.Stop();
        pulsarSound.Play();
        PanelPulsar.PlayForward();
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(PanelPulsarFadeOut());
        yield return new WaitForSeconds(1.8f);
        pulsarSound2.Play();
        yield return new WaitForEndOfFrame();
        pulsarSound2.Stop();
        pulsarSound2.Play();
        yield return new WaitForSeconds(2.8f);
        PanelGTS.PlayReverse();
        yield return new WaitForSeconds(1);
        PanelBG.PlayReverse();
    }

    public virtual IEnumerator PanelPulsarFadeOut()
    {
        // Lowers alpha by one unit per second, so the fade lasts about one second, and the last
        // step can leave alpha slightly below zero.
        var alpha = 1f;
        while (alpha > 0)
        {
            alpha -= Time.deltaTime * 1;
            PanelPulsarPanel.alpha = alpha;
            yield return new WaitForFixedUpdate();
        }
    }

    public virtual void Main()
    {
        pulsarSound = (AudioSource)GameObject.Find("PulsarSound").GetComponent(typeof(AudioSource));
        pulsarSound2 = (AudioSource)GameObject.Find("PulsarSound2").GetComponent(typeof(AudioSource));
        PanelPulsar = (TweenScale)GameObject.Find("PanelPulsar").GetComponent(typeof(TweenScale));
        PanelPulsarText = (TweenScale)GameObject.Find("PanelPulsarText").GetComponent(typeof(TweenScale));
        // The PanelPulsar object supplies both the TweenScale played forward and the UIPanel whose
        // alpha PanelPulsarFadeOut lowers.
        PanelPulsarPanel = (UIPanel)GameObject.Find("PanelPulsar").GetComponent(typeof(UIPanel));
        PanelGTS = (TweenAlpha)GameObject.Find("PanelGTS").GetComponent(typeof(TweenAlpha));
        PanelBG = (TweenAlpha)GameObject.Find("PanelBackground").GetComponent(typeof(TweenAlpha));
        PanelDisclaimer = (TweenAlpha)GameObject.Find("PanelDisclaimer").GetComponent(typeof(TweenAlpha));
        PanelLowMem = (TweenAlpha)GameObject.Find("PanelLowMem").GetComponent(typeof(TweenAlpha));
        versionLabel = (UILabel)GameObject.Find("Version").GetComponent(typeof(UILabel));
    }
}
