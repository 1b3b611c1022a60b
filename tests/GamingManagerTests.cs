/*
 * Tests for the game-state singleton: item counts merge by ID and are removed when they reach
 * zero, each attribute is clamped to its limits, and the ending chosen is the first whose minimums
 * the current attributes meet.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The rules the game rests on.
/// </summary>
public class GamingManagerTests : EngineTest
{
    GamingManager Manager => GamingManager.Instance;

    [Fact]
    public void OnAddItemMakesAddsAndDropsEntries()
    {
        Manager.OnAddItem(201, 1);
        Manager.OnAddItem(201, 2);
        Manager.OnAddItem(202, 1);
        Assert.Equal(3, Manager.ItemSaveDatas.Find(item => item.ItemID == 201).Count);

        // Item 201 holds 3 at this point, so adding -3 brings it to zero and the entry is dropped,
        // leaving only 202.
        Manager.OnAddItem(201, -3);
        Assert.Equal(new[] { 202 }, Manager.ItemSaveDatas.Select(item => item.ItemID));
    }

    [Fact]
    public void AttributesStayWithinZeroAndHundred()
    {
        Host.Load("Game");
        Manager.ResetGame();
        Manager.UpdateHealth(80);
        Manager.UpdateMental(-70);
        Manager.UpdateHair(-50);
        // Each change pushes its attribute past a limit, so the expected values are the clamped
        // bounds.
        Assert.Equal((100, 0, 0), (Manager.Health, Manager.Mental, Manager.Hair));
    }

    [Fact]
    public void TheEndingIsTheFirstWhoseMinimumsAreMet()
    {
        DataReader.Instance.Init();
        (Manager.Health, Manager.Mental, Manager.Hair) = (60, 60, 70);
        Assert.Equal("一见钟情", Manager.GetEnding().EndingName);
        // Lowering hair from 70 to 69 fails the first ending's minimum, so the next ending in
        // order is chosen.
        Manager.Hair = 69;
        Assert.Equal("相谈甚欢", Manager.GetEnding().EndingName);
        Manager.Health = 0;
        Assert.Equal("相亲失败", Manager.GetEnding().EndingName);
    }
}
