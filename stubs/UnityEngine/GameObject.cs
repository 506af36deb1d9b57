// Stand-in for the Unity 4 GameObject: components, activation, tags and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool selfActive = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            comps.Add(transform);
            Engine.all.Add(this);
        }

        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && (transform.p == null || transform.p.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            Engine.ActivityChanged(this, was);
        }

        public Component AddComponent(Type type) { return Engine.Add(this, type); }
        public T AddComponent<T>() where T : Component { return (T)Engine.Add(this, typeof(T)); }
        public Component GetComponent(Type type) { return comps.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(list, includeInactive);
            return list.ToArray();
        }
        void Collect<T>(List<T> list, bool all)
        {
            list.AddRange(comps.OfType<T>());
            foreach (var c in transform.children) if (all || c.gameObject.selfActive) c.gameObject.Collect(list, all);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, options); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Engine.Send(this, methodName, value, options);
        }

        // Lookups see only objects active in the hierarchy, as in Unity.
        public static GameObject Find(string name) { return Engine.all.FirstOrDefault(g => !g.dead && g.name == name && g.activeInHierarchy); }
        /// <summary>
        /// A tag that is not defined gives null or an empty array in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.all.Where(g => !g.dead && g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
