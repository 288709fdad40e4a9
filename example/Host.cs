// The host's part: it registers the scenes, loads the first one, runs frames on typed commands and
// prints the screen of the last frame, as the Unity player would show it.
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// Registers the scenes and loads the first, which loads mad1; each load runs its first frame.
    public static void Boot()
    {
        Random.InitState(1);
        SceneManager.Register("Start", Scenes.Start);
        SceneManager.Register("mad1", Scenes.Mad1);
        SceneManager.LoadScene("Start");
        Command("wait 1");
    }

    /// NAME [FRAMES] holds the key or button NAME for FRAMES frames, down on the first of them;
    /// wait FRAMES holds nothing. A scene loaded by the last frame gets its first frame run.
    public static void Command(string line)
    {
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = words.Length > 1 && int.TryParse(words[1], out var n) ? n : 1;
        bool loaded = false;
        for (int i = 0; i < frames && !Application.quitting; i++)
        {
            Input.held.Clear();
            Input.down.Clear();
            if (words[0] != "wait")
            {
                Input.held.Add(words[0]);
                if (i == 0) Input.down.Add(words[0]);
            }
            loaded = Engine.Frame();
        }
        if (loaded) Command("wait 1");
    }

    /// The last frame: GUI labels and buttons, the objects whose sprite shows with their animator's
    /// values, and the sounds played since the last screen.
    public static string Screen()
    {
        var s = new StringBuilder($"frame {Time.frameCount}, time scale {Time.timeScale}\n");
        foreach (var (rect, text, image) in GUI.drawn)
            s.Append(text != null ? $"label ({rect.x}, {rect.y}) {text.Replace("\r\n", " ")}\n" : $"button ({rect.x}, {rect.y}) {image.name}\n");
        foreach (var g in Engine.Live())
        {
            var sprite = g.GetComponent<SpriteRenderer>();
            if (sprite == null || !sprite.enabled || sprite.material.color.a <= 0) continue;
            var animator = sprite.GetComponentInChildren<Animator>();
            var values = animator == null ? "" : string.Concat(animator.integerValues.Select(v => $" {v.Key}={v.Value}"));
            s.Append($"sprite {g.name} {g.transform.position}{values}\n");
        }
        foreach (var clip in AudioSource.played) s.Append($"sound {clip}\n");
        AudioSource.played.Clear();
        return s.ToString();
    }

    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Boot();
        System.Console.Write(Screen());
        string line;
        while (!Application.quitting && (line = System.Console.ReadLine()) != null)
        {
            Command(line);
            System.Console.Write($"> {line}\n{Screen()}");
        }
    }
}
