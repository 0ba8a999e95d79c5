using UnityEngine;

namespace Common
{
    /// <summary>
    ///to save a preset of mono singleton
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;
        /// <summary>
        /// Lookup order: cached, then a scene search, then a new object. Init runs here only for a
        /// found object. A new object gets Init from Awake, so it never runs twice.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (MonoSingleton<T>.instance == null)
                {
                    MonoSingleton<T>.instance = FindObjectOfType<T>();
                    if (MonoSingleton<T>.instance == null)
                    {
                        new GameObject().AddComponent<T>();
                    }
                    else
                    {
                        MonoSingleton<T>.instance.Init();
                    }
                }

                return MonoSingleton<T>.instance;
            }
        }

        //Awak函数一定要加protected keyword 不然get instance就会变成2份，导致unique not enforced
        protected void Awake()
        {
            // Later components leave instance untouched and are not destroyed.
            if (MonoSingleton<T>.instance == null)
            {
                MonoSingleton<T>.instance = this as T;
                Init();
            }
        }


        public virtual void Init()
        {
        }
    }
}
