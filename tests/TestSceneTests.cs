/*
 * Runs the test scene on simulated time and checks three things: a delayed log appears only after
 * its delay, a counter stops at ten and hides its panel, and a button and progress bar write to
 * the output.
 */
using System.Linq;
using Xunit;

public class TestSceneTests : EngineTest
{
    [Fact]
    public void TheTestSceneLogsLaterCountsToTenAndReportsCompletion()
    {
        Host.Load("Test");
        // The waits of 2.3 and then 0.3 seconds put the delayed message's time between the two
        // checks.
        Wait(2.3f);
        Assert.DoesNotContain("This is a test message from CoroutineAssistant", Output.ToString());
        Wait(0.3f);
        Assert.Contains("This is a test message from CoroutineAssistant", Output.ToString());

        Wait(10);
        // Trimming each line lets "10" match exactly even with trailing carriage returns.
        var lines = Output.ToString().Split('\n').Select(line => line.Trim()).ToList();
        Assert.Contains("10", lines);
        Assert.DoesNotContain("11", lines);
        Assert.False(Shown("CoroutineAssistant"));

        Play("click button");
        Assert.Contains("Double Click", Output.ToString());
        var bar = Host.Find("progressBar").GetComponent<ProgressBar>();
        Assert.False(bar.interactable);
        bar.value = 1;
        Assert.Contains("100%", Output.ToString());
    }
}
