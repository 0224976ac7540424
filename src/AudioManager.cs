using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps one instance across scenes; later copies destroy themselves in Awake. The BGM and SFX
/// switches are kept in PlayerPrefs as 1 (on) or 0 (off), on at first; setting the same value
/// again changes nothing and raises no event.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager instance;

    public AudioSource musicSource;
    public SFXPool sfxPool;

    public event System.Action OnUpdateBgmVolume;
    public event System.Action OnUpdateSfxVolume;

    public static AudioManager GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        instance = this;

        musicSource.mute = !bgmVolume;
    }

    public bool bgmVolume
    {
        get
        {
            return PlayerPrefs.GetInt("BgmVolume", 1) == 1;
        }
        set
        {
            if (bgmVolume == value) return;
            PlayerPrefs.SetInt("BgmVolume", value ? 1 : 0);
            musicSource.mute = !value;
            if (OnUpdateBgmVolume != null)
                OnUpdateBgmVolume();
        }
    }

    /// <summary>
    /// Read by each PlaySFX, so a change reaches the next sound effect.
    /// </summary>
    public bool sfxVolume
    {
        get
        {
            return PlayerPrefs.GetInt("SfxVolume", 1) == 1;
        }
        set
        {
            if (sfxVolume == value) return;
            PlayerPrefs.SetInt("SfxVolume", value ? 1 : 0);
            if (OnUpdateSfxVolume != null)
                OnUpdateSfxVolume();
        }
    }

    /// <summary>
    /// The same clip already playing goes on without a restart.
    /// </summary>
    public void PlayBGM(AudioClip clip)
    {
        if (musicSource.clip == clip && musicSource.isPlaying) return;
        musicSource.clip = clip;
        musicSource.loop = true;
        musicSource.Play();
    }

    /// <summary>
    /// Plays on a pooled source, kept under this object so it outlives scene loads, and hands it
    /// back to the pool when the clip has played.
    /// </summary>
    public void PlaySFX(AudioClip clip, float volume = 1)
    {
        if (clip == null) return;
        GameObject pooled = sfxPool.GetPooledObject();
        pooled.transform.parent = transform;

        AudioSource source = pooled.GetComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.mute = !sfxVolume;
        source.Play();
        StartCoroutine(Release(pooled, clip.length));
    }

    public void PlaySFX(AudioClip[] clips)
    {
        if (clips == null || clips.Length == 0) return;
        PlaySFX(clips[Random.Range(0, clips.Length)]);
    }

    IEnumerator Release(GameObject pooled, float after)
    {
        yield return new WaitForSeconds(after);
        pooled.SetActive(false);
    }
}
