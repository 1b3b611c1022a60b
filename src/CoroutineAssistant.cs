/*
 * Persistent singleton that runs delayed and repeating callbacks on its own GameObject. Endless
 * repeats are registered under an integer key chosen by the caller, so each can be stopped
 * individually. Delayed and count-limited runs are not tracked; they end on their own or when the
 * object is destroyed. RemoveIntance stops the tracked coroutines, clears the static instance and
 * destroys the object, so the next Instance access builds a fresh one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class CoroutineAssistant : SingletonMono<CoroutineAssistant>
{
    /// <summary>
    /// Maps caller keys to running endless coroutines. Allocated in Awake, which runs inside
    /// AddComponent when Instance first creates the object.
    /// </summary>
    private Dictionary<int, Coroutine> CoroutineList;
    private int CoroutineIndex;

    public override void Init()
    {
        base.Init();
    }

    public override void RemoveIntance()
    {
        base.RemoveIntance();

        foreach(var item in CoroutineList)
        {
            StopCoroutine(item.Value);
        }

        CoroutineList.Clear();

        Destroy(gameObject);
    }

    private void Awake()
    {
        CoroutineList = new Dictionary<int, Coroutine>();

        Debug.Log(CoroutineList.Count);
    }


    public void StartCoroutineDelay(float delay, Action callback)
    {
        StartCoroutine(_StartCoroutineDelay(delay, callback));
    }

    private IEnumerator _StartCoroutineDelay(float delay, Action callback)
    {
        yield return new WaitForSeconds(delay);
        callback?.Invoke();
    }



    public void StartCoroutineRepeat(float interval, int repeatCount, Action func)
    {
        StartCoroutine(_StartCoroutineRepeat(interval, repeatCount, func));
    }

    private IEnumerator _StartCoroutineRepeat(float interval, int repeatCount, Action func)
    {

        // Waits before each call. With repeatCount 3 and interval 1, func runs at about 1, 2 and 3
        // seconds; a zero or negative count calls nothing.
        while(repeatCount > 0)
        {
            yield return new WaitForSeconds(interval);

            func();

            repeatCount--;
        }
    }

    public void StartCoroutineRepeat(float interval, Action func, int index)
    {
        // A key already in use is ignored, and the first coroutine under it keeps running.
        if (CoroutineList.ContainsKey(index))
        {
            return;
        }
        Coroutine coroutine = StartCoroutine(_StartCoroutineRepeat(interval, func));

        CoroutineList.Add(index, coroutine);
    }

    public void StopRepeatCoroutine(int index)
    {
        if (CoroutineList.ContainsKey(index))
        {
            Coroutine c = CoroutineList[index];

            CoroutineList.Remove(index);

            StopCoroutine(c);
        }
    }


    private IEnumerator _StartCoroutineRepeat(float interval, Action func)
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);

            func();
        }
    }
}
