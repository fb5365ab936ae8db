/*
 * Mirrors a trailer's light state from its owner to other peers. On a connected peer that does not
 * own the trailer, Awake hides all six light sets; if MPServer.isServerMP is also false there, it
 * destroys the three single lights. The owner calls SendCodeRPC with a two-character code.
 * CheckLightsTrailer runs on every peer but acts only on non-owners, decoding each character into
 * on/off states for three light sets.
 */
using System;
using UnityEngine;

[Serializable]
public class NetworkTrailerLightsSync : MonoBehaviour
{
	private NetworkView nview;

	public GameObject trailerReglamentaryLightSet;

	public GameObject trailerStopLightSet;

	public GameObject trailerReverseLightSet;

	public GameObject trailerBalizaLightSet;

	public GameObject trailerGiroRightLightSet;

	public GameObject trailerGiroLeftLightSet;

	public GameObject reverseLight;

	public GameObject brakeLight;

	public GameObject reglamentaryRearLight;

	public NetworkTrailerLightsSync()
	{
	}

	public virtual void Awake()
	{
		// The nested checks pass only when the peer is connected as client or server, not while
		// offline or still connecting.
		if (Network.peerType != NetworkPeerType.Disconnected)
		{
			if (Network.peerType != NetworkPeerType.Connecting)
			{
				if (!base.networkView.isMine)
				{
					if (!MPServer.isServerMP)
					{
						UnityEngine.Object.Destroy(reverseLight);
						UnityEngine.Object.Destroy(brakeLight);
						UnityEngine.Object.Destroy(reglamentaryRearLight);
					}
					trailerReglamentaryLightSet.SetActive(false);
					trailerStopLightSet.SetActive(false);
					trailerReverseLightSet.SetActive(false);
					trailerBalizaLightSet.SetActive(false);
					trailerGiroRightLightSet.SetActive(false);
					trailerGiroLeftLightSet.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Clearing the view's buffered RPCs first leaves only the latest code buffered, so a peer that
	/// joins later receives just the current state. nview is set only in Main.
	/// </summary>
	public virtual void SendCodeRPC(string code)
	{
		Network.RemoveRPCs(this.nview.viewID);
		base.networkView.RPC("CheckLightsTrailer", RPCMode.AllBuffered, code);
	}

	/// <summary>
	/// Each character is a digit 0 to 7 read as three bits, where a set bit switches a set off. In
	/// the first character, 4 is the reglamentary set, 2 the stop set and 1 the reverse set. In the
	/// second, 4 is the baliza set, 2 the right giro set and 1 the left giro set. Example: code
	/// "52" turns reglamentary and reverse off and stop on, then baliza and left giro on and right
	/// giro off.
	/// </summary>
	[RPC]
	public virtual void CheckLightsTrailer(string code)
	{
		// The owner's copy ignores the code, so only remote copies change their lights.
		if (!base.networkView.isMine)
		{
			// A character outside 0 to 7 matches no branch and leaves that group as it was. A code
			// shorter than two characters makes Substring throw ArgumentOutOfRangeException.
			if (code.Substring(0, 1) == "0")
			{
				this.trailerReglamentaryLightSet.SetActive(true);
				this.trailerStopLightSet.SetActive(true);
				this.trailerReverseLightSet.SetActive(true);
			}
			else
			{
				if (code.Substring(0, 1) == "1")
				{
					this.trailerReglamentaryLightSet.SetActive(true);
					this.trailerStopLightSet.SetActive(true);
					this.trailerReverseLightSet.SetActive(false);
				}
				else
				{
					if (code.Substring(0, 1) == "2")
					{
						this.trailerReglamentaryLightSet.SetActive(true);
						this.trailerStopLightSet.SetActive(false);
						this.trailerReverseLightSet.SetActive(true);
					}
					else
					{
						if (code.Substring(0, 1) == "3")
						{
							this.trailerReglamentaryLightSet.SetActive(true);
							this.trailerStopLightSet.SetActive(false);
							this.trailerReverseLightSet.SetActive(false);
						}
						else
						{
							if (code.Substring(0, 1) == "4")
							{
								this.trailerReglamentaryLightSet.SetActive(false);
								this.trailerStopLightSet.SetActive(true);
								this.trailerReverseLightSet.SetActive(true);
							}
							else
							{
								if (code.Substring(0, 1) == "5")
								{
									this.trailerReglamentaryLightSet.SetActive(false);
									this.trailerStopLightSet.SetActive(true);
									this.trailerReverseLightSet.SetActive(false);
								}
								else
								{
									if (code.Substring(0, 1) == "6")
									{
										this.trailerReglamentaryLightSet.SetActive(false);
										this.trailerStopLightSet.SetActive(false);
										this.trailerReverseLightSet.SetActive(true);
									}
									else
									{
										if (code.Substring(0, 1) == "7")
										{
											this.trailerReglamentaryLightSet.SetActive(false);
											this.trailerStopLightSet.SetActive(false);
											this.trailerReverseLightSet.SetActive(false);
										}
									}
								}
							}
						}
					}
				}
			}
			// The second character controls the other three sets with the same bit rule.
			if (code.Substring(1, 1) == "0")
			{
				this.trailerBalizaLightSet.SetActive(true);
				this.trailerGiroRightLightSet.SetActive(true);
				this.trailerGiroLeftLightSet.SetActive(true);
			}
			else
			{
				if (code.Substring(1, 1) == "1")
				{
					this.trailerBalizaLightSet.SetActive(true);
					this.trailerGiroRightLightSet.SetActive(true);
					this.trailerGiroLeftLightSet.SetActive(false);
				}
				else
				{
					if (code.Substring(1, 1) == "2")
					{
						this.trailerBalizaLightSet.SetActive(true);
						this.trailerGiroRightLightSet.SetActive(false);
						this.trailerGiroLeftLightSet.SetActive(true);
					}
					else
					{
						if (code.Substring(1, 1) == "3")
						{
							this.trailerBalizaLightSet.SetActive(true);
							this.trailerGiroRightLightSet.SetActive(false);
							this.trailerGiroLeftLightSet.SetActive(false);
						}
						else
						{
							if (code.Substring(1, 1) == "4")
							{
								this.trailerBalizaLightSet.SetActive(false);
								this.trailerGiroRightLightSet.SetActive(true);
								this.trailerGiroLeftLightSet.SetActive(true);
							}
							else
							{
								if (code.Substring(1, 1) == "5")
								{
									this.trailerBalizaLightSet.SetActive(false);
									this.trailerGiroRightLightSet.SetActive(true);
									this.trailerGiroLeftLightSet.SetActive(false);
								}
								else
								{
									if (code.Substring(1, 1) == "6")
									{
										this.trailerBalizaLightSet.SetActive(false);
										this.trailerGiroRightLightSet.SetActive(false);
										this.trailerGiroLeftLightSet.SetActive(true);
									}
									else
									{
										if (code.Substring(1, 1) == "7")
										{
											this.trailerBalizaLightSet.SetActive(false);
											this.trailerGiroRightLightSet.SetActive(false);
											this.trailerGiroLeftLightSet.SetActive(false);
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void Main()
	{
		nview = (NetworkView)GetComponent(typeof(NetworkView));
	}
}
