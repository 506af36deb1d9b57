using UnityEngine;

namespace Com.Cyvotix.Framework
{
    /// <summary>
    /// One instance per scene: the scene's own, or one made on a new GameObject when there is none.
    /// Init runs once, when the instance is first set.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    T found = FindObjectOfType<T>();
                    SetInstance(found != null ? found : new GameObject(typeof(T).Name).AddComponent<T>());
                }
                return _instance;
            }
        }

        private static void SetInstance(T instance)
        {
            if (_instance == instance) return;
            _instance = instance;
            instance.Init();
        }

        private void Awake()
        {
            if (_instance == null)
            {
                SetInstance((T)this);
            }
        }

        public virtual void Init()
        {
        }
    }
}
