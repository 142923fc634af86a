/// <summary>
/// A run from a save that has finished the new player guide, whose prompts would pause it.
/// </summary>
public abstract class RunTest : GameTest
{
    protected RunTest()
    {
        Player.SetNewPlayerToFalse();
        GameHost.Load("Game");
    }
}
