// Stand-in for UnityEngine.GameObject: a named, tagged object with a Transform and components.
// Adding a component to a live object runs Awake and OnEnable at once; SetActive fires
// OnEnable/OnDisable down the hierarchy, as the engine does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        private bool active = true;

        public Transform transform { get; }

        public GameObject(string name = "New Game Object") : this(name, false)
        {
        }

        internal GameObject(string name, bool isPrefab)
        {
            this.name = name;
            this.isPrefab = isPrefab;
            transform = new Transform();
            Attach(transform);
            if (!isPrefab) EngineLoop.roots.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Prefabs and their children sit outside the running scene and get no lifecycle calls.
        /// </summary>
        internal bool InScene
        {
            get
            {
                var root = transform;
                while (root.parent != null) root = root.parent;
                return !destroyed && !root.gameObject.isPrefab;
            }
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal void SetActiveQuietly(bool value) => active = value;

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T));
            Attach(component);
            if (component is MonoBehaviour behaviour) EngineLoop.Refresh(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            EngineLoop.RefreshTree(this);
        }

        /// <summary>
        /// The first active object in the scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in EngineLoop.ActiveObjects())
            {
                if (go.name == name) return go;
            }
            return null;
        }
    }
}
