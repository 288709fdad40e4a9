// One test for each job of the game, played through the real mad1 scene.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Play.Boot or Play.Start, which reboot the scene and clear statics such as
/// DoDeathAni.gameOver. The assembly turns off parallel tests because these statics, Time.timeScale
/// and the score are shared by all tests.
/// </summary>
public class JobTests
{
    [Fact]
    public void Start_LoadsMad1FrozenBehindTheIntroUntilPause()
    {
        Play.Boot();
        // Loader belongs to the first scene, so its absence shows that mad1 has replaced that
        // scene.
        Assert.False(Play.Shows("Loader"));
        Assert.True(Play.Shows("Help Intro"));
        // 600 frames at the stub's 1/60 s is ten seconds. The Waves test shows an Enemy1 every 8 s
        // once play runs, so finding no Enemy1 here shows the frozen intro spawns nothing.
        Play.Do("wait 600");
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.FindWithTag("Enemy1"));
        Play.Do("Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shows("Help Intro"));
    }

    [Fact]
    public void Pause_FreezesWithPanelAndHelp_PauseAgainResumes_EscapeQuits()
    {
        Play.Start();
        Play.Do("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shows("Pause") && Play.Shows("Help Intro"));
        // Whole positions are compared: ten frames of RightArrow under timeScale 0 must not move
        // the player at all.
        var at = Play.At("Player");
        Play.Do("RightArrow 10");
        Assert.Equal(at, Play.At("Player"));
        Play.Do("Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shows("Pause") || Play.Shows("Help Intro"));
        // Boot cleared Application.quitting, so a true value can come only from this escape press.
        Play.Do("escape");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void Movement_ArrowsMoveAndFaceThePlayer_TheRightEdgeStopsIt()
    {
        Play.Start();
        Play.Do("RightArrow 10");
        Assert.Equal(-0.3f, Play.At("Player").x, 3);
        // The state must be 21 while RightArrow is held and 20 from the first frame after release.
        // The extra five frames check that 20 is the state that lasts, not a passing one.
        Assert.Equal(21, playerAni.anim.GetInteger("playerAniState"));
        Play.Do("wait 1");
        Assert.Equal(20, playerAni.anim.GetInteger("playerAniState"));
        Play.Do("wait 5");
        Assert.Equal(20, playerAni.anim.GetInteger("playerAniState"));
        Play.Do("RightArrow 200");
        // At the 0.07 per frame step that RuleTests measures, 200 more frames would carry x from
        // -0.3 to about 13.7. Ending at exactly 8 shows that the edge stops the player.
        Assert.Equal(8, Play.At("Player").x, 3);
    }

    [Fact]
    public void Teleport_AtLevel2APressAddsTwoUnitsToTheNextStep()
    {
        Play.Start();
        // RuleTests shows that 799 still gives level 1 and 800 gives level 2.
        Play.Level(800);
        Assert.Contains("Teleport Ready", AudioSource.played);
        Assert.True(Play.Drawn("Teleport Button"));
        var x = Play.At("Player").x;
        Play.Do("Teleport", "RightArrow");
        // One frame with Teleport held moves 2.07: the usual 0.07 step plus the 2 units.
        Assert.Equal(x + 2.07f, Play.At("Player").x, 3);
        // One use leaves the cooldown at 20 and the HUD cyan. RuleTests shows that a second use
        // gives 40 and magenta.
        Assert.Equal(20, PlayerController.teleportCoolDown, 1);
        Assert.Equal(Color.cyan, GameObject.Find("Teleport HUD").GetComponent<SpriteRenderer>().material.color);
    }

    [Fact]
    public void SpikePit_OpensForASecondAndAHalf_KillsTheEnemyOnIt()
    {
        Play.Start();
        // With no score set, the spike pits unlock at level 1 within ten seconds, announced by the
        // label drawn at y 640.
        Play.Do("wait 600");
        Assert.True(Play.Drawn("Spike Pit Button"));
        Assert.Equal("Power Unlocked! Press P For More Info.", Play.Label(640));
        Play.Do("SpikePits", "wait 20");
        var spikes = GameObject.FindGameObjectsWithTag("Spike Pit");
        Assert.All(spikes, s => Assert.True(s.GetComponent<BoxCollider2D>().enabled && s.GetComponent<SpriteRenderer>().material.color.a == 1));
        var enemy = GameObject.FindWithTag("Enemy1");
        // This Enemy1 was spawned during the ten-second wait. Twenty frames after the press, its
        // state is already 99.
        Assert.Equal(99, enemy.transform.GetComponentInChildren<Animator>().GetInteger("enemy1AniState"));
        Assert.Equal(0, ScoreManager.score);
        Play.Do("wait 30");
        // The score is still 0 at 20 frames and 100 at 50, so the kill is banked after the enemy
        // reaches state 99, not at the same moment.
        Assert.Equal(100, ScoreManager.score);
        Play.Do("wait 40");
        // At 90 frames, 1.5 s after the press, the pits close and the enemy is gone.
        Assert.All(spikes, s => Assert.False(s.GetComponent<BoxCollider2D>().enabled));
        Assert.False(Play.Alive(enemy));
    }

    [Fact]
    public void FirePit_DropsWhereThePlayerStoodAfterTheDelay_GrowsKillsAndGoes()
    {
        Play.Start();
        Play.Level(2500);
        var spot = Play.At("Player");
        // The player walks away for 30 frames after the press. The pit must still appear at the
        // spot recorded before the walk, so it uses where the player stood at the press.
        Play.Do("FirePit", "RightArrow 30", "wait 25");
        Assert.Null(GameObject.Find("Fire Pit(Clone)"));
        Play.Do("wait 10");
        var pit = GameObject.Find("Fire Pit(Clone)");
        Assert.Equal(spot, pit.transform.position);
        Assert.Contains("Fire Pit", AudioSource.played);
        var enemy = Play.Spawn("Enemy1", spot.x, spot.y);
        Play.Do("wait 5");
        Assert.Equal(99, enemy.transform.GetComponentInChildren<Animator>().GetInteger("enemy1AniState"));
        Play.Do("wait 55");
        // Counted from the press: no pit at 55 frames, a pit at 65, scale 2 at 125, gone by 255.
        Assert.Equal(2, pit.transform.localScale.x, 3);
        Play.Do("wait 130");
        Assert.False(Play.Alive(pit));
    }

    [Fact]
    public void Storm_AtLevel4ArmsTheCloudsForTwoSeconds_KillsAnEnemy2()
    {
        Play.Start();
        // Score 5000 gives level 4, where Storm works.
        Play.Level(5000);
        Play.Do("wait 1");
        var north = Play.Spawn("Enemy2North", -1, 5);
        Play.Do("Storm");
        var clouds = GameObject.FindGameObjectsWithTag("Storm");
        Assert.All(clouds, c => Assert.True(c.GetComponent<BoxCollider2D>().enabled));
        Play.Do("wait 5");
        Assert.Equal(99, north.transform.GetComponentInChildren<Animator>().GetInteger("enemy2AniState"));
        // Five frames after the press, the 150 for the Enemy2 kill is in scoreCache. The Score
        // test shows such a cache being banked into score only later.
        Assert.Equal(150, ScoreManager.scoreCache);
        Play.Do("wait 120");
        // By 125 frames, just over two seconds, the clouds' colliders are off again.
        Assert.All(clouds, c => Assert.False(c.GetComponent<BoxCollider2D>().enabled));
    }

    [Fact]
    public void Shield_AtLevel5KillsTheFirstEnemyThatTouchesItAndDrops()
    {
        Play.Start();
        Play.Level(10000);
        Play.Do("wait 1", "Shield");
        var shield = GameObject.Find("Shield");
        Assert.True(shield.GetComponent<CircleCollider2D>().enabled && shield.GetComponent<SpriteRenderer>().enabled);
        // The enemy is spawned almost on the player. Within two frames it must be dead, the shield
        // must be down, and the game must not be over.
        var enemy = Play.Spawn("Enemy1", 0.3f, 1);
        Play.Do("wait 2");
        Assert.False(Play.Alive(enemy));
        Assert.False(shield.GetComponent<CircleCollider2D>().enabled);
        Assert.False(DoDeathAni.gameOver);
        // Only two frames, about 0.03 s, have passed since use, so the timer still reads above 14.
        Assert.True(ShieldController.coolDownTimer > 14);
    }

    [Fact]
    public void Waves_Enemy1Every8s_Enemy3FromLevel2_TheEnemy2PairFromLevel4()
    {
        Play.Start();
        var spawned = new System.Collections.Generic.List<string>();
        // Runs one second at a time and destroys every enemy as soon as it has been recorded. This
        // way each spawn is counted once.
        void Run(int seconds)
        {
            for (int i = 0; i < seconds; i++)
            {
                Play.Do("wait 60");
                foreach (var g in Engine.Live().Where(g => g.tag.StartsWith("Enemy")))
                {
                    spawned.Add(g.tag);
                    Object.Destroy(g);
                }
            }
        }
        Run(17);
        // 17 s at level 1 yields two Enemy1s, one at 8 s and one at 16 s.
        Assert.Equal(new[] { "Enemy1", "Enemy1" }, spawned);
        Play.Level(5000);
        // The wave intervals at level 4 are 15, 25 and 20 for Enemy1, Enemy2 and Enemy3.
        Assert.Equal(new[] { 15f, 25f, 20f }, new[] { EnemyManager.enemy1Wave, EnemyManager.enemy2Wave, EnemyManager.enemy3Wave });
        Run(21);
        // The list is sorted, so spawn order does not matter. The next 21 s add one Enemy1, the
        // Enemy2 pair and one Enemy3.
        Assert.Equal(new[] { "Enemy1", "Enemy1", "Enemy1", "Enemy2", "Enemy2", "Enemy3" }, spawned.OrderBy(t => t));
    }

    [Fact]
    public void Enemy1_ChasesThePlayer()
    {
        Play.Start();
        var enemy = Play.Spawn("Enemy1", 5, 1);
        Play.Do("wait 11");
        // Eleven frames take the enemy 0.66 toward the player, 0.06 a frame. RuleTests measures
        // the same rate outside toxin.
        Assert.Equal(5 - 0.66f, enemy.transform.position.x, 3);
        Assert.Equal(41, enemy.transform.GetComponentInChildren<Animator>().GetInteger("enemy1AniState"));
    }

    [Fact]
    public void Enemy2_StaysInTheNorthStripAndShootsAFireballAtThePlayer()
    {
        Play.Start();
        var north = Play.Spawn("Enemy2North", 3, 6.7f);
        Play.Do("wait 305");
        // After 305 frames, starting from (3, 6.7), the enemy must have moved left and must still
        // be at y 3.9 or higher.
        Assert.True(north.transform.position.y >= 3.9f);
        Assert.True(north.transform.position.x < 3);
        var fireball = GameObject.FindWithTag("Fireball");
        Play.Do("wait 90");
        Assert.True(DoDeathAni.gameOver);
        // The fireball is taken before the wait. Ninety frames later the game is over and that
        // fireball is below y 2.
        Assert.True(fireball.transform.position.y < 2);
    }

    [Fact]
    public void Enemy3_ChasesSlowlyAndLeavesToxinThatFades()
    {
        Play.Start();
        var enemy = Play.Spawn("Enemy3", 5, 1);
        Play.Do("wait 65");
        // 65 frames move Enemy3 0.65, 0.01 a frame, a sixth of Enemy1's rate.
        Assert.Equal(5 - 0.65f, enemy.transform.position.x, 2);
        var toxin = GameObject.FindWithTag("Toxin");
        // The toxin must lie at the enemy's x or up to 0.1 to its right, which is behind an enemy
        // moving left.
        Assert.InRange(toxin.transform.position.x, enemy.transform.position.x, enemy.transform.position.x + 0.1f);
        Play.Do("wait 120");
        // 120 frames, two seconds, remove the toxin.
        Assert.False(Play.Alive(toxin));
    }

    [Fact]
    public void Score_BanksTheMultiKillTimesMultiplierPlusLevelBonus_KeepsTheLargest()
    {
        Play.Start();
        Play.Level(5000);
        Assert.True(PlayerController.teleportCoolDown == 0 && SummonFirePitController.coolDownTimer <= 0);
        Play.Spawn("Enemy1", -5, 5);
        Play.Spawn("Enemy1", 3, 5);
        Play.Do("wait 1", "Storm", "wait 2");
        // The storm kills both Enemy1s, giving 200 cached. The label at y 105 reads x2 for two
        // kills and +3 as the level-4 bonus.
        Assert.Equal(200, ScoreManager.scoreCache);
        Assert.Equal("x2+3", Play.Label(105));
        Play.Do("wait 30");
        // 200 × (2 + 3) = 1000 is banked on top of the 5000 set by Level, giving 6000.
        Assert.Equal(6000, ScoreManager.score);
        Assert.Equal("Level: 4", Play.Label(255));
        Play.Spawn("Enemy1", -1, 5);
        Play.Do("wait 35");
        Assert.Equal(6400, ScoreManager.score);
        // A lone kill banks 100 × (1 + 3) = 400, giving 6400. The label at y 210 keeps 1000, the
        // larger of the two banks.
        Assert.Equal("1000", Play.Label(210));
    }

    [Fact]
    public void Death_SlowMotionThenGameOver_RestartReloadsMad1Fresh()
    {
        Play.Start();
        Play.Level(800);
        Play.Do("wait 700");
        Assert.True(DoDeathAni.gameOver);
        // After 700 idle frames the player is dead and time runs at 0.2.
        Assert.Equal(0.2f, Time.timeScale);
        Play.Do("wait 125");
        Assert.True(Play.Shows("Game Over"));
        // 125 frames later the Game Over panel shows and time stops.
        Assert.Equal(0, Time.timeScale);
        Play.Do("Restart");
        Assert.Equal(0, ScoreManager.score);
        Assert.False(Play.Shows("Game Over") || DoDeathAni.gameOver);
        Assert.True(Play.Shows("Help Intro"));
        // Restart must zero the score, clear both flags and return to the frozen intro with no
        // Enemy1.
        Assert.Null(GameObject.FindWithTag("Enemy1"));
    }

    [Fact]
    public void Scenery_StairsMoveThePlayer_SorterSetsZ_TilerTiles()
    {
        Play.Start();
        Play.Do("RightArrow 110", "DownArrow 45");
        // After 110 frames right, walking alone would leave x near 7.7. The check for exactly -8
        // after DownArrow is the test's proof that the stairs moved the player.
        Assert.Equal(-8, Play.At("Player").x);
        Assert.Equal(-0.7f, Play.At("Crate").z, 3);
        // The Crate's z must be -0.7 even though the Crate carries no SpriteSorter.
        Assert.Null(GameObject.Find("Crate").GetComponent<SpriteSorter>());
        var pillar = GameObject.Find("Pillar");
        Assert.False(pillar.GetComponent<SpriteRenderer>().enabled);
        var tiles = new System.Collections.Generic.List<SpriteRenderer>();
        pillar.transform.GetComponentsInChildren(true, tiles);
        // The pillar's own renderer is disabled. The list also includes renderers on inactive
        // children, and their heights must come out as 0, 1, 2, 3 and 3.
        Assert.Equal(new[] { 0f, 1f, 2f, 3f, 3f }, tiles.Select(t => t.transform.position.y).OrderBy(y => y));
    }
}
