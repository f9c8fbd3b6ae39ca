/*
 * Lazily finds and caches one scene object of type T on the first Instance read, and logs an error
 * when the scene has none.
 */
using UnityEngine;

namespace UnitySharedLibrary.Global
{ 
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected static T instance;

        public static T Instance {
            get {
                if (instance == null) {
                    instance = (T)FindObjectOfType(typeof(T));
                    // Null is returned and not cached, so later reads search the scene again.
                    if (instance == null) {
                        Debug.LogError ("An instance of " + typeof(T) + 
                            " is needed in the scene, but there is none.");
                    }
                }
                return instance;
            }
        }
    }
}
