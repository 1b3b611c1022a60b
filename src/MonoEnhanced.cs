/*
 * Base MonoBehaviour that adds an overridable Init hook, delayed-callback helpers and shortcuts
 * for turning its GameObject on and off. Each StartCoroutineDelay overload waits the given seconds
 * and then passes its stored argument to the callback, skipping a null callback. These coroutines
 * belong to this component, so they stop if its GameObject is deactivated or destroyed before the
 * delay ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class MonoEnhanced : MonoBehaviour
{

    /// <summary>
    /// Does nothing by default. The overrides shown call base.Init before their own setup.
    /// </summary>
    public virtual void Init()
    {

    }

    protected void StartCoroutineDelay(float delay, Action func)
    {
        StartCoroutine(_StartCoroutineDelay(delay, func));
    }

    private IEnumerator _StartCoroutineDelay(float delay, Action func)
    {
        yield return new WaitForSeconds(delay);

        func?.Invoke();
    }



    protected void StartCoroutineDelay(float delay, int arg0, Action<int> callback)
    {
        StartCoroutine(_StartCoroutineDelay(delay, arg0, callback));
    }

    private IEnumerator _StartCoroutineDelay(float delay, int arg0, Action<int> callback)
    {
        yield return new WaitForSeconds(delay);
        callback?.Invoke(arg0);
    }



    protected void StartCoroutineDelay(float delay, string arg0, Action<string> callback)
    {
        StartCoroutine(_StartCoroutineDelay(delay, arg0, callback));
    }

    private IEnumerator _StartCoroutineDelay(float delay, string arg0, Action<string> callback)
    {
        yield return new WaitForSeconds(delay);
        callback?.Invoke(arg0);
    }



    protected void StartCoroutineDelay(float delay, GameObject arg0, Action<GameObject> callback)
    {
        StartCoroutine(_StartCoroutineDelay(delay, arg0, callback));
    }

    private IEnumerator _StartCoroutineDelay(float delay, GameObject arg0, Action<GameObject> callback)
    {
        yield return new WaitForSeconds(delay);
        callback?.Invoke(arg0);
    }


    /// <summary>
    /// Show and Hide come from BasicExtend and call SetActive.
    /// </summary>
    public void Enable()
    {
        if(gameObject != null)
        {
            gameObject.Show();
        }
    }

    /// <summary>
    /// Deactivating the object fires OnDisable on its components.
    /// </summary>
    public void Disable()
    {
        if (gameObject != null)
        {
            gameObject.Hide();
        }
    }
}
