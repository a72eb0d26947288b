// Stand-in for the Unity player loop. It is not Unity: it runs frames for the host (the example
// and the tests) through Engine.Tick, and sends the messages Unity sends (Awake, OnEnable, Start,
// Update, OnDisable, OnDestroy), found by name whatever their access, as Unity does. It also runs
// Invoke, coroutines, deferred Destroy and Instantiate. Physics is not simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public float WaitUntil;
            public int ResumeFrame;
        }

        private class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Rate;
        }

        private static readonly List<GameObject> _roots = new List<GameObject>();
        private static List<Routine> _routines = new List<Routine>();
        private static List<Invocation> _invokes = new List<Invocation>();
        private static readonly List<KeyValuePair<Object, float>> _toDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        private static bool _loading;
        private static int _frame;

        /// <summary>Host call: forgets the whole scene and starts time and the saved prefs anew.</summary>
        public static void Reset(string prefsPath)
        {
            foreach (GameObject go in AllObjects())
            {
                go._destroyed = true;
                go._components.ForEach(c => c._destroyed = true);
            }
            _roots.Clear();
            _routines.Clear();
            _invokes.Clear();
            _toDestroy.Clear();
            DG.Tweening.DOTween.KillAll();
            Advertisements.Advertisement.Reset();
            Time.Reset();
            PlayerPrefs.Open(prefsPath);
        }

        /// <summary>Host call: objects made between BeginScene and EndScene wake up together, as
        /// a loaded scene does, once every reference in it is set.</summary>
        public static void BeginScene()
        {
            _loading = true;
        }

        public static void EndScene()
        {
            _loading = false;
            foreach (GameObject root in _roots.ToArray())
            {
                RefreshActivation(root);
            }
        }

        /// <summary>Host call: runs one frame of the given length.</summary>
        public static void Tick(float seconds)
        {
            _frame++;
            Time.Advance(seconds);
            List<Component> live = LiveBehaviours();
            foreach (Component c in live)
            {
                if (!c._started && c._enabledState)
                {
                    c._started = true;
                    Send(c, "Start");
                }
            }
            foreach (Component c in live)
            {
                if (c._started && c._enabledState && !c._destroyed)
                {
                    Send(c, "Update");
                }
            }
            // Only Start and Update are sent each frame; LateUpdate and FixedUpdate, which Unity
            // also sends, are never called in this stub.
            RunInvokes();
            RunRoutines();
            DG.Tweening.DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
            Advertisements.Advertisement.Update(Time.unscaledDeltaTime);
            RunDestroys();
        }

        /// <summary>Host call: runs frames of 1/60 s until the given game time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames; i++)
            {
                Tick(1f / 60f);
            }
        }

        public static IEnumerable<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in _roots)
            {
                AddTree(root.transform, all);
            }
            return all;
        }

        private static void AddTree(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform child in t._children)
            {
                AddTree(child, all);
            }
        }

        public static IList<GameObject> Roots
        {
            get { return _roots.AsReadOnly(); }
        }

        internal static void AddRoot(GameObject go)
        {
            _roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            _roots.Remove(go);
        }

        internal static void Reparent(Transform t, Transform p)
        {
            if (t._parent != null)
            {
                t._parent._children.Remove(t);
            }
            else
            {
                _roots.Remove(t.gameObject);
            }
            t._parent = p;
            if (p != null)
            {
                p._children.Add(t);
            }
            else
            {
                _roots.Add(t.gameObject);
            }
            RefreshActivation(t.gameObject);
        }

        private static List<Component> LiveBehaviours()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in AllObjects())
            {
                foreach (Component c in go._components)
                {
                    if (c is MonoBehaviour && c._enabledState)
                    {
                        live.Add(c);
                    }
                }
            }
            return live;
        }

        internal static void ComponentAdded(Component c)
        {
            if (!_loading && c.gameObject.activeInHierarchy)
            {
                Refresh(c);
            }
        }

        // Sends Awake, OnEnable and OnDisable to the components under go whose state no longer
        // matches the hierarchy, parents before children.
        internal static void RefreshActivation(GameObject go)
        {
            if (_loading || go._destroyed)
            {
                return;
            }
            foreach (Component c in go._components.ToArray())
            {
                Refresh(c);
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                RefreshActivation(child.gameObject);
            }
        }

        private static void Refresh(Component c)
        {
            if (c._destroyed || c is Transform)
            {
                return;
            }
            if (!c._awoken && c.gameObject.activeInHierarchy)
            {
                c._awoken = true;
                Send(c, "Awake");
            }
            bool shouldBeEnabled = c.gameObject.activeInHierarchy && !c._destroyed && (!(c is Behaviour b) || b.enabled);
            if (shouldBeEnabled && !c._enabledState)
            {
                c._enabledState = true;
                Send(c, "OnEnable");
            }
            else if (!shouldBeEnabled && c._enabledState)
            {
                c._enabledState = false;
                Send(c, "OnDisable");
                if (!c.gameObject.activeInHierarchy)
                {
                    _routines.RemoveAll(r => r.Owner == c);
                }
            }
        }

        /// <summary>Calls a message such as "Update" by name, whatever its access, on the most
        /// derived class that declares it. Like Unity, an exception is logged and play goes on.
        /// The host sends the trigger messages with it, as the physics engine would.</summary>
        public static void Send(Component c, string message, params object[] args)
        {
            MethodInfo method = FindMethod(c.GetType(), message, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                // Whatever the method returns is dropped, so a Start declared as IEnumerator only
                // creates its enumerator and never runs its body, whereas Unity runs such a Start
                // as a coroutine.
                method.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            if (_messages.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            _messages[key] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { Owner = owner, Body = body };
            if (Step(r))
            {
                _routines.Add(r);
            }
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            _routines.RemoveAll(r => r.Owner == owner);
        }

        // Runs the routine up to its next yield; false once it has ended.
        private static bool Step(Routine r)
        {
            if (!r.Body.MoveNext())
            {
                return false;
            }
            // Only WaitForSeconds is understood: any other yielded value, such as a nested
            // IEnumerator, a Coroutine or WaitForEndOfFrame, resumes on the next frame, whereas
            // Unity waits for a nested routine to finish or for the end of the frame.
            WaitForSeconds wait = r.Body.Current as WaitForSeconds;
            r.WaitUntil = wait != null ? Time.time + wait.Seconds : 0f;
            r.ResumeFrame = _frame + 1;
            return true;
        }

        private static void RunRoutines()
        {
            foreach (Routine r in _routines.ToArray())
            {
                if (r.Owner._destroyed)
                {
                    _routines.Remove(r);
                }
                else if (_routines.Contains(r) && _frame >= r.ResumeFrame && Time.time >= r.WaitUntil && !Step(r))
                {
                    _routines.Remove(r);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            _invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + time, Rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            _invokes.RemoveAll(i => i.Owner == owner);
        }

        private static void RunInvokes()
        {
            foreach (Invocation inv in _invokes.ToArray())
            {
                if (inv.Owner._destroyed)
                {
                    _invokes.Remove(inv);
                    continue;
                }
                if (!_invokes.Contains(inv) || Time.time < inv.Due)
                {
                    continue;
                }
                if (inv.Rate > 0f)
                {
                    inv.Due += inv.Rate;
                }
                else
                {
                    _invokes.Remove(inv);
                }
                Send(inv.Owner, inv.Method);
            }
        }

        // A negative delay destroys at the end of this frame; otherwise after that much game time.
        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null))
            {
                _toDestroy.Add(new KeyValuePair<Object, float>(obj, t < 0f ? float.MinValue : Time.time + t));
            }
        }

        private static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> pending in _toDestroy.ToArray())
            {
                if (pending.Value <= Time.time)
                {
                    _toDestroy.Remove(pending);
                    DestroyNow(pending.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj._destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                GameObject parent = go.transform._parent != null ? go.transform._parent.gameObject : null;
                go._activeSelf = false;
                RefreshActivation(go);
                DestroyTree(go);
                if (parent != null)
                {
                    parent.transform._children.Remove(go.transform);
                }
                else
                {
                    _roots.Remove(go);
                }
            }
            else if (obj is Component c)
            {
                // A Transform also passes through here and is removed from its object's
                // components, unlike Unity, which refuses to destroy a Transform and logs an
                // error.
                if (c._enabledState)
                {
                    c._enabledState = false;
                    Send(c, "OnDisable");
                }
                c._destroyed = true;
                if (c._awoken)
                {
                    Send(c, "OnDestroy");
                }
                c.gameObject._components.Remove(c);
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform._children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component c in go._components)
            {
                if (c._awoken)
                {
                    Send(c, "OnDestroy");
                }
                c._destroyed = true;
            }
            go._destroyed = true;
        }

        // Clones the object with its children and components, copying what Unity serializes and
        // pointing references inside the copy at the copied objects.
        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = _loading;
            _loading = true;
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            _loading = wasLoading;
            RefreshActivation(copy);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy._activeSelf = source._activeSelf;
            copy.layer = source.layer;
            map[source] = copy;
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            // Only the local position, rotation and scale and the RectTransform's sizeDelta carry
            // over, while Unity's copy also keeps the anchors, pivot and other RectTransform
            // settings.
            if (from is RectTransform rect)
            {
                ((RectTransform)to).sizeDelta = rect.sizeDelta;
            }
            map[from] = to;
            foreach (Component c in source._components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.AddComponent(c.GetType());
                }
            }
            foreach (Transform child in from._children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                _roots.Remove(childCopy);
                childCopy.transform._parent = to;
                to._children.Add(childCopy.transform);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb)
            {
                ((Behaviour)to).enabled = fb.enabled;
            }
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Readonly fields are copied as well, since reflection can set them, unlike
                    // Unity, which serializes no readonly field and leaves it as the constructor
                    // made it.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || !(engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                    {
                        continue;
                    }
                    object value;
                    if (TryCopyValue(f.GetValue(from), map, out value))
                    {
                        f.SetValue(to, value);
                    }
                }
            }
        }

        // Unity copies values, Unity objects (remapped), arrays and lists of them and
        // [Serializable] classes; anything else (delegates, dictionaries, events) starts afresh.
        private static bool TryCopyValue(object value, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return true;
            }
            if (value is Object obj)
            {
                copy = map.TryGetValue(obj, out Object mapped) ? mapped : obj;
                return true;
            }
            if (value is Array array)
            {
                Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    if (TryCopyValue(array.GetValue(i), map, out object item))
                    {
                        newArray.SetValue(item, i);
                    }
                }
                copy = newArray;
                return true;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList newList = (IList)Activator.CreateInstance(type);
                foreach (object element in (IList)value)
                {
                    TryCopyValue(element, map, out object item);
                    newList.Add(item);
                }
                copy = newList;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate))
            {
                copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return true;
            }
            return false;
        }
    }
}
