/*
 * Opens scene 5, presses panel buttons through Canvas and Canvas/Popups, then checks the
 * GUIAnimFREE bars' movedIn flags and which popups are active, before and after closeSetting.
 */
using Xunit;

public class GuiDemoTests
{
    [Fact]
    public void ButtonsMoveAndShowThePanels()
    {
        Game.Start(5);
        Game.Run("wait 0.5", "click Canvas OnButtonClick right", "click Canvas OnButtonClick down", "click Canvas/Popups OnButtonClick gift",
            "click Canvas/Popups OnButtonClick LevelComplete");
        Assert.True(Game.Find<GUIAnimFREE>("Canvas/rightbar").movedIn);
        Assert.False(Game.Find<GUIAnimFREE>("Canvas/leftbar").movedIn);
        Assert.True(Game.Find<GUIAnimFREE>("Canvas/settingBar").movedIn);
        // The gift and LevelComplete popups are looked up under Canvas, although their buttons
        // were clicked on Canvas/Popups.
        Assert.True(Host.Find("Canvas/gift").activeSelf && Host.Find("Canvas/LevelComplete").activeSelf);
        Assert.False(Host.Find("Canvas/objective").activeSelf);
        Game.Run("click Canvas OnButtonClick closeSetting", "wait 1");
        Assert.False(Game.Find<GUIAnimFREE>("Canvas/settingBar").movedIn);
        Assert.Contains("[GUI.Box (x:5, y:5, width:50, height:30)] 60", Game.Log.ToString());
    }
}
