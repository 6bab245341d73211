/*
 * Links a slider to AudioScript.masterVolume and shows the value as a whole percentage. A change
 * affects only notes spawned afterwards, since each AudioScript reads the volume in its Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VolumeControl : MonoBehaviour
{
    public Slider volumeSlider;
    public Text volumeText;

    void Start()
    {
        volumeSlider.onValueChanged.AddListener(SetVolume);
        volumeSlider.value = AudioScript.masterVolume;
        UpdateVolumeText(volumeSlider.value);
    }

    void SetVolume(float value)
    {
        AudioScript.masterVolume = value;
        UpdateVolumeText(value);
        EventSystem.current.SetSelectedGameObject(null);
    }

    void UpdateVolumeText(float value)
    {
        // The result is rounded to the nearest integer, e.g. 0.337 shows as 34.
        int percentage = Mathf.RoundToInt(value * 100f);
        volumeText.text = percentage.ToString();
    }

    void Update()
    {
        
    }
}
