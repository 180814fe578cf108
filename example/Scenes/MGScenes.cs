// MG scenes.
using UnityEngine;

public static partial class Scenes
{
    static void MGWaves()
    {
    }

    static void MGBoss()
    {
    }
}
