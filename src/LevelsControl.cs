/*
 * Works out which of 24 levels count as open by reading saved player preferences when the
 * component starts, and again whenever Refresh is called. Each level has a public bool that turns
 * true if its own saved key reads "complete", or if the saved "unlockLevels" key reads "buyed".
 * Refresh only ever sets these fields to true, so a flag that is already true stays true. Other
 * scripts can read the fields after Start has run.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelsControl : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The flags for levels 1 to 24 start out as whatever the serialized or inspector value is.
    /// After that, Refresh can only raise them, so clearing one means setting the field to false
    /// directly.
    /// </summary>
    public bool level1Status;
    public bool level2Status;
    public bool level3Status;
    public bool level4Status;
    public bool level5Status;
    public bool level6Status;
    public bool level7Status;
    public bool level8Status;
    public bool level9Status;
    public bool level10Status;
    public bool level11Status;
    public bool level12Status;
    public bool level13Status;
    public bool level14Status;
    public bool level15Status;
    public bool level16Status;
    public bool level17Status;
    public bool level18Status;
    public bool level19Status;
    public bool level20Status;
    public bool level21Status;
    public bool level22Status;
    public bool level23Status;
    public bool level24Status;
    /// <summary>
    /// Mirrors the saved "unlockLevels" purchase. When true, every level flag becomes true on the
    /// next Refresh, whatever the per-level keys hold.
    /// </summary>
    public bool unlockLevels;

    /// <summary>
    /// Runs once when Unity starts the component, so the flags match the saved data before other
    /// scripts read them later in the frame.
    /// </summary>
    public void Start()
    {
        this.Refresh();
    }

    /// <summary>
    /// Re-reads PlayerPrefs and merges the result into the fields. Nothing is written back to
    /// PlayerPrefs, and nothing is reset to false.
    /// </summary>
    public void Refresh()
    {
        // Holds true, so each test of unlockLevels == flag is the same as testing unlockLevels on
        // its own.
        bool flag = true;
        // PlayerPrefs.GetString returns an empty string for a missing key, so on a fresh install
        // this test fails and unlockLevels keeps its current value.
        if (UnityEngine.PlayerPrefs.GetString("unlockLevels") == "buyed")
        {
            // This runs before the per-level checks so that a purchase opens all 24 levels in this
            // same call.
            this.unlockLevels = true;
        }
        // For example, with "level1Status" stored as "complete" and no purchase, level1Status
        // becomes true. Any other stored text, such as "Complete", leaves the field unchanged.
        if (UnityEngine.PlayerPrefs.GetString("level1Status") == "complete" || this.unlockLevels == flag)
        {
            this.level1Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level2Status") == "complete" || this.unlockLevels == flag)
        {
            this.level2Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level3Status") == "complete" || this.unlockLevels == flag)
        {
            this.level3Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level4Status") == "complete" || this.unlockLevels == flag)
        {
            this.level4Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level5Status") == "complete" || this.unlockLevels == flag)
        {
            this.level5Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level6Status") == "complete" || this.unlockLevels == flag)
        {
            this.level6Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level7Status") == "complete" || this.unlockLevels == flag)
        {
            this.level7Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level8Status") == "complete" || this.unlockLevels == flag)
        {
            this.level8Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level9Status") == "complete" || this.unlockLevels == flag)
        {
            this.level9Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level10Status") == "complete" || this.unlockLevels == flag)
        {
            this.level10Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level11Status") == "complete" || this.unlockLevels == flag)
        {
            this.level11Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level12Status") == "complete" || this.unlockLevels == flag)
        {
            this.level12Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level13Status") == "complete" || this.unlockLevels == flag)
        {
            this.level13Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level14Status") == "complete" || this.unlockLevels == flag)
        {
            this.level14Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level15Status") == "complete" || this.unlockLevels == flag)
        {
            this.level15Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level16Status") == "complete" || this.unlockLevels == flag)
        {
            this.level16Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level17Status") == "complete" || this.unlockLevels == flag)
        {
            this.level17Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level18Status") == "complete" || this.unlockLevels == flag)
        {
            this.level18Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level19Status") == "complete" || this.unlockLevels == flag)
        {
            this.level19Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level20Status") == "complete" || this.unlockLevels == flag)
        {
            this.level20Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level21Status") == "complete" || this.unlockLevels == flag)
        {
            this.level21Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level22Status") == "complete" || this.unlockLevels == flag)
        {
            this.level22Status = true;
        }
        if (UnityEngine.PlayerPrefs.GetString("level23Status") == "complete" || this.unlockLevels == flag)
        {
            this.level23Status = true;
        }
        // This is the last of the 24 checks, and every one follows the same pattern. A level 25
        // would need a new field and its own check added here.
        if (UnityEngine.PlayerPrefs.GetString("level24Status") == "complete" || this.unlockLevels == flag)
        {
            this.level24Status = true;
        }
    }
}
