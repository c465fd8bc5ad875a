/*
 * Plays voice clips and background music on this object's audio sources, with delayed starts and
 * volume fades run as coroutines. Voice goes to the first AudioSource and music to the last.
 * PlayBGM(clip) fades the music out, swaps the clip and then starts a second fade. Each fade
 * replaces any fade still running, through the shared _coroutine_MusicBGM handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AudioSystem : MonoBehaviour {

	protected AudioSource audiosource;

	protected AudioSource audiosource_bgm;

	protected virtual void Awake()
	{
		// Voice uses the first AudioSource and music the last, so with a single source both share
		// it; with no AudioSource at all, Last() throws.
		audiosource = this.gameObject.GetComponent<AudioSource> ();
		audiosource_bgm = this.gameObject.GetComponents<AudioSource> ().Last();
	}

	#region VOICE
	public virtual void PlayVoice(AudioClip clip, float time_delay)
	{
		WaitToPlay (time_delay, () => {
			PlayVoice (clip);
		});
	}

	public virtual void PlayVoice(AudioClip clip)
	{
		// IsSound reads PlayerPrefs on each call, so a muted setting takes effect on the next
		// voice.
		if (GameSystem.Instance.IsSound && clip != null) {
			audiosource.clip = clip;
			audiosource.volume = 0.7f;
			audiosource.Play ();
		}
	}

	public void PauseVoice()
	{
		audiosource.Pause ();
	}
#endregion

	#region MUSIC_BGM
	public virtual void PlayBGM(AudioClip clip)
	{
		// The music first fades to 0; the follow-up fade to 0.3 then finds the volume already at
		// 0.3 or 0, so it ends at once.
		FadeMusicBGM (false, 0f, () => {
			if (clip != null) {
				audiosource_bgm.clip = clip;
				audiosource_bgm.volume = 0.3f;
				audiosource_bgm.Play ();
			}

			FadeMusicBGM (false, 0.3f, null);
		});
	}

	public virtual void PlayBGM()
	{
		audiosource_bgm.Play ();
		audiosource_bgm.volume = 0.3f;
	}

	public virtual void PauseBGM()
	{
		audiosource_bgm.Pause ();
	}

	protected Coroutine _coroutine_MusicBGM;

	protected virtual void FadeMusicBGM(bool isFadeIn, float volume_target , Action OnCompleted)
	{
		// Stopping the previous fade means its OnCompleted never runs.
		StopFadeMusicBGM ();
		_coroutine_MusicBGM = StartCoroutine (IEFadeMusicBGM (isFadeIn, volume_target, OnCompleted));
	}

	protected virtual void StopFadeMusicBGM()
	{
		if (_coroutine_MusicBGM != null) {
			StopCoroutine (_coroutine_MusicBGM);
		}
	}

	protected IEnumerator IEFadeMusicBGM(bool isFadeIn, float _volume_target , Action OnCompleted)
	{

		if (!isFadeIn) {
			// Steps of 0.01 with a realtime wait between them, so going from 0.3 down to 0 takes
			// about 30 steps, whatever Time.timeScale is.
			while (audiosource_bgm.volume > _volume_target) {
				audiosource_bgm.volume -= 0.01f;
				yield return new WaitForSecondsRealtime (0.01f);
			}

			if (OnCompleted != null) {
				OnCompleted ();
			}
		} else {
			while (audiosource_bgm.volume < 1f) {
				audiosource_bgm.volume += 0.01f;
				yield return new WaitForSecondsRealtime (0.01f);
				if (audiosource_bgm.volume >= _volume_target) {
					audiosource_bgm.volume = _volume_target;
					if (OnCompleted != null) {
						OnCompleted ();
					}
					break;
				}
			}
		}


	}
	#endregion


	#region WaitToPlay
	protected void WaitToPlay(float _time_delay, Action OnAction )
	{
		StartCoroutine (IEWaitToPlay (_time_delay, OnAction));
	}

	protected IEnumerator IEWaitToPlay(float _time_delay, Action OnAction)
	{
		yield return new WaitForSecondsRealtime (_time_delay);
		if (OnAction != null) {
			OnAction ();		
		}
	}
	#endregion
}
