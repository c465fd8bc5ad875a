/*
 * Singleton audio player built on AudioSystem. The first instance survives scene loads, and any
 * later one destroys its own GameObject. The named methods route fixed clips to PlayVoice or
 * PlayBGM, and the overrides drop null clips before reaching the base class.
 */
using UnityEngine;

public class audio_manager : AudioSystem
{
    protected static audio_manager instance = null;

    //*** BGM
    public AudioClip main_bgm;

    //*** SE
    public AudioClip tap_se;
    public AudioClip system_se;
    public AudioClip eat_se;
    public AudioClip lvup_se;


    public void Sound_Main_BGM()
    {
        PlayBGM(main_bgm);
    }

    public void EatFood()
    {
        PlayVoice(eat_se);
    }

    public void PlayerLevelUP()
    {
        PlayVoice(lvup_se);
    }


    public void TapSE()
    {
        PlayVoice(tap_se);
    }

    public void SystemSE()
    {
        PlayVoice(system_se);
    }



    protected override void Awake()
    {
        // A duplicate returns before base.Awake, so it never initialises and leaves the first
        // instance as Instance.
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        base.Awake();
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public static audio_manager Instance
    {
	    get { return instance; }
    }

    /// <summary>
    /// These two overrides only forward to the base class.
    /// </summary>
    protected override void FadeMusicBGM(bool isFadeIn, float volume_target, System.Action OnCompleted)
    {
        base.FadeMusicBGM(isFadeIn, volume_target, OnCompleted);
    }

    protected override void StopFadeMusicBGM()
    {
        base.StopFadeMusicBGM();
    }

    public override void PlayVoice(AudioClip clip)
    {
        // An unassigned clip, such as an empty Inspector slot, is silently skipped.
        if (clip == null) { return; }
        base.PlayVoice(clip);
    }

    public override void PlayVoice(AudioClip clip, float time_delay)
    {
        if (clip == null) { return; }
        base.PlayVoice(clip, time_delay);
    }

    public override void PlayBGM(AudioClip clip)
    {
        if (clip == null) { return; }
        base.PlayBGM(clip);
    }

}
