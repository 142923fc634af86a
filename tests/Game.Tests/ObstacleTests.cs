/*
 * Places obstacles ahead of the running player and checks hits, knock-backs, moving and falling
 * obstacles, and the sweeping skills. It reads HP, kill counts and obstacle heights, and an
 * obstacle counts as knocked away when its y is above 1 or 3.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests : RunTest
{
    [Fact]
    public void HitsCostHpAndZeroHpOpensTheReviveBox()
    {
        ObstacleBase first = Put<ObstacleBase>("CommonObstacle", 31, 3);
        ObstacleBase cleared = Put<ObstacleBase>("CommonObstacle", 31, 10);
        GameHost.Wait(0.3f);
        // The obstacle 3 ahead is reached within 0.3 s: HP falls from 3 to 2 and the obstacle is
        // marked as having hurt the player.
        Assert.Equal(2, Data.PlayerHP);
        Assert.True(first.isHurtPlayer);
        // Just after a hit, the next obstacle is cleared away.
        GameHost.Wait(0.3f);
        Assert.False(cleared.gameObject.activeSelf);
        Assert.Equal(2, Data.PlayerHP);

        Put<ObstacleBase>("CommonObstacle", 31, 40);
        Put<ObstacleBase>("CommonObstacle", 31, 80);
        GameHost.Wait(4.2f);
        // Two more hits take HP from 2 to 0. Death pauses the run and opens the revive box.
        Assert.Equal(0, Data.PlayerHP);
        Assert.True(Data.IsDead && Data.IsPause);
        Assert.Equal(UIBoxType.GameRebornBox, GameUIManager.Instance.curBoxType);
    }

    [Fact]
    public void StrongerOrEnlargedRunnerKnocksThemFlyingWithTheirDrops()
    {
        // A little obstacle's attack 0 is below the runner's 1; it drops a fruit at the runner.
        ObstacleBase little = Put<ObstacleBase>("LittleObstacle", 33, 3);
        GameHost.Wait(0.5f);
        Assert.Equal(3, Data.PlayerHP);
        // The little obstacle's fruit adds 10 to the score.
        Assert.Equal(10, Data.ScoreCount);
        Assert.True(little.transform.position.y > 1);

        GameHost.Press(KeyCode.E);
        ObstacleBase monster = Put<ObstacleBase>("HaMaObs", 53, 4);
        GameHost.Wait(0.5f);
        Assert.Equal(3, Data.PlayerHP);
        // Once enlarged with E, the runner knocks the monster away too, adding one to its kill
        // count without losing HP.
        Assert.Equal(1, Data.KillHaMa);
        Assert.True(monster.transform.position.y > 1);
    }

    [Fact]
    public void MovingAndFallingObstaclesComeTowardsTheRunner()
    {
        ObstacleBase car = Put<ObstacleBase>("MovingObstacle", 35, 60, 1.8f);
        ObstacleBase stone = Put<ObstacleBase>("MovingAndRollingObstacle", 36, 60, -1.8f);
        float start = car.transform.position.z;
        GameHost.Wait(1);
        // In one second the car comes more than 20 units towards the runner, and the rolling stone
        // more than 5.
        Assert.True(car.transform.position.z < start - 20);
        Assert.True(stone.transform.position.z < start - 5);

        // A fireball high over the runner's lane comes down in front of it and hurts.
        Put<ObstacleBase>("FireBallObs", 40, 20).transform.position += Vector3.up * 10;
        GameHost.Wait(1.5f);
        Assert.Equal(2, Data.PlayerHP);
    }

    [Fact]
    public void FullEnergySweepsTheObstaclesAheadAway()
    {
        // The leaves on level 2's road fill the bar and the skill starts by itself.
        Player.SetSelectedLevel(2);
        GameHost.Load("Game");
        // Up to 40 s of running on level 2 fills the energy, and the skill then empties the bar.
        Assert.True(WaitFor(() => Data.isMustKill, 40));
        Assert.Equal(0, Data.CurEnergyNum);
        ObstacleBase ahead = Put<ObstacleBase>("CommonObstacle", 31, 15);
        ObstacleBase aside = Put<ObstacleBase>("RollObstacle", 34, 18, -1.8f);
        GameHost.Wait(1);
        Assert.Equal(3, Data.PlayerHP);
        // Both the obstacle ahead and the one in the left lane are knocked away, with no HP lost.
        Assert.True(ahead.transform.position.y > 3 && aside.transform.position.y > 3);
        GameHost.Wait(5);
        // Within five more seconds the skill has ended.
        Assert.False(Data.isMustKill);
    }

    [Fact]
    public void TheThirdCharactersSkillSweepsOnAndTheSeventhsBlastsAtTheFirstObstacle()
    {
        // Each pass saves the character as owned and selected, then reloads the level so the run
        // uses it.
        foreach (int modelId in new[] { 301, 701 })
        {
            Player.UpdateModelState(modelId);
            Player.SetSelectedModel(modelId);
            GameHost.Load("Game");
            ObstacleBase first = Put<ObstacleBase>("CommonObstacle", 31, 30);
            ObstacleBase far = Put<ObstacleBase>("CommonObstacle", 31, 60);
            GameHost.Press(KeyCode.M);
            GameHost.Wait(1);
            Assert.True(first.transform.position.y > 3);
            // Only the third character's skill reaches the obstacle 60 ahead; the seventh
            // character's skill hits just the first obstacle.
            Assert.Equal(modelId == 301, far.transform.position.y > 3);
        }
    }
}
