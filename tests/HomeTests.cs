/*
 * Checks the home screen's theme carousel: which theme is selected, the label text, where the
 * slots sit and what the background sphere shows. Each assertion reads live objects through
 * GameObject.Find after Play has run its frames, so it sees the values left by the last frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// Slot x positions at rest: five slots one 1920 screen width apart, with the middle one at 0.
    /// </summary>
    private static readonly float[] grid = { -3840, -1920, 0, 1920, 3840 };

    private static ThemeSlots Carousel
    {
        get { return GameObject.Find("ThemeSlots").GetComponent<ThemeSlots>(); }
    }

    private static string Label
    {
        get { return GameObject.Find("Label").GetComponent<Text>().text; }
    }

    private static float[] SlotsX()
    {
        // Sorts the slots by Index so that the array lines up with grid whatever order the
        // children are in.
        return Carousel.transform.Cast<Transform>().Select(t => t.GetComponent<ThemeSlot>())
            .OrderBy(slot => slot.Index).Select(slot => slot.XPos).ToArray();
    }

    [Fact]
    public void StartsOnTheFirstThemeWithItsDisplayNameOnTheOpenButton()
    {
        Play.Start("home");
        Assert.Equal("forest", Carousel.SelectedThemeName);
        Assert.Equal("Forest", Label);
        Assert.Equal(grid, SlotsX());
    }

    [Fact]
    public void SlidesAnimateOneThemeOverAndWrapRoundBothEnds()
    {
        Scene scene = Play.Start("home", "press SlideLeft", "frames 6");
        // Six frames into a slide, the centre slot has moved 960, half a slot; nine more frames
        // complete the move.
        Assert.Equal(960, SlotsX()[2], 1);
        Play.Do(scene, "frames 9");
        Assert.Equal(("city", "City"), (Carousel.SelectedThemeName, Label));
        Assert.Equal(grid, SlotsX());
        Play.Do(scene, "press SlideRight", "frames 15");
        Assert.Equal("forest", Carousel.SelectedThemeName);
        // Sliding right from the first theme wraps round to the last one, beach.
        Play.Do(scene, "press SlideRight", "frames 15");
        Assert.Equal(("beach", "Beach"), (Carousel.SelectedThemeName, Label));
    }

    [Fact]
    public void DragPastAQuarterSlotAdvancesAndAShorterOneEasesBack()
    {
        // A 600 px drag is more than a quarter of 1920 (480), so on release the carousel moves on
        // to the next theme.
        Scene scene = Play.Start("home", "mouse 400 500 left", "frames 1", "mouse 1000 500 left", "frames 1",
                                 "mouse 1000 500", "frames 5");
        Assert.Equal(("city", "City"), (Carousel.SelectedThemeName, Label));
        Assert.Equal(grid, SlotsX());
        Play.Do(scene, "mouse 1000 500 left", "frames 1", "mouse 400 500 left", "frames 1", "mouse 400 500", "frames 5");
        Assert.Equal("forest", Carousel.SelectedThemeName);
        Assert.Equal(grid, SlotsX());
        // A 300 px drag is under 480: the slot follows it to 300, then eases back to the grid
        // within four frames.
        Play.Do(scene, "mouse 400 500 left", "frames 1", "mouse 700 500 left", "frames 1", "mouse 700 500", "frames 1");
        Assert.Equal(300, SlotsX()[2], 1);
        Play.Do(scene, "frames 4");
        Assert.Equal("forest", Carousel.SelectedThemeName);
        Assert.Equal(grid, SlotsX());
    }

    [Fact]
    public void SphereShowsTheCentreThemeTurnedToItsPreviewRotation()
    {
        Scene scene = Play.Start("home", "press SlideRight", "frames 15");
        GameObject sphere = GameObject.Find("BgSphere");
        Assert.Equal("beach preview", sphere.GetComponent<MeshRenderer>().material.GetTexture("_MainTex").name);
        Assert.Equal(150, sphere.transform.localEulerAngles.y, 2);
        // The test expects 400 to read back as 40, one full turn less.
        Play.Do(scene, "press SetRotation 400");
        Assert.Equal(40, sphere.transform.localEulerAngles.y, 2);
    }
}
