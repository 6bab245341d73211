/*
 * Shows or hides a hint panel to match a toggle. Turning it on clears a paired instance's toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowKeyHints : MonoBehaviour
{
    public Toggle toggle;
    public GameObject KeyUI;
    public ShowKeyHints otherHintScript;
    void Start()
    {
        KeyUI.SetActive(toggle.isOn);
        toggle.onValueChanged.AddListener(OnToggleChanged);
    }

    void OnToggleChanged(bool isOn)
    {
        KeyUI.SetActive(isOn);

        if (isOn && otherHintScript != null)
        {
            // This fires the other toggle's listener with false, which hides its panel and stops
            // there.
            otherHintScript.toggle.isOn = false;
        }
    }

    void Update()
    {
    }
}
