// Plain stand-in for the Unity player loop (UnityEngine): the host's entry that runs frames, and the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        // Called by SceneManager.LoadScene(name) once the scene's objects are destroyed: the host builds that scene.
        public static Action<string> SceneLoader;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string methodName, float time)> invokes = new List<(MonoBehaviour owner, string methodName, float time)>();
        internal static readonly List<GameObject> pendingDestroys = new List<GameObject>();
        private static HashSet<long> touching = new HashSet<long>();
        private static int nextColliderId;
        internal static bool inFrame;
        internal static int frameCount;
        internal static string pendingScene;

        // One frame: Start, FixedUpdate, Update, coroutines and invokes, tweens, LateUpdate, triggers,
        // end-of-frame coroutines, then the destroys and the scene load asked for during the frame.
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.smoothDeltaTime = frameCount == 1 ? deltaTime : Time.smoothDeltaTime + (deltaTime - Time.smoothDeltaTime) * 0.2f;
            inFrame = true;
            MonoBehaviour[] scripts = behaviours.ToArray();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.isLive && !script.started)
                {
                    script.started = true;
                    script.CallLifecycle("Start");
                }
            }
            // Each script's FixedUpdate runs once per frame here, with Time.deltaTime set to the
            // frame's time; Unity calls it on its own fixed timestep, zero or several times a
            // frame, and gives Time.fixedDeltaTime there.
            CallAll(scripts, "FixedUpdate");
            CallAll(scripts, "Update");
            foreach (Coroutine coroutine in coroutines.FindAll(c => c.IsDue))
            {
                if (coroutine.IsDue)
                {
                    coroutine.Step();
                }
            }
            foreach ((MonoBehaviour owner, string methodName, float time) invoke in invokes.FindAll(entry => entry.time <= Time.time))
            {
                if (invokes.Remove(invoke) && !invoke.owner.destroyed)
                {
                    invoke.owner.CallMessage(invoke.methodName, null);
                }
            }
            DG.Tweening.DOTween.HostUpdate(deltaTime);
            CallAll(scripts, "LateUpdate");
            // Triggers are checked after LateUpdate here; Unity sends trigger messages in its
            // physics step, which follows FixedUpdate and comes before Update.
            CheckTriggers();
            foreach (Coroutine coroutine in coroutines.FindAll(c => c.endOfFrame && !c.done))
            {
                if (coroutine.endOfFrame && !coroutine.done)
                {
                    coroutine.Step();
                }
            }
            inFrame = false;
            GameObject[] destroys = pendingDestroys.ToArray();
            pendingDestroys.Clear();
            foreach (GameObject gameObject in destroys)
            {
                DestroyNow(gameObject);
            }
            Compact();
            Input.ClearFrame();
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                LoadScene(sceneName);
            }
        }

        // Destroys every object calling only its scripts' OnDestroy, and clears the stand-in's state, for a fresh test.
        public static void Reset()
        {
            foreach (MonoBehaviour script in behaviours.ToArray())
            {
                if (script.awoken && !script.destroyed)
                {
                    script.CallLifecycle("OnDestroy");
                }
            }
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            objects.Clear();
            behaviours.Clear();
            colliders.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            touching.Clear();
            inFrame = false;
            frameCount = 0;
            pendingScene = null;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.smoothDeltaTime = 0f;
            Input.ClearFrame();
            Input.mousePosition = Vector3.zero;
            Resources.ClearCache();
            DG.Tweening.DOTween.HostReset();
            PathologicalGames.PoolManager.Pools.Clear();
            AndroidJavaObject.PayResult = "Fail";
        }

        private static void CallAll(MonoBehaviour[] scripts, string methodName)
        {
            foreach (MonoBehaviour script in scripts)
            {
                if (script.isLive && script.started)
                {
                    script.CallLifecycle(methodName);
                }
            }
        }

        // Puts a new object tree into the scene: its scripts wake (Awake, OnEnable) if it is active.
        internal static void AddToScene(GameObject root)
        {
            foreach (GameObject gameObject in Tree(root))
            {
                gameObject.inScene = true;
                objects.Add(gameObject);
                foreach (Component component in gameObject.components)
                {
                    Register(component);
                }
            }
            RefreshTree(root);
        }

        internal static void Register(Component component)
        {
            if (component is MonoBehaviour)
            {
                behaviours.Add((MonoBehaviour)component);
            }
            else if (component is Collider)
            {
                ((Collider)component).id = ++nextColliderId;
                colliders.Add((Collider)component);
            }
        }

        // After an object's activity or parent changed: Awake, OnEnable or OnDisable where due.
        internal static void RefreshTree(GameObject root)
        {
            if (root.inScene)
            {
                foreach (MonoBehaviour script in Scripts(Tree(root)))
                {
                    script.Refresh();
                }
            }
        }

        private static List<MonoBehaviour> Scripts(List<GameObject> tree)
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in tree)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)component);
                    }
                }
            }
            return scripts;
        }

        private static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            tree.Add(root);
            for (int i = 0; i < tree.Count; i++)
            {
                foreach (Transform child in tree[i].transform.children)
                {
                    tree.Add(child.gameObject);
                }
            }
            return tree;
        }

        // The object goes with its children: OnDisable first for their live scripts, then OnDestroy.
        internal static void DestroyNow(GameObject target)
        {
            if (target.destroyed)
            {
                return;
            }
            List<GameObject> tree = Tree(target);
            List<MonoBehaviour> scripts = Scripts(tree);
            foreach (MonoBehaviour script in scripts)
            {
                if (script.isLive)
                {
                    script.isLive = false;
                    script.CallLifecycle("OnDisable");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.awoken)
                {
                    script.CallLifecycle("OnDestroy");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                script.StopAllCoroutines();
            }
            foreach (GameObject gameObject in tree)
            {
                gameObject.destroyed = true;
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            target.transform.Attach(null);
        }

        private static void Compact()
        {
            objects.RemoveAll(gameObject => gameObject.destroyed);
            behaviours.RemoveAll(script => script.destroyed);
            colliders.RemoveAll(collider => collider.destroyed);
            coroutines.RemoveAll(coroutine => coroutine.done);
        }

        internal static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if ((object)gameObject.transform.parent == null && !gameObject.dontDestroyOnLoad)
                {
                    DestroyNow(gameObject);
                }
            }
            Compact();
            if (SceneLoader != null)
            {
                SceneLoader(sceneName);
            }
        }

        // Colliders of two objects whose world boxes start to overlap get OnTriggerEnter on both objects' scripts.
        private static void CheckTriggers()
        {
            List<Collider> live = colliders.FindAll(collider => collider.IsLive);
            int count = live.Count;
            Vector3[] mins = new Vector3[count];
            Vector3[] maxs = new Vector3[count];
            for (int i = 0; i < count; i++)
            {
                live[i].GetWorldBox(out mins[i], out maxs[i]);
            }
            int[] order = new int[count];
            for (int i = 0; i < count; i++)
            {
                order[i] = i;
            }
            Array.Sort(order, (a, b) => mins[a].x.CompareTo(mins[b].x));
            HashSet<long> now = new HashSet<long>();
            for (int i = 0; i < count; i++)
            {
                int a = order[i];
                for (int j = i + 1; j < count && mins[order[j]].x <= maxs[a].x; j++)
                {
                    int b = order[j];
                    // Any two live colliders of different objects count here, with no trigger flag
                    // or rigid body needed, and a rotated box is tested by the axis-aligned box
                    // around its corners, so it reaches further than Unity's oriented box; Unity
                    // sends trigger messages only when one of the pair is a trigger.
                    if (live[a].gameObject != live[b].gameObject && mins[a].y <= maxs[b].y && mins[b].y <= maxs[a].y && mins[a].z <= maxs[b].z && mins[b].z <= maxs[a].z)
                    {
                        Collider first = live[a].id < live[b].id ? live[a] : live[b];
                        Collider second = first == live[a] ? live[b] : live[a];
                        long pair = ((long)first.id << 32) | (uint)second.id;
                        now.Add(pair);
                        // Only OnTriggerEnter is sent: a pair that stays or parts is just kept in
                        // or dropped from touching, with no OnTriggerStay or OnTriggerExit, which
                        // Unity sends.
                        if (!touching.Contains(pair))
                        {
                            SendTrigger(first, second);
                            SendTrigger(second, first);
                        }
                    }
                }
            }
            touching = now;
        }

        private static void SendTrigger(Collider receiver, Collider other)
        {
            if (receiver.destroyed || other.destroyed || !receiver.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in receiver.gameObject.components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null)
                {
                    script.CallMessage("OnTriggerEnter", other);
                }
            }
        }
    }
}
