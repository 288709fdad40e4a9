// The rules that the jobs rest on, related cases grouped.
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void Levels_FollowTheScoreBands_EachUnlockHappensOnce_Level7OnRunsFaster()
    {
        Play.Start();
        Play.Level(799);
        Assert.Equal(1, ScoreManager.currentLevel);
        // 799 stays level 1 and 800 is the first score of level 2.
        Play.Level(800);
        Assert.Equal(2, ScoreManager.currentLevel);
        Assert.Equal(0, PlayerController.teleportCoolDown);
        Assert.Equal(10, EnemyManager.enemy1Wave);
        Play.Do("Teleport", "wait 1");
        // Unlocking leaves the teleport cooldown at 0, and one use then raises it above 19.
        Assert.True(PlayerController.teleportCoolDown > 19);
        Play.Level(2500);
        Assert.Equal("x0+2", Play.Label(105));
        Assert.Equal(0, SummonFirePitController.coolDownTimer, 1);
        Play.Level(480000);
        Assert.Equal("Level: 10", Play.Label(255));
        Assert.Equal("x0+7", Play.Label(105));
        Play.Do("Pause");
        Assert.Equal(0, Time.timeScale);
        Play.Do("Pause");
        // At level 10, resuming from pause must give timeScale 1.6 rather than 1.
        Assert.Equal(1.6f, Time.timeScale);
    }

    [Fact]
    public void Teleport_EachUseCostsTwenty_PastTheCostAPressDoesNothing()
    {
        Play.Start();
        Play.Level(800);
        Play.Do("Teleport", "wait 1", "Teleport", "wait 1");
        // Two uses add 20 each, making 40. A third press then moves the player only the plain 0.07
        // step, and the button is no longer drawn.
        Assert.Equal(40, PlayerController.teleportCoolDown, 0);
        Assert.Equal(Color.magenta, GameObject.Find("Teleport HUD").GetComponent<SpriteRenderer>().material.color);
        var x = Play.At("Player").x;
        Play.Do("Teleport", "RightArrow");
        Assert.Equal(x + 0.07f, Play.At("Player").x, 3);
        Assert.False(Play.Drawn("Teleport Button"));
    }

    [Fact]
    public void Powers_PressedBeforeTheyAreReady_DoNothing()
    {
        Play.Start();
        // All four powers are pressed one second in, at level 1. After 70 more frames none of them
        // has taken effect.
        Play.Do("wait 60", "SpikePits", "FirePit", "Storm", "Shield", "wait 70");
        Assert.False(SpikePitController.pitOpen);
        Assert.Null(GameObject.Find("Fire Pit(Clone)"));
        Assert.False(StormController.stormActive);
        Assert.False(GameObject.Find("Shield").GetComponent<CircleCollider2D>().enabled);
        var x = Play.At("Player").x;
        Play.Do("Teleport", "RightArrow");
        // Teleport is also not yet unlocked, so the press adds nothing to the 0.07 step.
        Assert.Equal(x + 0.07f, Play.At("Player").x, 3);
    }

    [Fact]
    public void Toxin_HalvesEnemy1sSpeed_LeavingRestoresIt()
    {
        Play.Start();
        var enemy = Play.Spawn("Enemy1", 6, 1);
        // The toxin sits at x 5, between the enemy at x 6 and the player.
        Object.Instantiate(Play.Prefab("Enemy3").GetComponent<Enemy3Controller>().Toxin, new Vector2(5, 1), Quaternion.identity);
        float Step()
        {
            var x = enemy.transform.position.x;
            Play.Do("wait 1");
            return x - enemy.transform.position.x;
        }
        Play.Do("wait 15");
        Assert.Equal(0.03f, Step(), 3);
        Play.Do("wait 50");
        // Inside the toxin each frame moves the enemy 0.03, half of 0.06. Fifty frames later, past
        // the toxin, the step is back to 0.06.
        Assert.Equal(0.06f, Step(), 3);
    }

    [Fact]
    public void Enemy1s_ThatTouchBumpApartAndPause()
    {
        Play.Start();
        var a = Play.Spawn("Enemy1", 5, 3);
        var b = Play.Spawn("Enemy1", 5, 3);
        Play.Do("wait 4");
        Assert.Equal(0.1f, (a.transform.position - new Vector3(5, 3)).magnitude, 3);
        Assert.Equal(0.1f, (b.transform.position - new Vector3(5, 3)).magnitude, 3);
        // Two enemies spawned on the same point must each end 0.1 from it after four frames, and
        // the bump sound must play once for each.
        Assert.Equal(2, AudioSource.played.FindAll(c => c == "Enemy1 Bump").Count);
    }

    [Fact]
    public void HelpPages_NextAndBackPageOnlyFromLevel5()
    {
        Play.Start();
        Play.Do("Pause", "Next");
        // At level 1, Next leaves the intro page showing.
        Assert.True(Play.Shows("Help Intro"));
        Play.Do("Pause");
        Play.Level(10000);
        Play.Do("Pause");
        // At level 5, pausing opens on the Shield page alongside the Pause panel, with no Gray
        // Out.
        Assert.True(Play.Shows("Help Shield") && Play.Shows("Pause"));
        Assert.False(Play.Shows("Gray Out"));
        Play.Do("Back");
        Assert.True(Play.Shows("Help Storm"));
        Assert.False(Play.Shows("Help Shield"));
        Play.Do("Back", "Back", "Back", "Back", "Back");
        Assert.True(Play.Shows("Help Intro"));
        Play.Do("Next");
        // Five Backs from Storm end on the intro, and Next from the intro goes to the Spike page.
        Assert.True(Play.Shows("Help Spike"));
        Assert.False(Play.Shows("Help Intro"));
    }
}
