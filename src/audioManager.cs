/*
 * Plays looping music and one-shot effects on two AudioSources of a single lazily created object,
 * with each channel's volume kept in PlayerPrefs.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{
    static audioManager instance;
    public AudioSource mainSource;   //背景音乐
    public AudioSource effectSource; //音效

    public static audioManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("audioManager").AddComponent<audioManager>();
        }
        return instance;
    }

    void Awake()
    {
        // AddComponent runs Awake at once, so both sources exist by the time GetInstance returns.
        mainSource = gameObject.AddComponent<AudioSource>();
        effectSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayMainMuisc(string path)
    {
        mainSource.clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        mainSource.loop = true;
        mainSource.volume = GetVolume(true);
        mainSource.Play();
    }

    public void PlaySoundEffect(string path)
    {
        effectSource.volume = GetVolume(false);
        effectSource.PlayOneShot(Resources.Load(path, typeof(AudioClip)) as AudioClip);
    }

    public float GetVolume(bool isMain)
    {
        // Reads the saved value, default 1, not the source's current volume.
        return PlayerPrefs.GetFloat(isMain ? "mainVolume" : "effectVolume", 1);
    }

    public void SetVolume(float v, bool isMain)
    {
        // Saves the value and applies it at once to the matching live source.
        PlayerPrefs.SetFloat(isMain ? "mainVolume" : "effectVolume", v);
        (isMain ? mainSource : effectSource).volume = v;
    }
}
