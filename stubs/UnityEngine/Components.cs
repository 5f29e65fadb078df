// Stand-in for the Unity engine (not Unity's code): camera, sound, sprites, 2D colliders and
// animation events. No renderer and no audio device: a sound played is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            // The first camera on any object, whatever its tag or enabled state; Unity's gives the
            // first enabled camera tagged MainCamera.
            get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // Orthographic: the view's height in pixels spans twice orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float left = rect.x * Screen.width, bottom = rect.y * Screen.height;
            float unitsPerPixel = 2f * orthographicSize / (rect.height * Screen.height);
            Vector3 centre = new Vector3(left + rect.width * Screen.width / 2f, bottom + rect.height * Screen.height / 2f, 0f);
            Vector3 offset = point - centre;
            return transform.position + new Vector3(offset.x * unitsPerPixel, offset.y * unitsPerPixel, 0f);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("(sound: " + clip + ")");
        }
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            // Tests only box colliders and ignores rotation and scale, while Unity's tests every
            // 2D collider shape as transformed.
            foreach (BoxCollider2D box in Engine.objects.ToList().SelectMany(o => o.GetComponents<BoxCollider2D>())) {
                Vector3 centre = box.transform.position;
                if (box.enabled && Math.Abs(point.x - centre.x - box.offset.x) <= box.size.x / 2f
                    && Math.Abs(point.y - centre.y - box.offset.y) <= box.size.y / 2f)
                    return box;
            }
            return null;
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    // Plays one clip: each event sends its function name to this object, once or every cycle.
    public class Animation : Behaviour
    {
        public float length = 1f;
        public bool loop;
        public List<AnimationEvent> events = new List<AnimationEvent>();
        [NonSerialized]
        float played;

        internal void Advance(float seconds)
        {
            float from = played;
            played += seconds;
            int lastCycle = loop ? (int)(played / length) : 0;
            for (int cycle = (int)(from / length); cycle <= lastCycle; cycle++) {
                foreach (AnimationEvent e in events) {
                    float at = cycle * length + e.time;
                    if (at >= from && at < played && (loop || cycle == 0))
                        gameObject.SendMessage(e.functionName);
                }
            }
        }
    }
}
