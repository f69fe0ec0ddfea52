// Plain stand-in for the Unity engine's value types, sprites, UI, events and scene loads, which
// cannot run here: only what the scripts in src/ call.
using System;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);

        /// <summary>
        /// Eases toward target as a critically damped spring that settles in about smoothTime,
        /// stepping by Time.deltaTime; the velocity is kept in the ref argument between calls.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 2f / smoothTime, t = Time.deltaTime, decay = (float)Math.Exp(-omega * t);
            Vector3 offset = current - target, slope = currentVelocity + offset * omega;
            currentVelocity = (currentVelocity - slope * (omega * t)) * decay;
            return target + (offset + slope * t) * decay;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class RectTransform : Component
    {
        public Vector3 localPosition;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color32 color;
    }

    public class Outline : Component
    {
        public Vector2 effectDistance;
    }

    public class Button : Component
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current;

        /// <summary>
        /// Set by the host: whether the pointer is over the UI.
        /// </summary>
        public bool pointerOverGameObject;

        public bool IsPointerOverGameObject()
        {
            return pointerOverGameObject;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string path { get; }

        internal Scene(string path)
        {
            this.path = path;
        }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene("");

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Ends every object not passed to DontDestroyOnLoad, makes path the active scene, then
        /// raises sceneLoaded.
        /// </summary>
        public static void LoadScene(string path)
        {
            foreach (var go in GameObject.live.ToArray())
            {
                if (!go.keepOnLoad)
                {
                    Object.Destroy(go);
                }
            }
            active = new Scene(path);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
