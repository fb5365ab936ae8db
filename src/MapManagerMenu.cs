/*
 * Shows a travel map and three place names on NGUI widgets, using data from the JobManager and
 * MenuManager on the same object. Start launches two coroutines that read the references Main
 * caches, so Main must have run first. SetMapJobs switches the jobs map on demand.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class MapManagerMenu : MonoBehaviour
{
	private MenuManager menuManager;
	private JobManager jobManager;
	private UISprite mapReal;
	private UISprite mapJobs;
	private UILabel log1;
	private UILabel log2;
	private UILabel log3;
	public UIPanel[] panelsTravel;
	public UIPanel[] panelsTravelJobs;
	public UIAtlas[] atlases;
	public MapManagerMenu()
	{
	}
	public virtual void Start()
	{
		this.StartCoroutine_Auto(this.SetMap());
		this.StartCoroutine_Auto(this.SetCityNames());
	}
	public virtual IEnumerator SetCityNames()
	{
		yield return new WaitForSeconds(0.5f);
		// jobManager.place must hold at least three entries. The half-second wait gives it time to
		// be filled.
		this.log1.text = this.jobManager.place[0];
		this.log2.text = this.jobManager.place[1];
		this.log3.text = this.jobManager.place[2];
	}
	public virtual IEnumerator SetMap()
	{
		string mapSpritePrefix = null;
		mapSpritePrefix = "Mapa512_travel";
		yield return new WaitForEndOfFrame();
		// One travel index picks the atlas, the sprite suffix and the panel together. For example,
		// travel 3 uses atlases[3], sprite "Mapa512_travel3" and panelsTravel[3], so all the
		// arrays must be long enough.
		if (this.jobManager.travel > 0)
		{
			this.mapReal.atlas = this.atlases[this.jobManager.travel];
			this.mapReal.spriteName = RuntimeServices.op_Addition(mapSpritePrefix, this.jobManager.travel.ToString());
			int i = 0;
			UIPanel[] array = this.panelsTravel;
			// Every panel is disabled first, so only the chosen one stays visible.
			for (int j = array.Length; i < j; i++)
			{
				array[i].enabled = false;
			}
			this.panelsTravel[this.jobManager.travel].enabled = true;
		}
		else
		{
			// When there is no job travel, the map resets to index 0 only if menuManager.travel is
			// -1. Otherwise it is left unchanged.
			if (this.menuManager.travel == -1)
			{
				this.mapReal.atlas = this.atlases[0];
				this.mapReal.spriteName = RuntimeServices.op_Addition(mapSpritePrefix, "0");
				int i = 0;
				UIPanel[] array = this.panelsTravel;
				for (int j = array.Length; i < j; i++)
				{
					array[i].enabled = false;
				}
				this.panelsTravel[0].enabled = true;
			}
		}
	}
	public virtual void SetMapJobs(int number)
	{
		string mapSpritePrefix = null;
		mapSpritePrefix = "Mapa512_travel";
		this.mapJobs.atlas = this.atlases[number];
		this.mapJobs.spriteName = RuntimeServices.op_Addition(mapSpritePrefix, number.ToString());
		int i = 0;
		UIPanel[] array = this.panelsTravelJobs;
		for (int j = array.Length; i < j; i++)
		{
			array[i].enabled = false;
		}
		// The panel index is one lower than the atlas index. For example, number 2 shows
		// atlases[2] but panelsTravelJobs[1], so number must be at least 1.
		this.panelsTravelJobs[-1 + number].enabled = true;
		return;
	}
	public virtual void Main()
	{
		this.menuManager = (MenuManager)this.GetComponent(typeof(MenuManager));
		this.jobManager = (JobManager)this.GetComponent(typeof(JobManager));
		this.mapReal = (UISprite)GameObject.Find("MapReal").GetComponent(typeof(UISprite));
		this.mapJobs = (UISprite)GameObject.Find("MapJobs").GetComponent(typeof(UISprite));
		this.log1 = (UILabel)GameObject.Find("Log1").GetComponent(typeof(UILabel));
		this.log2 = (UILabel)GameObject.Find("Log2").GetComponent(typeof(UILabel));
		this.log3 = (UILabel)GameObject.Find("Log3").GetComponent(typeof(UILabel));
	}
}
