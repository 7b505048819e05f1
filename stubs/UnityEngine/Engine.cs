// Stand-in for the game engine's player loop (UnityEngine): scenes built by registered builders,
// the frame order, messages found by name, coroutines, the physics step with box overlaps, the GUI
// record and the input that the host feeds in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        static readonly Dictionary<string, (string name, Action build)> scenes =
            new Dictionary<string, (string, Action)>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static Vector2? tap;
        internal static string pendingLevel;
        internal static string loadedLevel = string.Empty;
        static float gameTime;
        static int frameCount;

        /// <summary>Set by Application.Quit: the host ends.</summary>
        public static bool quitting;

        /// <summary>What the last OnGUI pass drew: kind (Label, Box, Button), rect and text.</summary>
        public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();

        /// <summary>The objects of the loaded scene, in creation order.</summary>
        public static IReadOnlyList<GameObject> sceneObjects => objects;

        public static void AddScene(string name, Action build) => scenes[name] = (name, build);

        /// <summary>Takes a built object tree out of the scene, to serve as a prefab.</summary>
        public static void KeepOutOfScene(GameObject prefab)
        {
            foreach (GameObject go in Tree(prefab))
            {
                go.inScene = false;
                objects.Remove(go);
            }
        }

        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        /// <summary>A tap at that screen point in the next frame.</summary>
        public static void Tap(float x, float y) => tap = new Vector2(x, y);

        /// <summary>The two objects meet: the contact message goes to both, as in the physics step.</summary>
        public static void Touch(GameObject a, GameObject b) =>
            Contact(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());

        public static void Frame()
        {
            frameCount++;
            gameTime += Time.deltaTime;
            if (pendingLevel != null) Load();
            for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0;)
                foreach (MonoBehaviour b in fresh)
                {
                    // No enabled flag is checked here or in SendAll, unlike Unity, which gives a
                    // disabled behaviour neither Start nor Update.
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.timeScale > 0f)
            {
                // Runs once per frame, stepped by Time.deltaTime; Unity runs FixedUpdate and
                // physics on a fixed timestep, zero or more times a frame.
                SendAll("FixedUpdate");
                PhysicsStep();
            }
            SendAll("Update");
            StepRoutines();
            drawn.Clear();
            // Runs once per frame; Unity calls OnGUI once per GUI event, several times a frame.
            SendAll("OnGUI");
            down.Clear();
            up.Clear();
            tap = null;
            FlushDestroyed();
        }

        static void Load()
        {
            string wanted = pendingLevel;
            pendingLevel = null;
            if (!scenes.TryGetValue(wanted, out var scene))
            {
                Debug.Log("Level '" + wanted + "' couldn't be loaded");
                return;
            }
            // Old objects are dropped without OnDisable or OnDestroy, which Unity sends when it
            // unloads a scene.
            foreach (GameObject go in objects) go.inScene = false;
            objects.Clear();
            routines.Clear();
            overlaps.Clear();
            destroyQueue.Clear();
            loadedLevel = scene.name;
            scene.build();
        }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.inScene && b.gameObject.activeInHierarchy)
                    Send(b, message);
        }

        /// <summary>Calls the message method by name, private or public; an exception is logged, as in the engine.</summary>
        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        static void SendTo(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        static void Contact(Collider2D a, Collider2D b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                SendTo(a.gameObject, "OnTriggerEnter2D", b);
                SendTo(b.gameObject, "OnTriggerEnter2D", a);
            }
            else
            {
                SendTo(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.transform));
                SendTo(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.transform));
            }
        }

        /// <summary>v += F/m·dt, v ×= 1/(1 + drag·dt), position += v·dt; then boxes that begin to overlap meet.</summary>
        static void PhysicsStep()
        {
            float dt = Time.deltaTime;
            var active = objects.Where(o => o.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in active.SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                // There is no gravity or collision response, unlike Unity's 2D physics: only force
                // and drag move a body.
                body.velocity = (body.velocity + body.force * (dt / body.mass)) * (1f / (1f + body.drag * dt));
                body.force = Vector2.zero;
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
            }
            var boxes = active.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            // Only box pairs are tested and only entering is reported, with no Stay or Exit
            // messages and no Rigidbody2D required; Unity covers every 2D collider shape, needs a
            // body on one side and also sends Stay and Exit messages.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!a.gameObject.inScene || !b.gameObject.inScene) continue;
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    bool touching = Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2f
                        && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2f;
                    if (!touching) overlaps.Remove((a, b));
                    else if (overlaps.Add((a, b))) Contact(a, b);
                }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
        }

        /// <summary>Runs the routine to its next yield; false when it has ended.</summary>
        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
            routine.frame = frameCount;
            // Any yield other than WaitForSeconds resumes on the next frame; Unity would wait for
            // a WWW to finish or a nested coroutine to end.
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? gameTime + wait.seconds : 0f;
            return true;
        }

        static void StepRoutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                // Only leaving the scene ends a routine; Unity also stops coroutines when their
                // GameObject is deactivated.
                if (!routine.owner.gameObject.inScene) routines.Remove(routine);
                else if (routine.frame < frameCount && gameTime >= routine.resumeAt && !Advance(routine))
                    routines.Remove(routine);
            }
        }

        static void FlushDestroyed()
        {
            foreach (Object obj in destroyQueue.ToList())
            {
                if (obj is GameObject go)
                {
                    go.transform.parent?.children.Remove(go.transform);
                    foreach (GameObject part in Tree(go).ToList())
                    {
                        part.inScene = false;
                        objects.Remove(part);
                    }
                }
                else if (obj is Component component)
                    component.gameObject.components.Remove(component);
            }
            destroyQueue.Clear();
        }

        internal static void Draw(string kind, Rect rect, string text) => drawn.Add((kind, rect, text));

        /// <summary>Copies the whole object tree; references into the copied tree point to the copies.</summary>
        internal static GameObject CloneTree(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            List<GameObject> sources = Tree(original).ToList();
            foreach (GameObject source in sources)
            {
                GameObject copy = new GameObject(source);
                map[source] = copy;
                foreach (Component component in source.components) map[component] = component.ShallowCopy();
            }
            foreach (GameObject source in sources)
            {
                GameObject copy = (GameObject)map[source];
                copy.components = source.components.Select(c => (Component)map[c]).ToList();
                copy.SetTransform((Transform)map[source.transform]);
                foreach (Component component in copy.components) Remap(component, map);
            }
            GameObject root = (GameObject)map[original];
            root.transform.parent = null;
            root.name += "(Clone)";
            foreach (GameObject source in sources) Register((GameObject)map[source]);
            foreach (GameObject source in sources)
                foreach (MonoBehaviour b in ((GameObject)map[source]).components.OfType<MonoBehaviour>())
                {
                    b.started = false;
                    // Only Awake is sent; Unity also sends OnEnable to the active behaviours of a
                    // new instance.
                    if (b.gameObject.activeInHierarchy) Send(b, "Awake");
                }
            return root;
        }

        static void Remap(object target, Dictionary<Object, Object> map)
        {
            for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(target);
                    if (value is Object obj && map.TryGetValue(obj, out Object copy))
                        field.SetValue(target, copy);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType()))
                    {
                        Array fresh = (Array)array.Clone();
                        for (int i = 0; i < fresh.Length; i++)
                            if (fresh.GetValue(i) is Object item && map.TryGetValue(item, out Object itemCopy))
                                fresh.SetValue(itemCopy, i);
                        field.SetValue(target, fresh);
                    }
                    else if (value is List<Transform> list)
                        field.SetValue(target, list.Select(t => (Transform)map[t]).ToList());
                }
        }
    }
}
