/*
 * Plays its AudioSource on Awake, and on each click pauses or resumes it while hiding or showing
 * the speaker and light objects.
 */
using UnityEngine;

public class Speaker : ClickableObject
{
    [SerializeField] GameObject speakerObject;
    [SerializeField] GameObject lightObject;
    /// <summary>
    /// Tracks whether the sound is playing; because Awake always starts playback, this is expected
    /// to be true at start.
    /// </summary>
    [SerializeField] bool isPlaying = true;
    AudioSource _sound;

    void Awake()
    {
        _sound = GetComponent<AudioSource>();
        _sound.Play();
    }

    void Start() 
    {
        OnCollisionClicked += (sender, args) => ToggleSound();

    }

    void ToggleSound()
    {
        if (isPlaying)
        {
            _sound.Pause();
            speakerObject.SetActive(false);
            lightObject.SetActive(false);
        }
        else
        {
            _sound.Play();
            speakerObject.SetActive(true);
            lightObject.SetActive(true);
        }

        isPlaying = !isPlaying;
    }
}
