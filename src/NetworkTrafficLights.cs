/*
 * Runs a shared two-group traffic light cycle. Start switches every light in groups A and B off.
 * On the server, StartSemaforos then loops through phases 0 to 3, applying each phase locally with
 * SetLights and sending it to all other peers as a buffered SetLightsClients call. Clients never
 * run the cycle; they only mirror the phase number they receive. Phase 3 also calls
 * networkManager.AskSunToServer once per cycle. Main must have set nview and networkManager before
 * the coroutine uses them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NetworkTrafficLights : MonoBehaviour
{
	public NetworkView nview;

	private NetworkManager networkManager;

	/// <summary>
	/// Seconds held after phases 1 and 3, when one group is green and the other red.
	/// </summary>
	public float lightDuration;

	/// <summary>
	/// Seconds held after phases 0 and 2, when both yellow groups are lit.
	/// </summary>
	public float yellowLightDuration;

	public GameObject[] redA;

	public GameObject[] yellowA;

	public GameObject[] greenA;

	public GameObject[] redB;

	public GameObject[] yellowB;

	public GameObject[] greenB;

	public NetworkTrafficLights()
	{
	}

	public virtual void Start()
	{
		TurnOffAll();
	}

	public virtual void TurnOffAll()
	{
		foreach (GameObject light in this.redA)
		{
			light.SetActive(false);
		}
		foreach (GameObject light in this.redB)
		{
			light.SetActive(false);
		}
		foreach (GameObject light in this.yellowA)
		{
			light.SetActive(false);
		}
		foreach (GameObject light in this.yellowB)
		{
			light.SetActive(false);
		}
		foreach (GameObject light in this.greenA)
		{
			light.SetActive(false);
		}
		foreach (GameObject light in this.greenB)
		{
			light.SetActive(false);
		}
		// Only the server drives the cycle; clients change lights only through SetLightsClients.
		if (Network.isServer)
		{
			StartCoroutine(StartSemaforos());
		}
	}

	public virtual IEnumerator StartSemaforos()
	{
		// started is never cleared, so the loop runs until the coroutine is stopped or the object
		// is destroyed. Example: with yellowLightDuration 3 and lightDuration 20, one cycle lasts
		// 3+20+3+20 = 46 seconds.
		bool started = true;
		while (started)
		{
			SetLights(0);
			// Removing the view's buffered RPCs before each send keeps only the current phase in
			// the buffer. A peer joining mid-cycle then receives one call with the latest phase
			// instead of the whole history.
			Network.RemoveRPCs(this.nview.viewID);
			base.networkView.RPC("SetLightsClients", RPCMode.OthersBuffered, 0);
			yield return new WaitForSeconds(this.yellowLightDuration);
			SetLights(1);
			Network.RemoveRPCs(this.nview.viewID);
			base.networkView.RPC("SetLightsClients", RPCMode.OthersBuffered, 1);
			yield return new WaitForSeconds(this.lightDuration);
			SetLights(2);
			Network.RemoveRPCs(this.nview.viewID);
			base.networkView.RPC("SetLightsClients", RPCMode.OthersBuffered, 2);
			yield return new WaitForSeconds(this.yellowLightDuration);
			SetLights(3);
			Network.RemoveRPCs(this.nview.viewID);
			base.networkView.RPC("SetLightsClients", RPCMode.OthersBuffered, 3);
			this.networkManager.AskSunToServer();
			yield return new WaitForSeconds(this.lightDuration);
		}
	}

	/// <summary>
	/// Client copy of SetLights with identical phase logic. A change to one must be made to the
	/// other, or peers will show different lights.
	/// </summary>
	[RPC]
	public virtual void SetLightsClients(int number)
	{
		if (number == 0)
		{
			foreach (GameObject light in this.redA)
			{
				light.SetActive(false);
			}
			foreach (GameObject light in this.greenB)
			{
				light.SetActive(false);
			}
			foreach (GameObject light in this.yellowA)
			{
				light.SetActive(true);
			}
			foreach (GameObject light in this.yellowB)
			{
				light.SetActive(true);
			}
		}
		else
		{
			if (number == 1)
			{
				foreach (GameObject light in this.yellowA)
				{
					light.SetActive(false);
				}
				foreach (GameObject light in this.yellowB)
				{
					light.SetActive(false);
				}
				foreach (GameObject light in this.redB)
				{
					light.SetActive(true);
				}
				foreach (GameObject light in this.greenA)
				{
					light.SetActive(true);
				}
			}
			else
			{
				if (number == 2)
				{
					foreach (GameObject light in this.redB)
					{
						light.SetActive(false);
					}
					foreach (GameObject light in this.greenA)
					{
						light.SetActive(false);
					}
					foreach (GameObject light in this.yellowA)
					{
						light.SetActive(true);
					}
					foreach (GameObject light in this.yellowB)
					{
						light.SetActive(true);
					}
				}
				else
				{
					if (number == 3)
					{
						foreach (GameObject light in this.yellowA)
						{
							light.SetActive(false);
						}
						foreach (GameObject light in this.yellowB)
						{
							light.SetActive(false);
						}
						foreach (GameObject light in this.redA)
						{
							light.SetActive(true);
						}
						foreach (GameObject light in this.greenB)
						{
							light.SetActive(true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Each phase only switches off the lights the previous phase turned on, so the result depends
	/// on running 0, 1, 2, 3 in order after TurnOffAll; numbers outside 0 to 3 change nothing.
	/// Phase 0: red A and green B off, both yellows on. Phase 1: yellows off, red B and green A on.
	/// Phase 2: red B and green A off, yellows on. Phase 3: yellows off, red A and green B on.
	/// </summary>
	public virtual void SetLights(int number)
	{
		if (number == 0)
		{
			foreach (GameObject light in this.redA)
			{
				light.SetActive(false);
			}
			foreach (GameObject light in this.greenB)
			{
				light.SetActive(false);
			}
			foreach (GameObject light in this.yellowA)
			{
				light.SetActive(true);
			}
			foreach (GameObject light in this.yellowB)
			{
				light.SetActive(true);
			}
		}
		else
		{
			if (number == 1)
			{
				foreach (GameObject light in this.yellowA)
				{
					light.SetActive(false);
				}
				foreach (GameObject light in this.yellowB)
				{
					light.SetActive(false);
				}
				foreach (GameObject light in this.redB)
				{
					light.SetActive(true);
				}
				foreach (GameObject light in this.greenA)
				{
					light.SetActive(true);
				}
			}
			else
			{
				if (number == 2)
				{
					foreach (GameObject light in this.redB)
					{
						light.SetActive(false);
					}
					foreach (GameObject light in this.greenA)
					{
						light.SetActive(false);
					}
					foreach (GameObject light in this.yellowA)
					{
						light.SetActive(true);
					}
					foreach (GameObject light in this.yellowB)
					{
						light.SetActive(true);
					}
				}
				else
				{
					if (number == 3)
					{
						foreach (GameObject light in this.yellowA)
						{
							light.SetActive(false);
						}
						foreach (GameObject light in this.yellowB)
						{
							light.SetActive(false);
						}
						foreach (GameObject light in this.redA)
						{
							light.SetActive(true);
						}
						foreach (GameObject light in this.greenB)
						{
							light.SetActive(true);
						}
					}
				}
			}
		}
	}

	public virtual void Main()
	{
		nview = (NetworkView)GetComponent(typeof(NetworkView));
		networkManager = (NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager));
	}
}
