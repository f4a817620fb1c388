// Stand-in for the engine's player loop and for the host that runs it: the scene, the scripts'
// lifecycle, invokes, coroutines, destroys, Instantiate's copy, the 2D physics step and the
// player's input as the host hands it in. Static, as the engine is: Reset starts a new scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time that one frame of the player loop advances.</summary>
        public const float FrameTime = 0.02f;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static List<(BoxCollider2D, BoxCollider2D)> contacts = new List<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every line printed since the last Reset: logs, sounds, addresses opened.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static int Errors { get; private set; }
        public static bool QuitRequested { get; private set; }
        public static int FrameCount { get; private set; }

        #region The scene

        /// <summary>A game object kept out of the scene, as a prefab asset is: none of its scripts runs.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
            go.isSceneRoot = true;
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
            go.isSceneRoot = false;
        }

        /// <summary>Every object in the scene, each root's hierarchy in order.</summary>
        public static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(Hierarchy);

        static IEnumerable<GameObject> Hierarchy(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Hierarchy(child.gameObject)));

        /// <summary>
        /// Brings each script of the object (and of its children) in step with whether it is live:
        /// Awake the first time its object is active in the scene, then OnEnable or OnDisable.
        /// </summary>
        internal static void Refresh(GameObject go, bool withChildren = true)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (script.destroyed) continue;
                if (go.activeInHierarchy && !script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
                bool on = go.activeInHierarchy && script.enabled && script.awoken;
                if (on == script.live) continue;
                script.live = on;
                if (on)
                {
                    live.Add(script);
                    if (!script.started) pendingStart.Add(script);
                    Call(script, "OnEnable");
                }
                else
                {
                    live.Remove(script);
                    if (!go.activeInHierarchy) StopCoroutines(c => c.owner == script);
                    Call(script, "OnDisable");
                }
            }
            if (withChildren)
                foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        #endregion

        #region Messages

        /// <summary>
        /// Calls the target's method of that name, private ones too, with the argument where the
        /// method takes one. An exception is printed as an error and the caller goes on.
        /// </summary>
        internal static bool Call(object target, string name, object argument = null)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                object[] args = null;
                if (parameters.Length == 1)
                {
                    Type type = parameters[0].ParameterType;
                    args = new[] { argument != null && type.IsPrimitive ? Convert.ChangeType(argument, type) : argument };
                }
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, target.GetType().Name + "." + name);
            }
            catch (Exception e)
            {
                Report(e, target.GetType().Name + "." + name);
            }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void Report(Exception e, string where) => Debug.LogError("Exception in " + where + ": " + e);

        internal static void Print(string line)
        {
            Console.WriteLine(line);
            Lines.Add(line);
        }

        internal static void CountError() => Errors++;

        #endregion

        #region Invokes, coroutines and destroys

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == owner && i.method == method);

        /// <summary>Runs the coroutine to its next yield and schedules where it resumes.</summary>
        internal static void Step(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e, coroutine.owner.GetType().Name + " coroutine");
                more = false;
            }
            coroutines.Remove(coroutine);
            if (!more || coroutine.stopped || coroutine.owner.IsDestroyed) return;
            // Only WaitForSeconds delays a coroutine in this stub. Any other yielded value resumes
            // it on the next frame, including a nested coroutine, an IEnumerator or
            // WaitForEndOfFrame. Unity, by contrast, waits for a nested coroutine to finish and
            // resumes WaitForEndOfFrame late in the same frame.
            float wait = coroutine.routine.Current is WaitForSeconds w ? w.seconds : 0f;
            coroutine.resumeAt = Time.time + wait;
            coroutine.resumeFrame = FrameCount + 1;
            coroutines.Add(coroutine);
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.Where(c => match(c))) c.stopped = true;
            coroutines.RemoveAll(match);
        }

        internal static void ScheduleDestroy(Object obj, float delay) => destroys.Add((obj, Time.time + delay));

        static void DestroyNow(Object obj)
        {
            if (obj.IsDestroyed) return;
            if (obj is GameObject go)
            {
                go.dying = true;
                Refresh(go);
                foreach (GameObject part in Hierarchy(go).ToList())
                {
                    foreach (MonoBehaviour script in part.components.OfType<MonoBehaviour>().Where(s => s.awoken).ToList()) Call(script, "OnDestroy");
                    part.destroyed = true;
                    foreach (Component c in part.components) c.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else RemoveRoot(go);
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour script && script.live)
                {
                    script.live = false;
                    live.Remove(script);
                    Call(script, "OnDisable");
                }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            else obj.destroyed = true;
            invokes.RemoveAll(i => i.owner.IsDestroyed);
            StopCoroutines(c => c.owner.IsDestroyed);
            pendingStart.RemoveAll(s => s.IsDestroyed);
        }

        #endregion

        #region Instantiate

        /// <summary>
        /// A deep copy of the object's hierarchy with its components. Every field of a copied
        /// component that pointed inside the hierarchy (list elements and event calls too) points
        /// at the copy. The copy stands at the root of the scene.
        /// </summary>
        internal static Object Copy(Object original, Vector3? position)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyHierarchy(source, null, map);
            copy.name = source.name + "(Clone)";
            // This remaps every reference field, private and non-serialized ones included, whereas
            // Unity's Instantiate carries over only serialized fields.
            foreach (Component component in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList())
                for (Type t = component.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!field.FieldType.IsValueType && field.FieldType != typeof(string))
                            field.SetValue(component, Remap(field.GetValue(component), map));
            if (position.HasValue) copy.transform.localPosition = position.Value;
            AddRoot(copy);
            Refresh(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, false) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Component component in source.components.Skip(1).Where(c => !c.destroyed))
            {
                Component clone = (Component)component.ShallowCopy();
                if (clone is MonoBehaviour script) script.awoken = script.started = script.live = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children) CopyHierarchy(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static object Remap(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out object copy) ? copy : obj;
                case UnityEvent unityEvent:
                    return unityEvent.Copy(v => Remap(v, map));
                case Array array:
                    Array arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(Remap(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) listCopy.Add(Remap(item, map));
                    return listCopy;
                default:
                    return value;
            }
        }

        #endregion

        #region The player loop

        /// <summary>
        /// One frame: pending Starts, the 2D physics step, Update, due invokes and coroutines, then
        /// the frame's destroys.
        /// </summary>
        public static void Step()
        {
            FrameCount++;
            Time.deltaTime = FrameTime;
            Time.time = FrameCount * FrameTime;
            Input.BeginFrame();
            foreach (MonoBehaviour script in pendingStart.ToList())
            {
                if (!script.live || script.started) continue;
                pendingStart.Remove(script);
                script.started = true;
                Call(script, "Start");
            }
            PhysicsStep();
            foreach (MonoBehaviour script in live.ToList())
                if (script.live && script.started) Call(script, "Update");
            foreach (Invocation invocation in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
            {
                if (!invokes.Contains(invocation)) continue;
                if (invocation.repeat < 0f) invokes.Remove(invocation);
                else invocation.at += Math.Max(invocation.repeat, FrameTime);
                Call(invocation.owner, invocation.method);
            }
            foreach (Coroutine coroutine in coroutines.Where(c => c.resumeFrame <= FrameCount && c.resumeAt <= Time.time).ToList())
                if (!coroutine.stopped && coroutines.Contains(coroutine)) Step(coroutine);
            foreach ((Object obj, float at) in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove((obj, at));
                DestroyNow(obj);
            }
        }

        /// <summary>Destroys the whole scene and starts again at time 0, with the saved preferences re-read.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Enumerable.Reverse(roots.ToList())) DestroyNow(go);
            live.Clear();
            pendingStart.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
            Lines.Clear();
            Errors = 0;
            QuitRequested = false;
            FrameCount = 0;
            Time.time = 0f;
            Input.Clear();
            PlayerPrefs.Load();
        }

        internal static void Quit() => QuitRequested = true;

        #endregion

        #region 2D physics

        /// <summary>
        /// Every pair of live, enabled box colliders whose world boxes overlap: enter on the first
        /// frame, stay on later ones, exit the frame they part or one of them is gone.
        /// </summary>
        static void PhysicsStep()
        {
            // Any two overlapping enabled box colliders exchange collision messages here. Unity
            // sends these only when a Rigidbody2D takes part and neither collider is a trigger,
            // and it handles other collider shapes too.
            List<BoxCollider2D> colliders = SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
            List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)>();
            List<Vector2> points = new List<Vector2>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j], out Vector2 point))
                    {
                        touching.Add((colliders[i], colliders[j]));
                        points.Add(point);
                    }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts.Where(pair => !touching.Contains(pair)).ToList())
            {
                // The exit message here carries one contact at the origin, while Unity's exit
                // collision reports no contact points.
                Vector2 centre = Vector2.zero;
                Send(a, b, "OnCollisionExit2D", centre);
                Send(b, a, "OnCollisionExit2D", centre);
            }
            for (int i = 0; i < touching.Count; i++)
            {
                (BoxCollider2D a, BoxCollider2D b) = touching[i];
                string message = contacts.Contains(touching[i]) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                Send(a, b, message, points[i]);
                Send(b, a, message, points[i]);
            }
            contacts = touching;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b, out Vector2 point)
        {
            a.WorldBox(out Vector2 minA, out Vector2 maxA);
            b.WorldBox(out Vector2 minB, out Vector2 maxB);
            Vector2 min = new Vector2(Math.Max(minA.x, minB.x), Math.Max(minA.y, minB.y));
            Vector2 max = new Vector2(Math.Min(maxA.x, maxB.x), Math.Min(maxA.y, maxB.y));
            point = new Vector2((min.x + max.x) / 2f, (min.y + max.y) / 2f);
            return min.x < max.x && min.y < max.y;
        }

        static void Send(BoxCollider2D self, BoxCollider2D other, string message, Vector2 point)
        {
            if (self.IsDestroyed) return;
            Collision2D collision = new Collision2D
            {
                gameObject = other.gameObject,
                contacts = new[] { new ContactPoint2D { point = point } }
            };
            foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(script, message, collision);
        }

        #endregion

        #region The player's input

        /// <summary>A click: reaches the object's Button only while the object is live and the Button enabled.</summary>
        public static bool Click(GameObject go)
        {
            Button button = go == null ? null : go.GetComponent<Button>();
            // This stub checks only the Button's enabled flag and whether the object is live. In
            // Unity a click also needs the Button to be interactable and a raycast that reaches
            // it, with nothing in front of it.
            if (button == null || !go.activeInHierarchy || !button.enabled) return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>A drag begins on the object with the pointer at that place.</summary>
        public static bool BeginDrag(GameObject go, Vector3 pointer) =>
            SendDrag<IBeginDragHandler>(go, pointer, (h, e) => h.OnBeginDrag(e));

        /// <summary>The pointer of a drag moves to that place.</summary>
        public static bool Drag(GameObject go, Vector3 pointer) => SendDrag<IDragHandler>(go, pointer, (h, e) => h.OnDrag(e));

        public static bool EndDrag(GameObject go, Vector3 pointer) => SendDrag<IEndDragHandler>(go, pointer, (h, e) => h.OnEndDrag(e));

        static bool SendDrag<T>(GameObject go, Vector3 pointer, Action<T, PointerEventData> send)
        {
            Input.mousePosition = pointer;
            // Only handlers on the object itself receive the drag here. Unity's event system would
            // search up through the parents for the first object that handles the event.
            List<MonoBehaviour> handlers = go.components.OfType<MonoBehaviour>().Where(s => s is T && s.live).ToList();
            foreach (MonoBehaviour handler in handlers)
            {
                try
                {
                    // Nothing sets the pointer position in the event data here, so handlers can
                    // only learn where the pointer is from Input.mousePosition, which was set just
                    // above. Unity fills the event data's position itself.
                    send((T)(object)handler, new PointerEventData());
                }
                catch (Exception e)
                {
                    Report(e, handler.GetType().Name + " drag");
                }
            }
            return handlers.Count > 0;
        }

        /// <summary>A key press: Input.GetKeyDown sees it on the next frame only.</summary>
        public static void PressKey(KeyCode key) => Input.Press(key);

        #endregion
    }
}
