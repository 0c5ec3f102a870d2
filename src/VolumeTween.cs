/*
 * Wraps the sibling AudioSource with volume fades driven by an NGUI TweenVolume. Each fade first
 * cancels any running tween, re-enables and restarts the source, then tweens the volume and, when
 * the tween finishes, disables the source if the volume ended at 0.
 */
using System.Linq;
using UnityEngine;

public class VolumeTween : MonoBehaviour
{
    /// <summary>
    /// Default fade duration in seconds, passed to UITweener.Begin.
    /// </summary>
    private const float TRANSITION_SPEED = 0.1f;
	private AudioSource _audioSource;
	private TweenVolume _tv;
	/// <summary>
	/// Volume read at each OnEnable; EnableAudio restores the source to it.
	/// </summary>
	private float initialVolume;

	public bool IsVolume
	{
		get{return Volume>0;}
	}

	public float Volume
	{
		get{return _audioSource.volume;}
		set{_audioSource.volume = value;}
	}

	void OnEnable()
	{
		_audioSource = GetComponent<AudioSource>();
		initialVolume = Volume;
	}
	
	void CheckEnableAudio()
	{
		// Runs after every fade ends, switching the source off when the fade left it at zero
		// volume.
		_audioSource.enabled = Volume>0;
	}

	void OnLevelWasLoaded()
	{
		_audioSource = GetComponent<AudioSource>();
	}

	public void SetVolume(float vol)
	{
		StopIfRunning();
		_audioSource.volume = vol;
		CheckEnableAudio();
	}
	
	public void FadeAudioToVolume(float targetVolume, float time = TRANSITION_SPEED)
	{
		StopIfRunning();
		_audioSource.enabled = true;
		_audioSource.Play();
		_tv = UITweener.Begin<TweenVolume>(gameObject,time);
		_tv.from = Volume;
		_tv.to = targetVolume;
		// Set replaces any earlier finish callback, so only CheckEnableAudio runs when this tween
		// ends.
		EventDelegate.Set(_tv.onFinished, CheckEnableAudio);
	}
    public void FadeAudioIn(float time = TRANSITION_SPEED)
    {
		StopIfRunning();
		_audioSource.enabled = true;
		_audioSource.Play();
		_tv = UITweener.Begin<TweenVolume>(gameObject,time);
		_tv.from = Volume;
		// Goes to full volume if currently audible, otherwise stays silent: 0.4 fades to 1, while
		// 0 stays at 0.
		_tv.to = Volume>0?1:0;
		EventDelegate.Set(_tv.onFinished, CheckEnableAudio);
    }

    public void FadeAudioOut(float time = TRANSITION_SPEED)
    {
		StopIfRunning();
		_audioSource.enabled = true;
		_audioSource.Play();
		_tv = UITweener.Begin<TweenVolume>(gameObject,time);
		_tv.from = Volume;
		_tv.to = 0;
		EventDelegate.Set(_tv.onFinished, CheckEnableAudio);
    }
    public void FadeAudioOutWithTime(float time)
    {
		StopIfRunning();
		_audioSource.enabled = true;
		_audioSource.Play();
		_tv = UITweener.Begin<TweenVolume>(gameObject,time);
		_tv.from = Volume;
		_tv.to = 0;
		EventDelegate.Set(_tv.onFinished, CheckEnableAudio);
    }
    public void FadeAudioInWithTime(float time)
    {
		StopIfRunning();
		_audioSource.enabled = true;
		_audioSource.Play();
		_tv = UITweener.Begin<TweenVolume>(gameObject,time);
		// Unlike FadeAudioIn, always starts from silence and ends at 1 whatever the current
		// volume.
		_tv.from = 0;
		_tv.to = 1;
		EventDelegate.Set(_tv.onFinished, CheckEnableAudio);
    }

    /// <summary>
    /// The volume is forced to 0 first, then fades to FadeAudioIn's target for the volume it had.
    /// </summary>
    public void FadeAudioOutIn()
    {
        float targetVolume = IsVolume?1:0;
        // SetVolume(0) also disables the source; FadeAudioToVolume re-enables and restarts it.
        SetVolume(0f);
        FadeAudioToVolume(targetVolume);
    }

    public void EnableAudio()
    {
		Volume = initialVolume;
        _audioSource.volume = Volume;
	}

	public void DisableAudio()
	{
		// Leaves the source enabled and playing; only its volume drops.
		_audioSource.volume = 0;
	}

    public void PlayAudio()
    {
		_audioSource.enabled = true;
        _audioSource.Play();
    }
	
	private void StopIfRunning()
	{
		// _tv stays null until the first fade; after that the stored tween is disabled to freeze
		// it, and playback stops until the next Play.
		if(_tv != null) 
		{
			_audioSource.Stop();
			_tv.enabled = false;
		}
	}
}
