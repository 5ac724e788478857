// Stand-in for the Unity engine's built-in components and settings (audio, animator, colliders,
// physics ray casts, render and quality settings, UI, scene loading), written from what the game's
// scripts call. Nothing is drawn or heard: each holds the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;
        public bool isPlaying { get { return playing; } }
        /// <summary>
        /// In this stub isPlaying stays true until Stop is called; in Unity it turns false once the
        /// clip finishes.
        /// </summary>
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var b) && b; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public struct RaycastHit
    {
        public Collider collider;
        internal float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest active, enabled collider box that the ray meets in front of its
        /// origin within maxDistance; a box the ray starts inside is not met.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            var dir = direction.normalized;
            // Only box colliders are tested, treated as axis-aligned boxes at the object's
            // position and sized by size alone. Unity also takes the collider's center, the
            // object's rotation and scale, and other collider types into account.
            foreach (var g in Host.Objects().Where(g => g.activeInHierarchy))
                foreach (var box in g.components.OfType<BoxCollider>())
                    if (box.enabled && Meets(origin, dir, box, out float t) && t < hitInfo.distance && t <= maxDistance)
                        hitInfo = new RaycastHit { collider = box, distance = t };
            return hitInfo.collider != null;
        }

        static bool Meets(Vector3 origin, Vector3 dir, BoxCollider box, out float near)
        {
            var center = box.transform.position;
            float far = float.MaxValue;
            near = float.MinValue;
            for (int axis = 0; axis < 3; axis++)
            {
                float lo = center[axis] - box.size[axis] / 2, hi = center[axis] + box.size[axis] / 2;
                if (Math.Abs(dir[axis]) < 1e-6f)
                {
                    if (origin[axis] < lo || origin[axis] > hi) return false;
                    continue;
                }
                float t1 = (lo - origin[axis]) / dir[axis], t2 = (hi - origin[axis]) / dir[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near > 0;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount;
        public static int antiAliasing;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
        public static int GetQualityLevel() { return level; }

        internal static void Reset()
        {
            level = 0;
            vSyncCount = 1;
            antiAliasing = 0;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
        public void SetNativeSize() { }
    }

    public class Slider : Behaviour
    {
        float current;
        /// <summary>
        /// Here the range is fixed at 0 to 1 and no onValueChanged is raised. Unity clamps to
        /// minValue and maxValue, which default to 0 and 1, and raises the event.
        /// </summary>
        public float value { get { return current; } set { current = Math.Clamp(value, 0f, 1f); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The load takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Host.LoadScene(sceneBuildIndex); }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.sceneIndex }; }
    }
}

// Menus_Script_Handler imports these three and uses none of their types: one placeholder each.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}

namespace UnityEngine.Purchasing
{
    public interface IStoreListener { }
}
