/*
 * Each test drops props or obstacles ahead of a runner that RunTest has already started, advances
 * the game clock with GameHost.Wait, then reads the shared Data state. The state is checked once
 * while the effect is active and again after its timer should have lapsed. HP starts at 3, so each
 * HP assertion counts down from that.
 */
using Xunit;

public class PowerUpTests : RunTest
{
    [Fact]
    public void MagnetPullsPropsInAndTheShieldAbsorbsAHit()
    {
        Put<PropBase>("MagnetProp", 10, 3);
        PropBase bag = Put<PropBase>("CoinBagProp", 2, 12, 1.8f);
        Put<PropBase>("ProtectShieldProp", 11, 14);
        ObstacleBase obstacle = Put<ObstacleBase>("CommonObstacle", 31, 20);
        // 1.5 seconds carries the runner past the magnet, the bag and the shield and onto the
        // obstacle.
        GameHost.Wait(1.5f);
        Assert.True(Data.isMagnet);
        // The bag lay in the right lane, out of the runner's path.
        Assert.False(bag.gameObject.activeSelf);
        // The coin count reaches at least 10 even though the bag was off the runner's line, so the
        // magnet drew it in.
        Assert.True(Data.CollectCoin >= 10);
        // The shield is active and HP is still 3 while the obstacle is deactivated, so the shield
        // took the hit.
        Assert.True(Data.isProtectShield);
        Assert.Equal(3, Data.PlayerHP);
        Assert.False(obstacle.gameObject.activeSelf);
        // Ten more seconds outlasts both timed effects, so both flags must be cleared.
        GameHost.Wait(10);
        Assert.False(Data.isMagnet || Data.isProtectShield);
    }

    [Fact]
    public void SpeedUpRidesInvincibleUntilItsTimeRunsOut()
    {
        Put<PropBase>("SpeedUpProp", 12, 3);
        ObstacleBase obstacle = Put<ObstacleBase>("CommonObstacle", 31, 25);
        GameHost.Wait(1.5f);
        // While riding, the speed is held at maxRunSpeed. The obstacle met during the ride is
        // marked as not hurting, so HP stays at 3.
        Assert.Equal(Data.maxRunSpeed, Data.runSpeed);
        Assert.True(Data.isRide && Data.isInvincible);
        Assert.Equal(3, Data.PlayerHP);
        Assert.False(obstacle.isHurtPlayer);
        // Four more seconds end the speed-up: the speed falls back to origRunSpeed and
        // invincibility ends.
        GameHost.Wait(4);
        Assert.Equal(Data.origRunSpeed, Data.runSpeed);
        Assert.False(Data.isInvincible);
    }

    [Fact]
    public void SuperPowerEnlargesAndRefusesTheShieldUntilItEnds()
    {
        Put<PropBase>("SuperPowerProp", 13, 3);
        PropBase shield = Put<PropBase>("ProtectShieldProp", 11, 8);
        // Enlarge doubles the model scale to 2. The shield touched while enlarged is neither
        // applied nor used up, so its object stays active.
        GameHost.Wait(0.6f);
        Assert.Equal(PlayerState.Enlarge, Data.CurPlayerState);
        Assert.Equal(2, PlayerController.Instance.modelRoot.localScale.x);
        Assert.False(Data.isProtectShield);
        Assert.True(shield.gameObject.activeSelf);
        // Five seconds later the state returns to Null and the scale returns to 1.
        GameHost.Wait(5);
        Assert.Equal(PlayerState.Null, Data.CurPlayerState);
        Assert.Equal(1, PlayerController.Instance.modelRoot.localScale.x);
    }

    [Fact]
    public void AircraftFliesAndSpringJumpsHigh()
    {
        Put<PropBase>("SpringProp", 15, 3);
        GameHost.Wait(0.5f);
        // A plain jump peaks under 2.
        Assert.True(Runner.position.y > 3);
        GameHost.Wait(1.5f);
        // The aircraft is placed only after the spring jump has landed. It holds the runner at
        // skyHeight with invincibility until the 8-second wait brings it back to y 0.
        Put<PropBase>("AircraftProp", 14, 3);
        GameHost.Wait(1.5f);
        Assert.Equal(CreateSkySectionManage.Instance.skyHeight, Runner.position.y);
        Assert.True(Data.isInvincible);
        GameHost.Wait(8);
        Assert.Equal(0, Runner.position.y);
        Assert.False(Data.isInvincible);
    }

    [Fact]
    public void LoveAddsHpUpToTheMaximum()
    {
        Put<ObstacleBase>("CommonObstacle", 31, 3);
        Put<PropBase>("LoveProp", 17, 8);
        // The first 0.3 seconds reach only the obstacle, which takes HP from 3 to 2; the next 0.3
        // reach the love prop, which restores 3.
        GameHost.Wait(0.3f);
        Assert.Equal(2, Data.PlayerHP);
        GameHost.Wait(0.3f);
        Assert.Equal(3, Data.PlayerHP);
        // A second love prop taken at full HP leaves HP at 3, so the maximum holds.
        Put<PropBase>("LoveProp", 17, 3);
        GameHost.Wait(0.3f);
        Assert.Equal(3, Data.PlayerHP);
    }

    [Fact]
    public void SpringBedCarriesTheRunnerAndTheGiftBoxPropOpensTheGift()
    {
        Put<PropBase>("SpringBedProp", 16, 3);
        GameHost.Wait(0.6f);
        // The spring bed lifts the runner above 1 with invincibility; a second later the runner is
        // back on the ground and no longer invincible.
        Assert.True(Runner.position.y > 1 && Data.isInvincible);
        GameHost.Wait(1);
        Assert.Equal(0, Runner.position.y);
        Assert.False(Data.isInvincible);

        Put<PropBase>("GiftBoxProp", 21, 3);
        GameHost.Wait(0.3f);
        // The gift box prop shows the LevelGiftBox singleton and pauses the run.
        Assert.True(LevelGiftBox.Instance.gameObject.activeSelf && Data.IsPause);
    }
}
