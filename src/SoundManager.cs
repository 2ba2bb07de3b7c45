/*
 * Awake keeps the latest instance in a static field for access from anywhere; each public method
 * plays or stops one of the five AudioSources through Play, where true starts the sound and false
 * stops it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set only in Awake, so it is null until a SoundManager has woken.
    /// </summary>
    public static SoundManager instance;
    public AudioSource selectionScreenMusic;
    public AudioSource gameplayMusic;
    public AudioSource spark;
    public AudioSource robotOff;
    public AudioSource warningBeep;

    void Awake()
    {
        instance = this;
    }

    void Play(AudioSource sound, bool on)
    {
        if (on)
        {
            sound.Play();
        }
        else
        {
            sound.Stop();
        }
    }

    public void SetSelectionScreenMusic(bool on)
    {
        Play(selectionScreenMusic, on);
    }

    public void SetGp(bool on)
    {
        Play(gameplayMusic, on);
    }

    public void PlaySparkSound(bool on)
    {
        Play(spark, on);
    }

    public void PlayRobotOffSound(bool on)
    {
        Play(robotOff, on);
    }

    public void PlayWarningBeepSound(bool on)
    {
        Play(warningBeep, on);
    }
}
