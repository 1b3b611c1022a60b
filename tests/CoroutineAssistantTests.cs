/*
 * Checks the coroutine helper's timing in whole frames: a delay, a counted repeat, and keyed
 * repeats ended by their key or by removing the helper.
 */
using Xunit;

public class CoroutineAssistantTests : EngineTest
{
    [Fact]
    public void DelayAndCountedRepeatCallAtTheirTimes()
    {
        var assistant = CoroutineAssistant.Instance;
        int delayed = 0, repeated = 0;
        assistant.StartCoroutineDelay(1, () => delayed++);
        assistant.StartCoroutineRepeat(0.5f, 3, () => repeated++);

        // By 0.9 s the 0.5 s repeat has fired once and the 1 s delay not yet; by 2.1 s the repeat
        // stops at its count of 3.
        Wait(0.9f);
        Assert.Equal((0, 1), (delayed, repeated));
        Wait(0.2f);
        Assert.Equal((1, 2), (delayed, repeated));
        Wait(1);
        Assert.Equal((1, 3), (delayed, repeated));
    }

    [Fact]
    public void KeyedRepeatsStopByIndexAndWithTheHost()
    {
        var assistant = CoroutineAssistant.Instance;
        int first = 0, sameKey = 0, second = 0;
        assistant.StartCoroutineRepeat(0.5f, () => first++, 1);
        assistant.StartCoroutineRepeat(0.5f, () => sameKey++, 1);
        assistant.StartCoroutineRepeat(0.5f, () => second++, 2);

        Wait(1.1f);
        // A second start under key 1 adds nothing, so sameKey stays 0.
        Assert.Equal((2, 0, 2), (first, sameKey, second));
        assistant.StopRepeatCoroutine(1);
        Wait(1);
        Assert.Equal((2, 4), (first, second));

        assistant.RemoveIntance();
        Wait(1);
        Assert.Equal(4, second);
        Assert.False(assistant);
        Assert.NotSame(assistant, CoroutineAssistant.Instance);
    }
}
