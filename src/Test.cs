/*
 * Exercises CoroutineAssistant, EButton and ProgressBar. Start schedules a delayed log, a counter
 * that ticks once per second under key 1, a click handler and a completion handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Test : MonoBehaviour
{
    public EButton button;
    public ProgressBar progressBar;

    private int Ticks;


    private void Start()
    {
        CoroutineAssistant.Instance.StartCoroutineDelay(2.5f, () =>
        {
            Debug.Log("This is a test message from CoroutineAssistant");
        });


        CoroutineAssistant.Instance.StartCoroutineRepeat(1, Count, 1);


        button.AddClickEvnet(() =>
        {
            Debug.Log("Double Click");
        });


        progressBar.interactable = false;
        progressBar.onCompeletedEvent += OnProgressCompleted;
    }

    private void Count()
    {
        Ticks++;
        Debug.Log(Ticks);

        // On the tenth tick the counter stops its repeat and removes the assistant, so the next
        // Instance access creates a new one.
        if(Ticks == 10)
        {
            CoroutineAssistant.Instance.StopRepeatCoroutine(1);
            CoroutineAssistant.Instance.RemoveIntance();
        }
    }

    private void OnProgressCompleted()
    {
        Debug.Log("100%");
    }

    
}
