// Stand-in for the Unity engine's player loop (engine not available outside Unity): scene objects, lifecycle messages,
// coroutines, Invoke, destruction at frame end and scene loads, in Unity's documented order. No rendering or sound; the
// physics is the plain Rigidbody's step (see Rigidbody).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        private static readonly List<(Object target, float time)> destroyQueue = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        private static List<Component> deferred;
        private static string pendingScene;
        private static float fixedTimeAccumulator;

        internal static bool BuildingAsset;

        private sealed class InvokeCall
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        internal static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (GameObject descendant in Hierarchy(child.gameObject))
                {
                    yield return descendant;
                }
            }
        }

        internal static List<GameObject> AllSceneObjects() => roots.ToList().SelectMany(Hierarchy).ToList();

        private static List<Component> AllComponents() => AllSceneObjects().SelectMany(go => go.components.ToList()).ToList();

        internal static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                GameObject root = roots.FirstOrDefault(r => r.name == parts[0] && r.activeInHierarchy);
                Transform found = root?.transform.Find(parts[1]);
                return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
            }
            return AllSceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        internal static IEnumerable<Object> FindObjects(Type type)
            => AllSceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));

        // Component creation and the lifecycle messages

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && required != type && !required.IsAbstract && go.GetComponent(required) == null)
                    {
                        AddComponent(go, required);
                    }
                }
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = go;
            go.components.Add(component);
            SerializedState.ApplyDefaults(component);
            if (deferred != null)
            {
                deferred.Add(component);
            }
            else if (!go.isAsset)
            {
                Awaken(component);
            }
            return component;
        }

        private static void Awaken(Component component)
        {
            if (component.destroyed || !component.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!component.awoken)
            {
                component.awoken = true;
                CallMessage(component, "Awake", null);
            }
            if (component is Behaviour behaviour && behaviour.enabled && !behaviour.onEnableCalled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.onEnableCalled = true;
                CallMessage(behaviour, "OnEnable", null);
            }
        }

        private static void Disable(Component component)
        {
            if (component.onEnableCalled)
            {
                component.onEnableCalled = false;
                CallMessage(component, "OnDisable", null);
            }
        }

        internal static void OnActiveChanged(GameObject go, bool wasActive)
        {
            bool nowActive = go.activeInHierarchy;
            if (wasActive == nowActive || go.isAsset || deferred != null)
            {
                return;
            }
            foreach (GameObject node in Hierarchy(go).ToList())
            {
                foreach (Component component in node.components.ToList())
                {
                    if (nowActive)
                    {
                        Awaken(component);
                    }
                    else
                    {
                        Disable(component);
                        StopCoroutines(component as MonoBehaviour, c => true);
                    }
                }
            }
        }

        internal static void OnEnabledChanged(Behaviour behaviour)
        {
            if (behaviour.gameObject == null || behaviour.gameObject.isAsset || deferred != null)
            {
                return;
            }
            if (behaviour.enabled)
            {
                Awaken(behaviour);
            }
            else
            {
                Disable(behaviour);
            }
        }

        /// Runs <paramref name="build"/> as a scene or prefab load: Awake and OnEnable wait until every object it creates
        /// is in place, and serialized references it leaves unset get placeholders.
        internal static void Load(Action build, bool placeholders = true)
        {
            List<Component> outer = deferred;
            List<Component> created = deferred = new List<Component>();
            try
            {
                build();
                foreach (Component component in placeholders ? created.ToList() : new List<Component>())
                {
                    SerializedState.FillPlaceholders(component);
                }
            }
            finally
            {
                deferred = outer;
            }
            if (outer != null)
            {
                outer.AddRange(created);
                return;
            }
            foreach (Component component in created)
            {
                if (!component.gameObject.isAsset)
                {
                    Awaken(component);
                }
            }
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo method = null;
            for (Type t = type; t != null && method == null; t = t.BaseType)
            {
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    .OrderBy(m => m.GetParameters().Length)
                    .FirstOrDefault();
            }
            messageCache[(type, name)] = method;
            return method;
        }

        internal static object CallMessage(object target, string name, object value)
        {
            MethodInfo method = FindMessage(target.GetType(), name);
            if (method == null)
            {
                return null;
            }
            return Call(target, method, value);
        }

        private static object Call(object target, MethodInfo method, object value)
        {
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static bool SendMessageTo(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = FindMessage(behaviour.GetType(), name);
                if (method != null && !behaviour.destroyed)
                {
                    received = true;
                    Call(behaviour, method, value);
                }
            }
            return received;
        }

        // Coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
            coroutine.Stack.Push(routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            if (ReferenceEquals(owner, null))
            {
                return;
            }
            foreach (Coroutine coroutine in coroutines.Where(c => ReferenceEquals(c.Owner, owner) && match(c)).ToList())
            {
                Finish(coroutine);
            }
        }

        private static void Finish(Coroutine coroutine)
        {
            coroutine.Done = true;
            coroutines.Remove(coroutine);
        }

        private static void Step(Coroutine coroutine)
        {
            while (!coroutine.Done)
            {
                IEnumerator top = coroutine.Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(coroutine);
                    return;
                }
                if (!moved)
                {
                    coroutine.Stack.Pop();
                    if (coroutine.Stack.Count == 0)
                    {
                        Finish(coroutine);
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is Coroutine))
                {
                    coroutine.Stack.Push(nested);
                    continue;
                }
                coroutine.Waiting = current;
                coroutine.WaitFrame = Time.frameCount;
                coroutine.ResumeTime = current is WaitForSeconds wait ? Time.time + wait.Seconds : 0f;
                return;
            }
        }

        private static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.Done && ready(coroutine))
                {
                    Step(coroutine);
                }
            }
        }

        private static bool ReadyAfterUpdate(Coroutine c)
        {
            if (c.WaitFrame >= Time.frameCount)
            {
                return false;
            }
            switch (c.Waiting)
            {
                case WaitForEndOfFrame _:
                case WaitForFixedUpdate _:
                    return false;
                case WaitForSeconds _:
                    return Time.time >= c.ResumeTime;
                case Coroutine other:
                    return other.Done;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return true;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
            => invokes.Add(new InvokeCall { Owner = owner, Method = method, Time = Time.time + time });

        internal static void CancelInvoke(MonoBehaviour owner, string method)
            => invokes.RemoveAll(i => ReferenceEquals(i.Owner, owner) && (method == null || i.Method == method));

        private static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToList())
            {
                if (call.Owner.destroyed)
                {
                    invokes.Remove(call);
                    continue;
                }
                if (Time.time < call.Time || !invokes.Contains(call))
                {
                    continue;
                }
                invokes.Remove(call);
                // A method name that matches nothing is skipped silently here, whereas Unity logs
                // an error that the method couldn't be called.
                CallMessage(call.Owner, call.Method, null);
            }
        }

        // Destruction

        internal static void ScheduleDestroy(Object target, float delay) => destroyQueue.Add((target, Time.time + delay));

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            switch (target)
            {
                case GameObject go:
                    foreach (Transform child in go.transform.children.ToList())
                    {
                        DestroyNow(child.gameObject);
                    }
                    foreach (Component component in go.components.ToList())
                    {
                        DestroyComponent(component);
                    }
                    go.destroyed = true;
                    if (go.transform.parent != null)
                    {
                        go.transform.parent.children.Remove(go.transform);
                    }
                    roots.Remove(go);
                    break;
                case Transform transform:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component component:
                    DestroyComponent(component);
                    component.gameObject.components.Remove(component);
                    break;
                default:
                    CallMessage(target, "OnDestroy", null);
                    target.destroyed = true;
                    break;
            }
        }

        private static void DestroyComponent(Component component)
        {
            Disable(component);
            if (component.awoken)
            {
                CallMessage(component, "OnDestroy", null);
            }
            component.destroyed = true;
            if (component is MonoBehaviour behaviour)
            {
                StopCoroutines(behaviour, c => true);
                CancelInvoke(behaviour, null);
            }
        }

        private static void RunDestroyQueue()
        {
            foreach ((Object target, float time) entry in destroyQueue.ToList())
            {
                if (entry.time <= Time.time)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.target);
                }
            }
        }

        // Instantiate

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                if (original is ScriptableObject so)
                {
                    return ScriptableObject.Create(so.GetType(), JsonUtility.ToJson(so));
                }
                // Unity can also clone assets such as materials and meshes, but here anything
                // other than a GameObject, Component or ScriptableObject throws.
                throw new ArgumentException("Instantiate of " + original.GetType().Name + " is not supported.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Load(() =>
            {
                copy = CloneHierarchy(source, map);
                copy.name = source.name + "(Clone)";
                if (parent != null)
                {
                    copy.transform.SetParent(parent, worldSpace);
                }
                foreach (KeyValuePair<Object, Object> pair in map.ToList())
                {
                    if (pair.Key is Component from && !(from is Transform))
                    {
                        SerializedState.Copy(from, (Component)pair.Value, map);
                    }
                }
            }, false);
            return original is GameObject ? copy : map[original];
        }

        private static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.activeSelfValue = source.activeSelfValue;
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component created = (Component)Activator.CreateInstance(component.GetType(), true);
                created.gameObject = copy;
                copy.components.Add(created);
                if (component is Behaviour behaviour)
                {
                    ((Behaviour)created).SetEnabledSilently(behaviour.enabled);
                }
                deferred.Add(created);
                map[component] = created;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneHierarchy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // Scenes and frames

        internal static string ActiveScene { get; private set; } = "";

        internal static void RequestSceneLoad(string scene) => pendingScene = scene;

        internal static void LoadSceneNow(string scene)
        {
            pendingScene = null;
            if (!EngineHost.Scenes.TryGetValue(scene, out Action build))
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject root in roots.Where(r => !r.keptAcrossLoads).ToList())
            {
                DestroyNow(root);
            }
            ActiveScene = scene;
            Load(build);
        }

        internal static void RunFrame()
        {
            if (pendingScene != null)
            {
                LoadSceneNow(pendingScene);
            }
            Time.Advance();
            Input.NextFrame();
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                if (CallMessage(behaviour, "Start", null) is IEnumerator routine)
                {
                    StartCoroutine(behaviour, routine, null);
                }
            }
            fixedTimeAccumulator += Time.deltaTime;
            // Fixed steps have no cap here, so a long frame runs every step it owes, whereas Unity
            // limits the catch-up through Time.maximumDeltaTime.
            while (fixedTimeAccumulator >= Time.fixedDeltaTime)
            {
                fixedTimeAccumulator -= Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Rigidbody.Simulate(Time.fixedDeltaTime);
                ResumeCoroutines(c => c.Waiting is WaitForFixedUpdate);
            }
            Broadcast("Update");
            RunInvokes();
            ResumeCoroutines(ReadyAfterUpdate);
            Broadcast("LateUpdate");
            ResumeCoroutines(c => c.Waiting is WaitForEndOfFrame);
            // Destruction comes after the end-of-frame coroutines here. In Unity, objects are
            // destroyed before rendering, so WaitForEndOfFrame already finds them gone.
            RunDestroyQueue();
        }

        private static IEnumerable<MonoBehaviour> LiveBehaviours()
            => AllComponents().OfType<MonoBehaviour>().Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => b.started))
            {
                if (!behaviour.destroyed && behaviour.isActiveAndEnabled)
                {
                    CallMessage(behaviour, message, null);
                }
            }
        }

        internal static void SendToAll(string message, object value)
        {
            foreach (GameObject go in AllSceneObjects().Where(go => go.activeInHierarchy))
            {
                SendMessageTo(go, message, value);
            }
        }

        /// <summary>
        /// Has no Unity counterpart. It destroys every root, including those kept across loads, and
        /// drops all coroutines, invokes and pending destroys.
        /// </summary>
        internal static void Reset()
        {
            foreach (GameObject root in roots.ToList())
            {
                DestroyNow(root);
            }
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            fixedTimeAccumulator = 0f;
            Input.Reset();
            ActiveScene = "";
        }
    }
}
