/*
 * Turns key presses into notes. Each mapped key spawns a sound prefab whose AudioScript plays a
 * note named from a letter, an octave number and an optional "#", and most keys also flash a
 * matching on-screen key. The octave changes through buttons or the 1 and 2 keys, stays between
 * minOctave and maxOctave, and is shown on the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class DummyScript : MonoBehaviour
{
    public GameObject soundMakerPrefab;

    public Button octaveUpButton;
    public Button octaveDownButton;
    public Text octaveDisplay;

    public PianoVisual keyC4;
    public PianoVisual keyD4;
    public PianoVisual keyE4;
    public PianoVisual keyF4;
    public PianoVisual keyG4;
    public PianoVisual keyA4;
    public PianoVisual keyB4;
    public PianoVisual keyC5;
    public PianoVisual keyD5;
    public PianoVisual keyE5;
    public PianoVisual keyF5;
    public PianoVisual keyG5;
    public PianoVisual keyA5;
    public PianoVisual keyB5;
    public PianoVisual keyC6;

    /// <summary>
    /// With the octave limited to 3 to 5 and offsets of up to +2, note names run from octave 3 to
    /// octave 7.
    /// </summary>
    private int currentOctave = 4;
    private int minOctave = 3;
    private int maxOctave = 5;

    void Start()
    {
        // Both buttons must be assigned before Start, but octaveDisplay may be left empty.
        octaveUpButton.onClick.AddListener(IncreaseOctave);
        octaveDownButton.onClick.AddListener(DecreaseOctave);
        UpdateOctaveDisplay();
    }

    void IncreaseOctave()
    {
        if (currentOctave < maxOctave)
        {
            currentOctave++;
            UpdateOctaveDisplay();
        }
    }

    void DecreaseOctave()
    {
        if (currentOctave > minOctave)
        {
            currentOctave--;
            UpdateOctaveDisplay();
        }
    }

    void UpdateOctaveDisplay()
    {
        if (octaveDisplay != null)
        {
            // The label names the lowest C of the row, e.g. "C4" at octave 4.
            octaveDisplay.text = "C" + currentOctave.ToString();
        }
    }

    /// <summary>
    /// Each press makes a new object, so overlapping notes play together and each one removes
    /// itself.
    /// </summary>
    void SpawnSoundMaker(string note)
    {
        GameObject soundObj = Instantiate(soundMakerPrefab);
        AudioScript script = soundObj.GetComponent<AudioScript>();
        // Assigning noteName right after Instantiate works because AudioScript's Start, which
        // loads the clip, runs later.
        script.noteName = note;
    }

    /// <summary>
    /// Each key is checked on its own, so several keys pressed in the same frame each spawn a note.
    /// </summary>
    void Update()
    {
        // Keys 1 and 2 call the same clamped methods as the buttons.
        if(Input.GetKeyDown(KeyCode.Alpha1)){DecreaseOctave();}
        if(Input.GetKeyDown(KeyCode.Alpha2)){IncreaseOctave();}
        // The flashed visual keys are fixed, so keyC4 lights for Q whatever the octave. At octave
        // 4, Q plays "C4", D plays "C5" and B plays "C6".
        if(Input.GetKeyDown(KeyCode.Q)){SpawnSoundMaker("C" + currentOctave.ToString());keyC4.Flash();}
        if(Input.GetKeyDown(KeyCode.W)){SpawnSoundMaker("D" + currentOctave.ToString());keyD4.Flash();}
        if(Input.GetKeyDown(KeyCode.E)){SpawnSoundMaker("E" + currentOctave.ToString());keyE4.Flash();}
        if(Input.GetKeyDown(KeyCode.R)){SpawnSoundMaker("F" + currentOctave.ToString());keyF4.Flash();}
        if(Input.GetKeyDown(KeyCode.T)){SpawnSoundMaker("G" + currentOctave.ToString());keyG4.Flash();}
        if(Input.GetKeyDown(KeyCode.A)){SpawnSoundMaker("A" + currentOctave.ToString());keyA4.Flash();}
        if(Input.GetKeyDown(KeyCode.S)){SpawnSoundMaker("B" + currentOctave.ToString());keyB4.Flash();}
        if(Input.GetKeyDown(KeyCode.D)){SpawnSoundMaker("C" + (currentOctave + 1).ToString());keyC5.Flash();}
        if(Input.GetKeyDown(KeyCode.F)){SpawnSoundMaker("D" + (currentOctave + 1).ToString());keyD5.Flash();}
        if(Input.GetKeyDown(KeyCode.G)){SpawnSoundMaker("E" + (currentOctave + 1).ToString());keyE5.Flash();}
        if(Input.GetKeyDown(KeyCode.Z)){SpawnSoundMaker("F" + (currentOctave + 1).ToString());keyF5.Flash();}
        if(Input.GetKeyDown(KeyCode.X)){SpawnSoundMaker("G" + (currentOctave + 1).ToString());keyG5.Flash();}
        if(Input.GetKeyDown(KeyCode.C)){SpawnSoundMaker("A" + (currentOctave + 1).ToString());keyA5.Flash();}
        if(Input.GetKeyDown(KeyCode.V)){SpawnSoundMaker("B" + (currentOctave + 1).ToString());keyB5.Flash();}
        if(Input.GetKeyDown(KeyCode.B)){SpawnSoundMaker("C" + (currentOctave + 2).ToString());keyC6.Flash();}
        // Sharps follow currentOctave like the naturals around them, and flash no key.
        if(Input.GetKeyDown(KeyCode.Y)){SpawnSoundMaker("C" + currentOctave.ToString() + "#");}
        // Sharp names put "#" after the octave, e.g. U at octave 3 plays "D3#", so clip names must
        // follow that form.
        if(Input.GetKeyDown(KeyCode.U)){SpawnSoundMaker("D" + currentOctave.ToString() + "#");}
        if(Input.GetKeyDown(KeyCode.I)){SpawnSoundMaker("F" + currentOctave.ToString() + "#");}
        if(Input.GetKeyDown(KeyCode.O)){SpawnSoundMaker("G" + currentOctave.ToString() + "#");}
        if(Input.GetKeyDown(KeyCode.P)){SpawnSoundMaker("A" + currentOctave.ToString() + "#");}
        // H to Semicolon repeat the sharps one octave up. No E or B sharp is ever spawned.
        if(Input.GetKeyDown(KeyCode.H)){SpawnSoundMaker("C" + (currentOctave + 1).ToString() + "#");}
        if(Input.GetKeyDown(KeyCode.J)){SpawnSoundMaker("D" + (currentOctave + 1).ToString() + "#");}
        if(Input.GetKeyDown(KeyCode.K)){SpawnSoundMaker("F" + (currentOctave + 1).ToString() + "#");}
        if(Input.GetKeyDown(KeyCode.L)){SpawnSoundMaker("G" + (currentOctave + 1).ToString() + "#");}
        if(Input.GetKeyDown(KeyCode.Semicolon)){SpawnSoundMaker("A" + (currentOctave + 1).ToString() + "#");}
    }
}
