// The build list: each build index with the method that lays its scene out. Each layout is followed by
// Lay.FillAll, which stands for the rest of the scene's saved inspector data.
using System;
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Add(0, "Splash", Splash);
        Add(1, "MainMenu", MainMenuScene);
        Add(2, "SniperHunt", SniperHunt);
        Add(3, "MGWaves", MGWaves);
        Add(4, "MGBoss", MGBoss);
        Add(5, "GUIDemo", GuiDemo);
    }

    static void Add(int index, string name, Action layout)
    {
        Engine.RegisterScene(index, name, () => { layout(); Lay.FillAll(); });
    }
}
