/*
 * Keeps a trailer's wheel visuals in step across a networked game. On the owning peer, Awake
 * starts a loop that every updateSpeed seconds reads the tires' local rotation and height and
 * sends them to the other peers by RPC. On those peers the matching RPC copies the rotation onto
 * the tires and places each one at the received height and a fixed sideways offset. The first set
 * axle-layout flag chooses the RPC, so sender and receivers must agree on the flags and on which
 * tire fields are assigned. Outside a network session the object is destroyed.
 */
using System;

using System.Collections.Generic;

using UnityEngine;

using System.Collections;

[System.Serializable]
public class MasterTrailerWheelSync : MonoBehaviour
{
    /// <summary>
    /// Seconds between sends; the constructor sets 0.3, which gives about 3.3 sends a second.
    /// </summary>
    public float updateSpeed;

    /// <summary>
    /// Layout flags are checked in the order type_3, type_2plus1, type_2, type_bitrem, and only the
    /// first one set is used; with none set the loop runs but sends nothing.
    /// </summary>
    public bool type_3;

    public bool type_2plus1;

    public bool type_2;

    public bool type_bitrem;

    /// <summary>
    /// Only SCTireL1 is null-checked, so every other tire that the chosen layout touches must be
    /// assigned.
    /// </summary>
    public Transform SCTireL1;

    public Transform SCTireR1;

    public Transform SCTireL2;

    public Transform SCTireR2;

    public Transform SCTireL3;

    public Transform SCTireR3;

    public Transform SCTireL4;

    public Transform SCTireR4;

    /// <summary>
    /// Local x given to right and left tires on receipt; x is never sent, so each peer uses its own
    /// values.
    /// </summary>
    public float initPosXR;

    public float initPosXL;

    /// <summary>
    /// These hold the last values read for sending; the receiving RPCs use their own parameters,
    /// not these fields.
    /// </summary>
    [HideInInspector]
    public Quaternion rotX;

    [HideInInspector]
    public Quaternion rotX1;

    [HideInInspector]
    public Quaternion rotX2;

    [HideInInspector]
    public float posYL1;

    [HideInInspector]
    public float posYL2;

    [HideInInspector]
    public float posYL3;

    [HideInInspector]
    public float posYL4;

    [HideInInspector]
    public float posYR1;

    [HideInInspector]
    public float posYR2;

    [HideInInspector]
    public float posYR3;

    [HideInInspector]
    public float posYR4;

    public MasterTrailerWheelSync()
    {
        this.updateSpeed = 0.3f;
    }

    public void Awake()
    {
        // A Disconnected or still Connecting peer destroys the object. Among connected peers, only
        // the owner of the network view sends, and the rest only receive.
        if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting) Destroy(transform.gameObject); else if (networkView.isMine) StartCoroutine(this.SendWheelsData());
    }

    public IEnumerator SendWheelsData()
    {
        // The flag is never cleared, so the loop lasts as long as the coroutine does.
        bool start = true;
        while (start)
        {
            if (this.type_3)
            {
                if (this.SCTireL1 != null)
                {
                    // One rotation, read from SCTireL1, stands for every tire of this layout.
                    this.rotX = this.SCTireL1.localRotation;
                    this.posYL1 = this.SCTireL1.localPosition.y;
                    this.posYL2 = this.SCTireL2.localPosition.y;
                    this.posYL3 = this.SCTireL3.localPosition.y;
                    this.posYR1 = this.SCTireR1.localPosition.y;
                    this.posYR2 = this.SCTireR2.localPosition.y;
                    this.posYR3 = this.SCTireR3.localPosition.y;
                    // Argument order must match the parameter order of WheelDataType3RPC exactly,
                    // since values are matched by position.
                    networkView.RPC("WheelDataType3RPC", RPCMode.Others, this.rotX, this.posYL1, this.posYL2, this.posYL3, this.posYR1, this.posYR2, this.posYR3);
                }
            }
            else if (this.type_2plus1)
            {
                if (this.SCTireL1 != null)
                {
                    // Two rotations are sent: the first two axles share SCTireL1's and the third
                    // axle uses SCTireL3's.
                    this.rotX1 = this.SCTireL1.localRotation;
                    this.rotX2 = this.SCTireL3.localRotation;
                    this.posYL1 = this.SCTireL1.localPosition.y;
                    this.posYL2 = this.SCTireL2.localPosition.y;
                    this.posYL3 = this.SCTireL3.localPosition.y;
                    this.posYR1 = this.SCTireR1.localPosition.y;
                    this.posYR2 = this.SCTireR2.localPosition.y;
                    this.posYR3 = this.SCTireR3.localPosition.y;
                    networkView.RPC("WheelDataType2Plus1RPC", RPCMode.Others, this.rotX1, this.rotX2, this.posYL1, this.posYL2, this.posYL3, this.posYR1, this.posYR2, this.posYR3);
                }
            }
            else if (this.type_2)
            {
                if (this.SCTireL1 != null)
                {
                    this.rotX = this.SCTireL1.localRotation;
                    this.posYL1 = this.SCTireL1.localPosition.y;
                    this.posYL2 = this.SCTireL2.localPosition.y;
                    this.posYR1 = this.SCTireR1.localPosition.y;
                    this.posYR2 = this.SCTireR2.localPosition.y;
                    networkView.RPC("WheelDataType2RPC", RPCMode.Others, this.rotX, this.posYL1, this.posYL2, this.posYR1, this.posYR2);
                }
            }
            else if (this.type_bitrem)
            {
                if (this.SCTireL1 != null)
                {
                    this.rotX = this.SCTireL1.localRotation;
                    this.posYL1 = this.SCTireL1.localPosition.y;
                    this.posYL2 = this.SCTireL2.localPosition.y;
                    this.posYL3 = this.SCTireL3.localPosition.y;
                    this.posYL4 = this.SCTireL4.localPosition.y;
                    this.posYR1 = this.SCTireR1.localPosition.y;
                    this.posYR2 = this.SCTireR2.localPosition.y;
                    this.posYR3 = this.SCTireR3.localPosition.y;
                    this.posYR4 = this.SCTireR4.localPosition.y;
                    networkView.RPC("WheelDataBitremRPC", RPCMode.Others, this.rotX, this.posYL1, this.posYL2, this.posYL3, this.posYL4, this.posYR1, this.posYR2, this.posYR3, this.posYR4);
                }
            }

            yield return new WaitForSeconds(this.updateSpeed);
        }
    }

    /// <summary>
    /// Writes y and then x in two steps because localPosition returns a copy; each change is made
    /// on the copy and assigned back. Example: posY 0.42 and posX -1.1 turn (x, y, z) into (-1.1,
    /// 0.42, z), with z kept.
    /// </summary>
    private void PlaceTire(Transform tire, float posY, float posX)
    {
        Vector3 position = tire.localPosition;
        position.y = posY;
        tire.localPosition = position;
        position = tire.localPosition;
        position.x = posX;
        tire.localPosition = position;
    }

    [RPC]
    public void WheelDataType3RPC(Quaternion rotX, float posYL1, float posYL2, float posYL3, float posYR1, float posYR2, float posYR3)
    {
        if (this.SCTireL1 != null)
        {
            // Every tire takes the one received rotation, then each tire gets its own sent height
            // and its side's fixed x.
            this.SCTireL1.localRotation = rotX;
            this.SCTireL2.localRotation = rotX;
            this.SCTireL3.localRotation = rotX;
            this.SCTireR1.localRotation = rotX;
            this.SCTireR2.localRotation = rotX;
            this.SCTireR3.localRotation = rotX;
            PlaceTire(this.SCTireL1, posYL1, this.initPosXL);
            PlaceTire(this.SCTireL2, posYL2, this.initPosXL);
            PlaceTire(this.SCTireL3, posYL3, this.initPosXL);
            PlaceTire(this.SCTireR1, posYR1, this.initPosXR);
            PlaceTire(this.SCTireR2, posYR2, this.initPosXR);
            PlaceTire(this.SCTireR3, posYR3, this.initPosXR);
        }
    }

    [RPC]
    public void WheelDataType2Plus1RPC(Quaternion rotX1, Quaternion rotX2, float posYL1, float posYL2, float posYL3, float posYR1, float posYR2, float posYR3)
    {
        if (this.SCTireL1 != null)
        {
            this.SCTireL1.localRotation = rotX1;
            this.SCTireL2.localRotation = rotX1;
            // The third axle takes rotX2, matching how the sender split the rotations between
            // SCTireL1 and SCTireL3.
            this.SCTireL3.localRotation = rotX2;
            this.SCTireR1.localRotation = rotX1;
            this.SCTireR2.localRotation = rotX1;
            this.SCTireR3.localRotation = rotX2;
            PlaceTire(this.SCTireL1, posYL1, this.initPosXL);
            PlaceTire(this.SCTireL2, posYL2, this.initPosXL);
            PlaceTire(this.SCTireL3, posYL3, this.initPosXL);
            PlaceTire(this.SCTireR1, posYR1, this.initPosXR);
            PlaceTire(this.SCTireR2, posYR2, this.initPosXR);
            PlaceTire(this.SCTireR3, posYR3, this.initPosXR);
        }
    }

    [RPC]
    public void WheelDataType2RPC(Quaternion rotX, float posYL1, float posYL2, float posYR1, float posYR2)
    {
        if (this.SCTireL1 != null)
        {
            this.SCTireL1.localRotation = rotX;
            this.SCTireL2.localRotation = rotX;
            this.SCTireR1.localRotation = rotX;
            this.SCTireR2.localRotation = rotX;
            PlaceTire(this.SCTireL1, posYL1, this.initPosXL);
            PlaceTire(this.SCTireL2, posYL2, this.initPosXL);
            PlaceTire(this.SCTireR1, posYR1, this.initPosXR);
            PlaceTire(this.SCTireR2, posYR2, this.initPosXR);
        }
    }

    [RPC]
    public void WheelDataBitremRPC(Quaternion rotX, float posYL1, float posYL2, float posYL3, float posYL4, float posYR1, float posYR2, float posYR3, float posYR4)
    {
        // Bitrem covers four axles per side, so all eight tire fields must be assigned on the
        // receiving peer too.
        if (this.SCTireL1 != null)
        {
            this.SCTireL1.localRotation = rotX;
            this.SCTireL2.localRotation = rotX;
            this.SCTireL3.localRotation = rotX;
            this.SCTireL4.localRotation = rotX;
            this.SCTireR1.localRotation = rotX;
            this.SCTireR2.localRotation = rotX;
            this.SCTireR3.localRotation = rotX;
            this.SCTireR4.localRotation = rotX;
            PlaceTire(this.SCTireL1, posYL1, this.initPosXL);
            PlaceTire(this.SCTireL2, posYL2, this.initPosXL);
            PlaceTire(this.SCTireL3, posYL3, this.initPosXL);
            PlaceTire(this.SCTireL4, posYL4, this.initPosXL);
            PlaceTire(this.SCTireR1, posYR1, this.initPosXR);
            PlaceTire(this.SCTireR2, posYR2, this.initPosXR);
            PlaceTire(this.SCTireR3, posYR3, this.initPosXR);
            PlaceTire(this.SCTireR4, posYR4, this.initPosXR);
        }
    }

    public void Main()
    {
    }
}
