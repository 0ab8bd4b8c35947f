// Stand-in for the Unity engine, not the engine itself: the host's side, not a Unity name. It runs
// one frame of the engine's loop; the host delivers mouse and physics messages with SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<(MonoBehaviour target, string method, float due)> sInvokes = new List<(MonoBehaviour, string, float)>();

        // Start once before the first update, then FixedUpdate and Update of the enabled behaviours
        // of active objects, then due Invokes, then what animations and sounds play.
        public static void Frame(float deltaTime, params KeyCode[] keysDown)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.sDown = keysDown;
            GameObject[] all = GameObject.sAll.ToArray();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in all)
                behaviours.AddRange(go.GetComponents<MonoBehaviour>());
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.mStarted && Runs(b))
                {
                    b.mStarted = true;
                    b.Call("Start");
                }
            }
            foreach (string step in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour b in behaviours)
                {
                    if (b.mStarted && Runs(b))
                        b.Call(step);
                }
            }
            foreach (var i in sInvokes.FindAll(x => x.due <= Time.time))
            {
                sInvokes.Remove(i);
                if (i.target && !i.target.Call(i.method))
                    Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
            }
            foreach (GameObject go in all)
            {
                if (go && go.activeInHierarchy)
                {
                    foreach (Component c in go.mComponents.ToArray())
                        c.Advance(deltaTime);
                }
            }
            Input.sDown = new KeyCode[0];
        }

        private static bool Runs(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        // A fresh engine: no objects, prefs, invokes, time or loaded scene.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.sAll.ToArray())
                Object.Destroy(go);
            sInvokes.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Application.loadedLevelName = null;
            Application.loadedLevel = -1;
            Application.quitRequested = false;
        }
    }
}
