/*
 * Lazily created singleton that survives scene loads. The first Instance read makes a GameObject
 * named after T, marks it DontDestroyOnLoad and adds T. RemoveIntance clears the cached reference,
 * so the next read creates a new one.
 */
using UnityEngine;

public class SingletonMono<T> : MonoEnhanced where T : MonoEnhanced
{
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<T>();
            }

            return _instance;
        }
    }


    private static T _instance;

    public virtual void RemoveIntance()
    {
        _instance = null;
    }
}
