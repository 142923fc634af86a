/*
 * Pauses and resumes the run through the pause box, the back key and the space stage. It also
 * checks that the restart and home buttons move between the game and UI scenes.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    [Fact]
    public void PauseStopsTheRunAndResumeCountsDownBeforeItRunsAgain()
    {
        GameHost.Wait(1);
        GameHost.Click("GamePlayerUI", "PauseOnClick");
        Assert.Equal(UIBoxType.GamePauseBox, GameUIManager.Instance.curBoxType);
        float distance = Data.RunDistance;
        GameHost.Wait(1);
        Assert.True(Data.IsPause);
        // While the run is paused, the distance does not change.
        Assert.Equal(distance, Data.RunDistance);

        GameHost.Click("GamePauseBox", "ResumeOnClick");
        // Resume first opens a countdown box: the run is still paused at 2 s and running again by
        // 3.5 s.
        Assert.Equal(UIBoxType.GameResumeBox, GameUIManager.Instance.curBoxType);
        GameHost.Wait(2);
        Assert.True(Data.IsPause);
        GameHost.Wait(1.5f);
        Assert.False(Data.IsPause);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
        Assert.True(Data.RunDistance > distance);
    }

    [Fact]
    public void PauseInSpaceStopsTheSpaceStageAndLeavesTheRunPaused()
    {
        GameHost.Wait(1);
        GameHost.Press(KeyCode.Space);
        GameHost.Wait(1);
        // Space enters the space stage within a second.
        Assert.True(Data.isSpaceGame);
        GameHost.Click("GamePlayerUI", "PauseOnClick");
        Transform sections = CreateSpaceSectionManager.Instance.transform;
        float height = sections.localPosition.y;
        GameHost.Wait(1);
        // Pausing freezes the space sections where they are.
        Assert.Equal(height, sections.localPosition.y);

        GameHost.Click("GamePauseBox", "ResumeOnClick");
        GameHost.Wait(3.5f);
        Assert.False(SpaceGameData.Instance.IsPause);
        Assert.True(sections.localPosition.y < height);
        // After the resume, the space stage runs and the sections move down again, while the main
        // run stays paused.
        Assert.True(Data.IsPause);
    }

    [Fact]
    public void RestartRunsTheLevelAgainAndHomeGoesToTheUIScene()
    {
        GameHost.Wait(2);
        GameHost.Click("GamePlayerUI", "PauseOnClick");
        GameHost.Click("GamePauseBox", "RestartOnClick");
        GameHost.Wait(0.2f);
        Assert.Equal(SceneStyle.GameScene, GlobalConst.SceneName);
        Assert.False(Data.IsPause);
        // Restart reloads the game scene with a new run, which is under 10 distance after 0.2 s.
        Assert.True(Data.RunDistance < 10);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);

        GameHost.Click("GamePlayerUI", "PauseOnClick");
        GameHost.Click("GamePauseBox", "HomeOnClick");
        GameHost.Wait(0.2f);
        Assert.Equal(SceneStyle.UIScene, GlobalConst.SceneName);
        // Home goes to the UI scene with the character select box on top.
        Assert.Equal(UIBoxType.CharacterSelectBox, UIManager.Instance.curBoxType);
    }

    [Fact]
    public void TheBackKeyPausesAndResumesTheRunAndStepsBackToTheMainInterface()
    {
        GameHost.Wait(2);
        // The back key, run as "Escape", opens the pause box, and pressing it again opens the
        // resume countdown.
        GameHost.Run("Escape");
        Assert.Equal(UIBoxType.GamePauseBox, GameUIManager.Instance.curBoxType);
        Assert.True(Data.IsPause);
        GameHost.Run("Escape");
        Assert.Equal(UIBoxType.GameResumeBox, GameUIManager.Instance.curBoxType);
        GameHost.Wait(3.5f);
        Assert.False(Data.IsPause);

        GameHost.Click("GamePlayerUI", "PauseOnClick");
        GameHost.Click("GamePauseBox", "HomeOnClick");
        GameHost.Run("Escape");
        // In the UI scene it steps back from the character select box to the main interface.
        Assert.Equal(UIBoxType.MainInterface, UIManager.Instance.curBoxType);
        GameHost.Click("MainInterface", "XunBaoOnClick");
        GameHost.Click("LevelSelectBox", "LevelOnClick", 1);
        GameHost.Run("Escape");
        // From a level choice it returns to the level select box, and from there to the main
        // interface.
        Assert.Equal(UIBoxType.LevelSelectBox, UIManager.Instance.curBoxType);
        GameHost.Run("Escape");
        Assert.Equal(UIBoxType.MainInterface, UIManager.Instance.curBoxType);
    }
}
