// A plain stand-in for the Unity engine, which is not rebuilt: the members the scripts call and a small player loop for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up = new Vector3(0f, 1f, 0f);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Returns a default quaternion and ignores the angles in this stub, unlike Unity, which
        /// builds the rotation from them.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion();
    }

    public struct Color { }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        public void Translate(Vector3 v) => position = new Vector3(position.x + v.x, position.y + v.y, position.z + v.z);
    }

    public static class Screen
    {
        public static int width = 600, height = 960;
    }

    public class Camera
    {
        public static Camera main = new Camera();
        public float orthographicSize = 5f;

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0f) * (2f * orthographicSize / Screen.height);
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1f;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Input
    {
        public static bool mouseDown;
        public static Vector3 mousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public class Object
    {
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var prefab = original as GameObject;
            var copy = new GameObject { tag = prefab.tag, transform = new Transform { position = position, rotation = rotation } };
            foreach (var component in prefab.components)
            {
                // Copies each component field by field, so references to other objects stay shared
                // with the prefab; Unity instead remaps references that point inside the copied
                // object.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            PlayerLoop.objects.Add(copy);
            return copy as T;
        }

        public static void Destroy(Object obj, float t = 0f) => PlayerLoop.destroys.Add(((GameObject)obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.objects.Where(g => g.tag == tag).ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToList())
                component.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D { }

    public static class PlayerLoop
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var obj in objects.ToList())
                foreach (var script in obj.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!objects.Contains(obj))
                        break;
                    if (!script.started)
                        script.Call("Start");
                    script.started = true;
                    script.Call("Update");
                }
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                objects.Remove(d.obj);
                destroys.Remove(d);
            }
            Input.mouseDown = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public float alpha = 1f;
        /// <summary>
        /// Sets the alpha at once and ignores duration and ignoreTimeScale in this stub, unlike
        /// Unity, which fades over the duration.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] scenes;
        public static Action<Scene> sceneLoaded;
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(scenes, sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            // The scene changes within this call here, unlike Unity, where a single-mode LoadScene
            // completes on the next frame.
            PlayerLoop.objects.Clear();
            active = new Scene { name = scenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active);
        }
    }
}
