/*
 * Static flag, set in Awake at startup, marking whether this instance is the multiplayer server.
 */
using System;

[Serializable]
public class MPServer
{
    [NonSerialized]
    public static bool isServerMP;
}
