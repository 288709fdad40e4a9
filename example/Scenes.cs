// The host's part: the scenes that Unity would load from the game's scene files, built from code,
// with the inspector values the scripts read. Art and sound are blank placeholders.
using UnityEngine;

public static class Scenes
{
    /// The first scene: it only loads mad1.
    public static void Start()
    {
        new GameObject("Loader").AddComponent<GOScene>();
    }

    public static void Mad1()
    {
        // prefabs
        var fireball = Prefab("Fireball", 0.4f);
        fireball.AddComponent<Rigidbody2D>();
        Circle(fireball, 0.2f, true);
        fireball.AddComponent<AudioSource>();
        fireball.AddComponent<FireballController>().shootClip = Sound("Fireball Shoot");

        var toxin = Prefab("Toxin", 0.6f);
        toxin.AddComponent<Animator>();
        Circle(toxin, 0.3f, true);
        toxin.AddComponent<ToxinController>();

        var enemy1 = Enemy("Enemy1", "Enemy1");
        var chaser = enemy1.AddComponent<Enemy1Controller>();
        chaser.enemyProximityTrigger = Circle(enemy1, 0.4f, true);
        chaser.bumpClip = Sound("Enemy1 Bump");
        chaser.spawnClip = Sound("Enemy1 Spawn");
        chaser.deathClip = Sound("Enemy1 Death");

        var north = Enemy("Enemy2North", "Enemy2");
        Circle(north, 0.4f, false);
        var northShooter = north.AddComponent<Enemy2NorthController>();
        northShooter.spawnClip = Sound("Enemy2 Spawn");
        northShooter.deathClip = Sound("Enemy2 Death");
        northShooter.Fireball = fireball;

        var south = Enemy("Enemy2South", "Enemy2");
        Circle(south, 0.4f, false);
        var southShooter = south.AddComponent<Enemy2SouthController>();
        southShooter.deathClip = Sound("Enemy2 Death");
        southShooter.Fireball = fireball;

        var enemy3 = Enemy("Enemy3", "Enemy3");
        enemy3.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(0, 0.5f), new Vector2(0.45f, -0.4f), new Vector2(-0.45f, -0.4f) };
        var dropper = enemy3.AddComponent<Enemy3Controller>();
        dropper.spawnClip = Sound("Enemy3 Spawn");
        dropper.deathClip = Sound("Enemy3 Death");
        dropper.Toxin = toxin;

        var firePit = Prefab("Fire Pit", 0.5f);
        Box(firePit, 0.5f, false);
        firePit.AddComponent<Animator>();
        firePit.AddComponent<FirePitController>();
        var flame = Make("Flame", "Untagged", 0, 0, firePit.transform, 1);
        flame.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        var grow = flame.AddComponent<FirePit>();
        grow.maxSize = 1;
        grow.growFactor = 10;
        grow.waitTime = 0.5f;

        // the player, with the death animation's states, and its shield
        var player = Make("Player", "Player", -1, 1, null, 0.8f);
        Circle(player, 0.25f, true);
        var animator = player.AddComponent<Animator>();
        animator.states.Add(new AnimatorState { parameter = "playerAniState", value = 99, behaviours = new[] { new DoDeathAni() } });
        animator.states.Add(new AnimatorState { parameter = "playerAniState", value = 100, length = 0.4f, behaviours = new[] { new GameOver() } });
        player.AddComponent<PlayerController>();
        player.AddComponent<playerAni>();
        var shield = Make("Shield", "Shield", -1, 1, player.transform, 2);
        Circle(shield, 1, true);
        shield.AddComponent<ShieldController>();

        // the powers: a ring of spikes around the player's start, storm clouds over the Enemy2 strips
        var spikePit = Make("Spike Pit", "Untagged", -1, 1);
        spikePit.AddComponent<SpikePitController>();
        for (int i = 0; i < 16; i++)
        {
            float angle = i * 22.5f * Mathf.Deg2Rad;
            var spike = Make("Spike", "Spike Pit", -1 + 2.5f * Mathf.Cos(angle), 1 + 2.5f * Mathf.Sin(angle), spikePit.transform, 0.8f);
            Box(spike, 0.8f, false);
            spike.AddComponent<SpikeAni>();
        }

        var storm = Make("Storm", "Untagged", -1, 1);
        var stormSound = storm.AddComponent<AudioSource>();
        for (int x = -5; x <= 3; x += 2)
            foreach (var y in new[] { 5f, -3f })
                Box(Make("Storm Cloud", "Storm", x, y, storm.transform, 2), 2, false);
        storm.transform.GetComponentInChildren<SpriteRenderer>().gameObject.AddComponent<StormAni>();
        var stormPower = storm.AddComponent<StormController>();
        stormPower.spawnClip = Sound("Storm");
        stormPower.audioList = stormSound;

        var summoner = Make("Fire Pit Summoner", "Untagged", 0, 0);
        var summon = summoner.AddComponent<SummonFirePitController>();
        summon.firePit = firePit.transform;
        summon.pitDelay = 1;
        summon.spawnClip = Sound("Fire Pit");
        summon.audioList = summoner.AddComponent<AudioSource>();

        // the managers
        var managers = Make("Managers", "Untagged", 0, 0);
        managers.AddComponent<ScoreManager>();
        var spawner = managers.AddComponent<EnemyManager>();
        spawner.Enemy1 = enemy1.transform;
        spawner.Enemy2North = north.transform;
        spawner.Enemy2South = south.transform;
        spawner.Enemy3 = enemy3.transform;
        managers.AddComponent<UIManager>().stopStorm = stormPower;
        managers.AddComponent<AnnouncementManager>();

        // the HUD, each indicator in its frame
        Hud<SpikePitHUD>("Spike Pit", -6);
        Hud<TeleportHUD>("Teleport", -3);
        Hud<FirePitHUD>("Fire Pit", 0);
        Hud<StormHUD>("Storm", 3);
        Hud<ShieldHUD>("Shield", 6);

        // the panels, all active at the start
        var pause = Make("Pause", "Pause", 0, 0, null, 12);
        Make("Gray Out", "GrayOut", 0, 0, pause.transform, 12);
        foreach (var panel in new[] { "Game Over", "Help Intro", "Help Spike", "Help Teleport", "Help Fire Pit", "Help Storm", "Help Shield" })
            Make(panel, panel, 0, 0, null, 8);

        // scenery
        var stairs = Make("Stairs", "Untagged", 6, -2.5f, null, 1);
        Box(stairs, 1, true);
        stairs.AddComponent<DemoStairs>().teleportPoint = Make("Stairs Point", "Untagged", -8, 4);
        Make("Crate", "Untagged", -7, -2, null, 1).AddComponent<SpriteSorter>().sortOrderOffset = 0.5f;
        var pillar = Make("Pillar", "Untagged", 9.5f, 3, null, 1);
        pillar.transform.localScale = new Vector3(1, 4, 1);
        pillar.AddComponent<SpriteTiler>();
    }

    /// An object at a world position, under a parent, with a square placeholder sprite of the
    /// given size (none for 0).
    static GameObject Make(string name, string tag, float x, float y, Transform parent = null, float sprite = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, 0);
        if (sprite > 0) g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name, size = new Vector2(sprite, sprite) };
        return g;
    }

    static GameObject Prefab(string tag, float sprite)
    {
        var g = GameObject.Prefab(tag);
        g.tag = tag;
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = tag, size = new Vector2(sprite, sprite) };
        return g;
    }

    /// An enemy prefab: a sprite, an AudioSource and an Animator on a child.
    static GameObject Enemy(string name, string tag)
    {
        var g = Prefab(tag, 0.8f);
        g.name = name;
        g.AddComponent<AudioSource>();
        Make("Animation", "Untagged", 0, 0, g.transform).AddComponent<Animator>();
        return g;
    }

    static CircleCollider2D Circle(GameObject g, float radius, bool trigger)
    {
        var c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    static void Box(GameObject g, float size, bool trigger)
    {
        var c = g.AddComponent<BoxCollider2D>();
        c.size = new Vector2(size, size);
        c.isTrigger = trigger;
    }

    static AudioClip Sound(string name) => new AudioClip { name = name, length = 0.5f };

    /// A power's indicator in its frame at the bottom of the screen, set as the inspector would.
    static void Hud<T>(string power, float x) where T : MonoBehaviour, new()
    {
        var frame = Make(power + " Frame", "Untagged", x, -5.5f);
        var indicator = Make(power + " HUD", "Untagged", x, -5.5f, frame.transform, 1);
        indicator.AddComponent<AudioSource>();
        var hud = indicator.AddComponent<T>();
        typeof(T).GetField("notify").SetValue(hud, Sound(power + " Ready"));
        typeof(T).GetField("displayButton").SetValue(hud, new Texture { name = power + " Button" });
    }
}
