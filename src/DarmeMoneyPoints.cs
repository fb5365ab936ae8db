/*
 * One second after start, unless soloEditor is set, writes fixed money, points, license and two
 * house values to PlayerPrefs and saves them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class DarmeMoneyPoints : MonoBehaviour
{
	public bool soloEditor;
	
	public virtual void Start()
	{
		if (!soloEditor)
		{
			StartCoroutine(GiveMePower());
		}
	}
	
	public virtual IEnumerator GiveMePower()
	{
		yield return new WaitForSeconds(1f);
		print("Ahora sos millonario vieja!");
		PlayerPrefs.SetInt("money", 99999999);
		PlayerPrefs.SetInt("points", 5000);
		PlayerPrefs.SetString("license", "d");
		PlayerPrefs.SetInt("house1", 1);
		PlayerPrefs.SetInt("house2", 1);
		PlayerPrefs.Save();
	}
	
	public virtual void Main()
	{
	}
}
