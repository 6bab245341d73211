/*
 * Plays one note, loading its clip by noteName from Resources/Audio at the current master volume,
 * then destroys its object when the clip ends.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    public static float masterVolume = 1f;
    public string noteName;
    private AudioSource audioSource;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.volume = masterVolume;
        AudioClip clip = Resources.Load<AudioClip>("Audio/" + noteName);

        // Without a clip, nothing plays and the object is never destroyed.
        if (clip != null)
        {
            audioSource.clip = clip;
            audioSource.Play();
            Destroy(gameObject, clip.length);
        }
    }

    void Update()
    {
    }
}
