// Plays the real mad1 scene through the host's own scene code and commands, as a player would.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// Loads the first scene, which loads mad1; the scripts' statics that only a restart clears
    /// start clean, as in a new run.
    public static void Boot()
    {
        Application.quitting = false;
        AudioSource.played.Clear();
        Host.Boot();
        GameOver.displayGameOver = false;
        DoDeathAni.gameOver = false;
        StormController.stormActive = false;
    }

    /// Boots and presses Pause, which starts the frozen game.
    public static void Start()
    {
        Boot();
        Do("Pause");
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Host.Command(c);
    }

    public static GameObject Player => GameObject.Find("Player");

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    /// Reaches a level the way kills would: the game's own Leveling does the rest.
    public static void Level(int score)
    {
        ScoreManager.score = score;
        Do("wait 1");
    }

    /// One of EnemyManager's enemy prefabs.
    public static Transform Prefab(string name) => (Transform)typeof(EnemyManager).GetField(name).GetValue(GameObject.Find("Managers").GetComponent<EnemyManager>());

    /// Spawns an enemy from the manager's prefab, as EnemyManager does.
    public static GameObject Spawn(string prefab, float x, float y) => Object.Instantiate(Prefab(prefab), new Vector2(x, y), Quaternion.identity).gameObject;

    public static bool Shows(string name) => GameObject.Find(name) != null;

    public static bool Alive(GameObject g) => Engine.Live().Contains(g);

    public static string Label(float y) => GUI.drawn.First(d => d.rect.y == y).text;

    public static bool Drawn(string texture) => GUI.drawn.Any(d => d.image?.name == texture);
}
