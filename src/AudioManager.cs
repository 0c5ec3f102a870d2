using UnityEngine;

public class AudioManager : MonoBehaviour
{
    #region Static variables
    public static AudioManager I = null;
    #endregion

    void OnEnable()
    {
        I = this;

        DontDestroyOnLoad(this);
    }

    public void FadeInAudios(params VolumeTween[] audios)
    {
        foreach (VolumeTween audio in audios)
            audio.FadeAudioIn();
    }
    public void FadeOutAudios(params VolumeTween[] audios)
    {
        foreach (VolumeTween audio in audios)
            audio.FadeAudioOut();
    }
    /// <summary>
    /// Every item fades to the same targetVolume over the default duration.
    /// </summary>
    public void FadeInAudiosToVolume(float targetVolume, params VolumeTween[] audios)
    {
        foreach (VolumeTween audio in audios)
        {
            audio.FadeAudioToVolume(targetVolume);
        }
    }
    public void FadeOutAudioWithTime(VolumeTween audio, float fadeTime)
    {
        audio.FadeAudioOutWithTime(fadeTime);
    }

    public void FadeInAudioWithTime(VolumeTween audio, float fadeTime)
    {
        audio.FadeAudioInWithTime(fadeTime);
    }

    public void FadeOutAllAudios()
    {
        foreach (VolumeTween audio in FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[])
            audio.FadeAudioOut();
    }

    /// <summary>
    /// Behaves the same as FadeInAudios: each item gets FadeAudioIn with its default time.
    /// </summary>
    public void PlayAudios(params VolumeTween[] audios)
    {
        foreach (VolumeTween audio in audios)
            audio.FadeAudioIn();
    }

    public void FadeInAllAudios()
    {
        foreach (VolumeTween audio in FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[])
            audio.FadeAudioIn();
    }

    /// <summary>
    /// Restores each found VolumeTween to the volume it read when enabled; DisableAllAudios zeroes
    /// them without stopping playback.
    /// </summary>
    public void EnableAllAudios()
    {
        foreach (VolumeTween audio in FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[])
            audio.EnableAudio();
    }

    public void DisableAllAudios()
    {
        foreach (VolumeTween audio in FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[])
            audio.DisableAudio();
    }
}
