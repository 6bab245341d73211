// The start: does the Unity editor's part, building the piano's scene and running it from typed input.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PianoScene
{
    public readonly PianoVisual[] keys;
    public readonly ShowKeyHints[] hints = new ShowKeyHints[2];
    readonly DummyScript piano;
    readonly VolumeControl volume;

    public PianoScene()
    {
        // Clears the engine's static scene first, so a second PianoScene, as each test makes,
        // starts from nothing.
        Engine.Reset();
        // Made first: creating it sets EventSystem.current, which the volume command uses.
        Make<EventSystem>("EventSystem");
        // An asset: kept out of the running scene, so its own AudioScript never starts.
        var prefab = new GameObject("SoundMaker");
        Engine.scene.Remove(prefab);
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<AudioScript>();
        piano = Make<DummyScript>("Piano");
        piano.soundMakerPrefab = prefab;
        keys = "C4 D4 E4 F4 G4 A4 B4 C5 D5 E5 F5 G5 A5 B5 C6".Split(' ').Select(note =>
        {
            var key = Make<PianoVisual>("key" + note);
            key.gameObject.AddComponent<Image>();
            // Stores each key in the DummyScript field named like its object, such as keyC4.
            // GetField gives null for a name with no such public field, and SetValue then throws.
            typeof(DummyScript).GetField(key.gameObject.name).SetValue(piano, key);
            return key;
        }).ToArray();
        piano.octaveUpButton = Make<Button>("OctaveUp");
        piano.octaveDownButton = Make<Button>("OctaveDown");
        piano.octaveDisplay = Make<Text>("Octave");
        volume = Make<VolumeControl>("Volume");
        volume.volumeSlider = Make<Slider>("VolumeSlider");
        volume.volumeText = Make<Text>("VolumeText");
        for (int i = 0; i < 2; i++)
        {
            hints[i] = Make<ShowKeyHints>("Hints" + (i + 1));
            hints[i].toggle = Make<Toggle>("Toggle" + (i + 1));
            hints[i].KeyUI = new GameObject("Overlay" + (i + 1));
            hints[i].otherHintScript = hints[1 - i];
        }
        // Runs Start and then Update on each behaviour in the scene, so listeners are hooked up
        // before the first command.
        Engine.Frame(0);
    }

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    // Carries out one line of input; false where it is not understood.
    public bool Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float amount = 0;
        // A second word must parse as a number, or the line is rejected. Words after it are
        // ignored, and a missing one leaves amount at 0, so "wait" alone runs a frame with no time
        // passing.
        if (words.Length == 0 || words.Length > 1 && !float.TryParse(words[1], out amount))
        {
            return false;
        }
        if (words[0] == "up" || words[0] == "down")
        {
            (words[0] == "up" ? piano.octaveUpButton : piano.octaveDownButton).onClick.Invoke();
        }
        else if (words[0] == "volume")
        {
            // A drag selects the slider, as a click would.
            EventSystem.current.SetSelectedGameObject(volume.volumeSlider.gameObject);
            // The slider clamps to 0..1, so "volume 2" sets 1.
            volume.volumeSlider.value = amount;
        }
        else if (words[0] == "hints1" || words[0] == "hints2")
        {
            // The sixth character picks the toggle: '1' gives index 0, '2' index 1.
            Toggle toggle = hints[words[0][5] - '1'].toggle;
            toggle.isOn = !toggle.isOn;
        }
        else if (words[0] == "wait")
        {
            Engine.Frame(amount);
        }
        else if (char.IsLetter(words[0][0]) && Enum.TryParse(words[0], true, out KeyCode key))
        {
            // The letter check keeps out bare numbers, which Enum.TryParse would accept; case is
            // ignored, so "semicolon" gives KeyCode.Semicolon.
            Engine.Press(key);
        }
        else
        {
            return false;
        }
        return true;
    }

    // What a user sees and hears now.
    public string Describe()
    {
        // The prefab was taken out of the scene, so its AudioSource is never listed.
        var sounds = Engine.scene.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying);
        // A key counts as flashing while its image is any colour but white.
        return $"octave {piano.octaveDisplay.text} | volume {volume.volumeText.text} | hints: "
            + string.Join(" ", hints.Where(h => h.KeyUI.activeSelf).Select(h => h.KeyUI.name)) + " | flashing: "
            + string.Join(" ", keys.Where(k => k.keyImage.color != Color.white).Select(k => k.gameObject.name))
            + " | playing: " + string.Join(" ", sounds.Select(s => s.clip.name + "@" + s.volume));
    }
}

public static class Program
{
    public static void Main()
    {
        Console.WriteLine("Type a key (q, alpha1, semicolon), up, down, volume 0.5, hints1, hints2 or wait 0.3:");
        var scene = new PianoScene();
        Console.WriteLine(scene.Describe());
        // Reads until the input ends, when ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(scene.Do(line) ? scene.Describe() : "not understood: " + line);
        }
    }
}
