/*
 * Tints a key image with flashColor and brings back the colour it had at Start after flashDuration
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PianoVisual : MonoBehaviour
{
    public Image keyImage;
    public Color flashColor = Color.gray;
    private Color originalColor;
    private float flashDuration = 0.2f;
    void Start()
    {
        if (keyImage == null)
        {
            keyImage = GetComponent<Image>();
        }
        originalColor = keyImage.color;
    }

    public void Flash()
    {
        // Stopping the pending restore means quick repeat presses keep the key tinted until 0.2 s
        // after the last press.
        StopAllCoroutines();
        StartCoroutine(ColourChange());
    }

    IEnumerator ColourChange()
    {
        keyImage.color = flashColor;
        yield return new WaitForSeconds(flashDuration);
        keyImage.color = originalColor;
    }

    void Update()
    {

    }
}
