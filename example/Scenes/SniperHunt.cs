// Build index: laid out in full later.
using UnityEngine;

public static partial class Scenes
{
    static void SniperHunt()
    {
    }
}
