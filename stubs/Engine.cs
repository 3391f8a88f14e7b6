// A plain stand-in for the Unity engine, not the engine: time, input, cursor, log, scenes and the frame loop
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public enum KeyCode { LeftShift }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Keyboard and mouse: what the host sets for the coming frame
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> held = new HashSet<string>(); // Buttons and keys by name
        static HashSet<string> heldBefore = new HashSet<string>();

        /// <summary>
        /// Axis values come back raw, with none of Unity's keyboard smoothing; an unset axis reads
        /// 0.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        /// <summary>
        /// An unknown button name reads false here, where Unity throws an ArgumentException.
        /// </summary>
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(string name) => held.Contains(name) && !heldBefore.Contains(name);

        internal static void EndFrame()
        {
            heldBefore = new HashSet<string>(held);
            held.Clear();
            axes.Clear();
        }
    }

    // The engine's frame loop
    public static class Engine
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = GameObject.Active<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = Send(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.started))
            {
                Send(b, "Update");
            }

            // Trigger messages go out after every Update for any pair where one is a trigger, with
            // no Rigidbody needed and no OnTriggerStay, unlike Unity, which needs a Rigidbody or
            // CharacterController and runs them in its physics step.
            List<Collider> colliders = GameObject.Active<Collider>().Where(c => c.enabled).ToList();
            touching.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2));
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], c = colliders[j];
                    if (!a.isTrigger && !c.isTrigger || !a.enabled || !c.enabled || !a.alive || !c.alive) continue;
                    bool overlaps = a.Overlaps(c);
                    if (overlaps ? touching.Add((a, c)) : touching.Remove((a, c)))
                    {
                        string message = overlaps ? "OnTriggerEnter" : "OnTriggerExit";
                        a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, c));
                        c.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, a));
                    }
                }
            }

            Input.EndFrame();
            SceneManager.LoadPending();
        }

        // Calls the script's method of that name, found by reflection, while its object stays active in the scene
        static bool Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!b.alive) return false;
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> builds = new Dictionary<int, Action>(); // The host's set-up of each scene
        static int active;
        static int? pending;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void LoadPending()
        {
            if (pending == null) return;
            foreach (GameObject gameObject in GameObject.scene.ToList())
            {
                Object.Destroy(gameObject);
            }
            active = pending.Value;
            pending = null;
            builds[active]();
        }
    }
}
