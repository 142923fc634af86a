using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartRunsTheSavedLevelAndTheHudFollows()
    {
        GameHost.Wait(3);
        Assert.True(Data.isStartRun);
        Assert.True(Data.RunDistance > 20);
        Assert.Equal(UIBoxType.GamePlayerUI, GameUIManager.Instance.curBoxType);
    }
}
