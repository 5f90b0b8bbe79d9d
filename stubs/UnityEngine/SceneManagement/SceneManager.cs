// Stand-in for Unity's SceneManager and its frame loop: the host registers a builder for the
// scenes, and runs the frames one at a time. A load replaces every object of the scene; statics stay.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The host's part: builds the scene of that build index and wires its fields.</summary>
        public static Action<int> builder;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        static int active = -1, pending = -1;
        static AsyncOperation loading;

        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }

        /// <summary>Takes effect on the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            loading = null;
        }

        /// <summary>Raises its progress over a few frames, then replaces the scene.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            return loading = new AsyncOperation();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Runs one frame: a due load, Awake, Start, Update, the Invokes that are due, a step of each coroutine.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            if (loading != null && loading.progress < 0.9f)
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            else if (pending >= 0)
            {
                if (loading != null)
                {
                    loading.progress = 1;
                    loading.isDone = true;
                    loading = null;
                }
                objects.Clear();
                invokes.Clear();
                coroutines.Clear();
                active = pending;
                pending = -1;
                builder(active);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in Behaviours())
                b.Send("Update");
            foreach (var due in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.Item1.Send(due.Item2);
            }
            foreach (IEnumerator routine in coroutines.ToList())
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            Input.down.Clear();
            Input.up.Clear();
        }

        /// <summary>The two objects touch: OnTriggerEnter goes to the behaviours of both, each with the other's Collider.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Enter(a, b);
            Enter(b, a);
        }

        static void Enter(GameObject o, GameObject other)
        {
            foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList())
                m.Send("OnTriggerEnter", other.GetComponent<Collider>());
        }
    }
}
