/*
 * Tries the extension helpers on objects built in code with no scene loaded; each test calls a
 * helper and checks the engine state it leaves, stepping one frame where a destroy must reach the
 * end of a frame.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtendTests : EngineTest
{
    [Fact]
    public void ScrollViewFillsRowsFromThePrefabAndCleansThem()
    {
        var view = new GameObject("View");
        // Inactive until the private fields are set, so the scroll view gets Awake and OnEnable
        // only once they hold the prefab, parent and count.
        view.SetActive(false);
        var scroll = view.AddComponent<ScrollViewEx>();
        foreach (var (field, value) in new (string, object)[] { ("ItemPrefab", new GameObject("Row")), ("ItemParent", view.transform), ("ItemCount", 3) })
            typeof(ScrollViewEx).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scroll, value);

        view.SetActive(true);
        // The rows land under the view itself, since the view's own transform was given as
        // ItemParent.
        Assert.Equal(3, view.transform.childCount);
        scroll.CleanItems();
        // Destroyed rows leave their parent only at the end of a frame, so one frame is stepped
        // before the count drops to 0.
        Host.Frames(1);
        Assert.Equal(0, view.transform.childCount);
    }

    [Fact]
    public void GetComponentSafeAddsOnlyWhenMissing()
    {
        var obj = new GameObject("Speaker");
        var source = obj.GetComponentSafe<AudioSource>();
        Assert.Same(source, obj.GetComponentSafe<AudioSource>());
        Assert.Single(obj.GetComponents<AudioSource>());
    }

    [Fact]
    public void SetParentKeepsTheWorldPosition()
    {
        var parent = new GameObject("Parent");
        parent.SetPosition(new Vector3(10, 5, 0));
        var child = new GameObject("Child");
        child.SetPosition(new Vector3(1, 1, 0));

        child.SetParent(parent.transform);
        Assert.Equal(new Vector3(1, 1, 0), child.GetPosition());
        // The world position stays (1,1,0), so the local one is (1,1,0) minus the parent's
        // (10,5,0), giving (-9,-4,0).
        Assert.Equal(new Vector3(-9, -4, 0), child.GetLocalPosition());
    }

    [Fact]
    public void DeleteAllEmptiesTheListAtOnceAndDestroysAtTheEndOfTheFrame()
    {
        var objects = new List<GameObject> { new GameObject("A"), new GameObject("B") };
        var kept = objects.ToArray();

        objects.DeleteAll();
        Assert.Empty(objects);
        // Both still count as alive until the frame ends.
        Assert.True(kept[0] && kept[1]);
        Host.Frames(1);
        Assert.False(kept[0] || kept[1]);
    }

    [Fact]
    public void AClickSoundIsSetOnceAndPlaysItsSource()
    {
        var button = new GameObject("Button").AddComponent<Button>();
        var source = new GameObject("Click").AddComponent<AudioSource>();
        source.clip = Resources.Load<AudioClip>("Audio/Sound/2");

        // Playing before a sound is set throws KeyNotFoundException, and setting a sound a second
        // time on the same button throws ArgumentException.
        Assert.Throws<KeyNotFoundException>(() => button.PlayButtonClickSound());
        button.SetClickSound(source);
        Assert.Throws<ArgumentException>(() => button.SetClickSound(source));
        button.PlayButtonClickSound();
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void SetSpriteFromPngBytesTakesTheImagesSize()
    {
        var image = new GameObject("Picture").AddComponent<Image>();
        image.SetSprite(Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAC0lEQVR4nGNgwAQAABQAAX3+Hu4AAAAASUVORK5CYII="));
        Assert.Equal((3f, 2f), (image.sprite.rect.width, image.sprite.rect.height));
    }
}
