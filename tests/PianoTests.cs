/*
 * Drives PianoScene through its typed commands and checks what Describe reports: notes with their
 * volume, key flashes, the octave and volume labels, and which hint overlay shows.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// AudioScript.masterVolume and the stand-in's scene are static: these tests run one at a time.
public class PianoTests
{
    readonly PianoScene scene;

    public PianoTests()
    {
        // Reset because an earlier test's volume command would otherwise carry over in the static
        // field.
        AudioScript.masterVolume = 1f;
        scene = new PianoScene();
    }

    string Run(params string[] lines)
    {
        // Each line must be understood; a failure names the line.
        Assert.All(lines, line => Assert.True(scene.Do(line), line));
        return scene.Describe();
    }

    [Fact]
    public void KeysPlayNotesThatGoWhenTheirClipEnds()
    {
        Assert.EndsWith("playing: C4@1 C6@1 C5#@1", Run("q", "b", "up", "y"));
        Assert.EndsWith("playing: ", Run("wait 1"));
        // Beyond silence, the test expects every sound object removed from the scene.
        Assert.DoesNotContain(Engine.scene, o => o.GetComponent<AudioSource>() != null);
    }

    [Fact]
    public void NaturalFlashesItsKeyAndARepeatRestartsTheFlash()
    {
        Color start = scene.keys[0].keyImage.color;
        Run("q");
        Assert.Equal(Color.gray, scene.keys[0].keyImage.color);
        Run("wait 0.2");
        Assert.Equal(start, scene.keys[0].keyImage.color);
        // The second q, 0.15 into the flash, restarts it: 0.25 after the first press the key is
        // still gray.
        Assert.Contains("flashing: keyC4 |", Run("q", "wait 0.15", "q", "wait 0.1"));
        Assert.Contains("flashing:  |", Run("wait 0.1"));
    }

    [Fact]
    public void OctaveShiftsBetweenThreeAndFive()
    {
        Assert.StartsWith("octave C4 ", scene.Describe());
        Assert.StartsWith("octave C5 ", Run("up", "alpha2"));
        Assert.Contains("playing: C5@1", Run("q"));
        Assert.StartsWith("octave C3 ", Run("alpha1", "down", "down", "alpha1"));
    }

    [Fact]
    public void SliderSetsVolumeForLaterNotes()
    {
        Assert.Contains("volume 100 ", Run("q"));
        Assert.Contains("volume 76 ", Run("volume 0.756"));
        // Do selects the slider before setting it; the test expects that selection cleared after
        // the change.
        Assert.Null(EventSystem.current.currentSelectedGameObject);
        // The note played before the change keeps volume 1.
        Assert.EndsWith("playing: C4@1 D4@0.756", Run("w"));
    }

    [Fact]
    public void TurningOneHintOnTurnsTheOtherOff()
    {
        Assert.Contains("hints: Overlay1 |", Run("hints1"));
        Assert.Contains("hints: Overlay2 |", Run("hints2"));
        Assert.False(scene.hints[0].toggle.isOn);
        Assert.Contains("hints:  |", Run("hints2"));
    }
}
