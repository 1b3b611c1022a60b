/*
 * Checks the utility helpers: long and BigInteger values shortened with K, M, B and T suffixes,
 * second counts formatted as time text, and prefab instantiation under a parent.
 */
using System.Numerics;
using UnityEngine.UI;
using Xunit;
using Vector3 = UnityEngine.Vector3;
using GameObject = UnityEngine.GameObject;

public class UtilsTests : EngineTest
{
    [Fact]
    public void NumbersAreAbbreviated()
    {
        Assert.Equal("999", Utils.NumberAbbreviation(999L));
        Assert.Equal("1.50K", Utils.NumberAbbreviation(1500L));
        Assert.Equal("2.50M", Utils.NumberAbbreviation(2500000L));
        Assert.Equal("3.00B", Utils.NumberAbbreviation(3000000000L));
        Assert.Equal("999", Utils.NumberAbbreviation(new BigInteger(999)));
        // Values keep two decimals, so 1234 becomes "1.23K".
        Assert.Equal("1.23K", Utils.NumberAbbreviation(new BigInteger(1234)));
        Assert.Equal("4.00B", Utils.NumberAbbreviation(new BigInteger(4000000000)));
        // T is the largest suffix, so 5e15 stays in trillions as "5000.00T".
        Assert.Equal("5000.00T", Utils.NumberAbbreviation(BigInteger.Parse("5000000000000000")));
    }

    [Fact]
    public void SecondsBecomeTimeText()
    {
        Assert.Equal("00:59", Utils.SecondsTimeToStandardStr(59));
        Assert.Equal("02:05", Utils.SecondsTimeToStandardStr(125));
        Assert.Equal("01:02:05", Utils.SecondsTimeToStandardStr(3725));
        // 90061 seconds is 1 day, 1 hour, 1 minute and 1 second, and the day field is not
        // zero-padded.
        Assert.Equal("1:01:01:01", Utils.SecondsTimeToStandardStr(90061));
    }

    [Fact]
    public void CreateGameObjectUnderAParentCopiesThePrefabToTheWorldPosition()
    {
        var prefab = new GameObject("Row");
        prefab.AddComponent<Text>().text = "row";
        var parent = new GameObject("List");
        parent.SetPosition(new Vector3(10, 0, 0));

        var text = Utils.CreateGameObject<Text>(prefab, parent.transform, Vector3.zero);

        Assert.Equal("row", text.text);
        Assert.NotSame(prefab, text.gameObject);
        Assert.Same(parent.transform, text.transform.parent);
        // The world position is zero and the parent sits at x=10, so the local position is -10.
        Assert.Equal(new Vector3(-10, 0, 0), text.transform.localPosition);
        // The prefab has no Image, so asking for one returns null.
        Assert.Null(Utils.CreateGameObject<Image>(prefab, parent.transform, Vector3.zero));
    }
}
