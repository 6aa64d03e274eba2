// Stand-in for the Master Audio plug-in: records and prints each sound and where it plays.
using System;
using UnityEngine;

namespace DarkTonic.MasterAudio;

public static class MasterAudio
{
    public static string lastPlayed;

    public static void PlaySound3DAndForget(string sType, Transform sourceTrans)
    {
        lastPlayed = sType + " at " + sourceTrans.position;
        Console.WriteLine("Master Audio plays " + lastPlayed);
    }
}
