/*
 * Timed progress overlay. SetAnim stores a message, duration and callback and plays an option
 * sound. Update then fills the slider with elapsed time over total time, invokes the callback when
 * the duration is reached, and hides the panel 0.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitingPanel : MonoEnhanced
{
    [SerializeField] private Text StatusText;
    [SerializeField] private Slider ProgressImg;

    bool IsBegin;
    float TotalTime;
    float Timer;
    System.Action mCallback;

    public override void Init()
    {
        base.Init();
        Disable();
    }

    public void SetAnim(int id, string msg,float time,System.Action callback)
    {
        this.mCallback = callback;
        StatusText.text = msg;
        TotalTime = time;
        Timer = 0;
        IsBegin = true;

        Enable();

        // The sound index is id minus 4010; for example, id 4012 plays option sound 2.
        AudioManager.Instance.PlayOptionSound(id-4010);
        ProgressImg.value = 0;
    }

    private void Update()
    {
        if (IsBegin)
        {
            Timer += Time.deltaTime;
            // For example, a time of 2 with 0.5 seconds elapsed gives a value of 0.25.
            ProgressImg.value = Timer / TotalTime;

            if(Timer >= TotalTime)
            {
                mCallback?.Invoke();
                // Cleared right after the callback, so the callback fires once per SetAnim.
                IsBegin = false;
                this.StartCoroutineDelay(0.2f, Disable);
            }
        }
    }
}
