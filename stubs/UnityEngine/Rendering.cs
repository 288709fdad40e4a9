// A stand-in for the Unity engine, not the engine: sprites, GUI, sound and the animator, recorded
// for the host instead of drawn or played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Vector2 size;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Texture : Object { }

    public class Font : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Material material = new Material();
        public int sortingOrder;

        /// The sprite's size times the scale.
        public Bounds bounds => new Bounds { size = new Vector3(sprite.size.x * transform.localScale.x, sprite.size.y * transform.localScale.y, 0) };
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// Records what OnGUI drew this frame: a label's text or a texture.
    public static class GUI
    {
        public static readonly List<(Rect rect, string text, Texture image)> drawn = new List<(Rect, string, Texture)>();
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add((position, text, null));
        public static void DrawTexture(Rect position, Texture image) => drawn.Add((position, null, image));
    }

    /// The event that OnGUI runs for: here OnGUI runs once a frame, for the repaint.
    public class Event
    {
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public enum EventType { Repaint }

    public class AudioClip : Object
    {
        public float length;
    }

    /// Records the clips played; it is playing while the last clip's length has not run out.
    public class AudioSource : Behaviour
    {
        public static readonly List<string> played = new List<string>();
        float end = -1;

        public bool isPlaying => Time.realtimeSinceStartup < end;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add(clip.name);
            end = Time.realtimeSinceStartup + clip.length;
        }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// A state is entered when its integer parameter changes to its value; one with a length is
    /// left by itself after that much scaled time.
    public class AnimatorState
    {
        public string parameter;
        public int value;
        public float length;
        public StateMachineBehaviour[] behaviours;
    }

    public class Animator : Behaviour
    {
        public List<AnimatorState> states = new List<AnimatorState>();
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        readonly HashSet<string> changed = new HashSet<string>();
        AnimatorState current;
        float stateTime;

        public IReadOnlyDictionary<string, int> integerValues => integers;

        public void SetInteger(string name, int value)
        {
            if (!integers.TryGetValue(name, out var old) || old != value) changed.Add(name);
            integers[name] = value;
        }

        public int GetInteger(string name) => integers.TryGetValue(name, out var v) ? v : 0;

        /// No state here is matched by a bool, so nothing keeps it.
        public void SetBool(string name, bool value) { }

        /// Run by the engine after Update.
        internal void Step()
        {
            foreach (var name in changed.ToList())
            {
                changed.Remove(name);
                var next = states.Find(s => s.parameter == name && s.value == integers[name]);
                if (next == null || next == current) continue;
                Exit();
                current = next;
                stateTime = 0;
                foreach (var b in next.behaviours) b.OnStateEnter(this, default, 0);
            }
            if (current != null && current.length > 0 && (stateTime += Time.deltaTime) >= current.length) Exit();
        }

        void Exit()
        {
            var left = current;
            current = null;
            foreach (var b in left?.behaviours ?? new StateMachineBehaviour[0]) b.OnStateExit(this, default, 0);
        }
    }
}

namespace UnityEngine.UI
{
    /// A placeholder, only so that the scripts' using line compiles.
    public class Text { }
}

namespace TMPro
{
    /// A placeholder, only so that the scripts' using line compiles.
    public class TextMeshProUGUI { }
}
