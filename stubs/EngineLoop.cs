// Stand-in for the Unity player's own loop, which the engine runs and no script calls: one
// RunFrame is one frame of the given length (Start before the first Update, Update on active,
// enabled behaviours, tweens, delayed destroys). Prefab makes an object kept outside the scene,
// and Clear unloads the scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        public static GameObject Prefab(string name) => new GameObject(name, true);

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.started && IsLive(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.started && IsLive(behaviour)) Send(behaviour, "Update");
            }
            Tween.UpdateAll(deltaTime);
            var due = new List<Object>();
            for (int i = pendingDestroys.Count - 1; i >= 0; i--)
            {
                var left = pendingDestroys[i].Value - deltaTime;
                if (left <= 0f)
                {
                    due.Add(pendingDestroys[i].Key);
                    pendingDestroys.RemoveAt(i);
                }
                else pendingDestroys[i] = new KeyValuePair<Object, float>(pendingDestroys[i].Key, left);
            }
            due.ForEach(Object.DestroyImmediate);
        }

        public static void Clear()
        {
            foreach (var root in roots.ToArray()) Object.DestroyImmediate(root);
            pendingDestroys.Clear();
            Tween.KillAll();
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            var stack = new Stack<GameObject>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i]);
            while (stack.Count > 0)
            {
                var go = stack.Pop();
                if (!go.activeSelf || go.destroyed) continue;
                yield return go;
                for (int i = go.transform.children.Count - 1; i >= 0; i--) stack.Push(go.transform.children[i].gameObject);
            }
        }

        private static bool IsLive(MonoBehaviour behaviour) => behaviour.onEnabled && !behaviour.destroyed;

        internal static void RefreshTree(GameObject go)
        {
            foreach (var component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour) Refresh(behaviour);
            }
            foreach (var child in go.transform.children.ToArray()) RefreshTree(child.gameObject);
        }

        internal static void Refresh(MonoBehaviour behaviour)
        {
            bool objectLive = !behaviour.destroyed && behaviour.gameObject.InScene && behaviour.gameObject.activeInHierarchy;
            if (objectLive && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            bool live = objectLive && behaviour.enabled;
            if (live && !behaviour.onEnabled)
            {
                behaviour.onEnabled = true;
                Send(behaviour, "OnEnable");
            }
            else if (!live && behaviour.onEnabled)
            {
                behaviour.onEnabled = false;
                Send(behaviour, "OnDisable");
            }
        }

        internal static void DestroyNow(Object obj)
        {
            // A Transform passed here takes its whole object with it, unlike Unity, which refuses
            // to destroy a Transform component and logs an error.
            var go = obj as GameObject ?? (obj as Transform)?.gameObject;
            if (go == null)
            {
                var component = (Component)obj;
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
                return;
            }
            DestroyTree(go);
            roots.Remove(go);
            go.transform.AttachTo(null);
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (var component in go.components.ToArray()) DestroyComponent(component);
            go.destroyed = true;
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                if (behaviour.onEnabled)
                {
                    behaviour.onEnabled = false;
                    Send(behaviour, "OnDisable");
                }
                if (behaviour.awoken) Send(behaviour, "OnDestroy");
            }
            component.destroyed = true;
        }

        /// <summary>
        /// Runs the named message of the behaviour's class or of its nearest base that has one. An
        /// exception is logged and the loop goes on, as in Unity.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message)
        {
            var type = behaviour.GetType();
            var key = type.FullName + "." + message;
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            try
            {
                // A Start or other message declared to return IEnumerator only gets its enumerator
                // made and dropped here, so its body never runs, unlike Unity, which runs it as a
                // coroutine.
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
