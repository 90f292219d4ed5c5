// Stand-ins for UnityEngine.Component, Behaviour and MonoBehaviour.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                enabledValue = value;
                if (this is MonoBehaviour behaviour) EngineLoop.Refresh(behaviour);
            }
        }
    }

    /// <summary>
    /// The engine finds Awake, OnEnable, Start, Update, OnDisable and OnDestroy by name, private and
    /// inherited ones included.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnabled;
    }
}
