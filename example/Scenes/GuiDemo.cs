// Build index 5: the GUI demo, with its sliding bars, its pop-up panels and the FPS box.
using UnityEngine;
using XFrameEffect;

public static partial class Scenes
{
    /// <summary>
    /// The canvas is a root UI object. It carries the demo script, and the four sliding bars are
    /// GUIAnimFREE children of it.
    /// </summary>
    static void GuiDemo()
    {
        Transform canvas = Lay.Ui("Canvas").transform;
        DemoSceneScript demo = canvas.gameObject.AddComponent<DemoSceneScript>();
        demo.leftbar = Lay.Add<GUIAnimFREE>("leftbar", canvas);
        demo.rightbar = Lay.Add<GUIAnimFREE>("rightbar", canvas);
        demo.settingBar = Lay.Add<GUIAnimFREE>("settingBar", canvas);
        demo.menuBar = Lay.Add<GUIAnimFREE>("menuBar", canvas);
        // Popups holds the animations script. The three pop-up panels that script gets are
        // inactive children of the canvas, not of Popups.
        DemoSceneAnimations animations = Lay.Ui("Popups", canvas).AddComponent<DemoSceneAnimations>();
        animations.LevelComplete = Lay.Ui("LevelComplete", canvas, false);
        animations.objective = Lay.Ui("objective", canvas, false);
        animations.gift = Lay.Ui("gift", canvas, false);
        // The FPS manager and its info sit on a plain root object, apart from the canvas.
        GameObject fps = Lay.Obj("XFrameManager");
        fps.AddComponent<XFrameManager>();
        fps.AddComponent<XFrameFPSInfo>();
    }
}
