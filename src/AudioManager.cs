/*
 * Keeps one audio object alive across scenes, with a looping music source and an effects source,
 * and mutes, sets and fades their volumes. The first instance registers itself in Global.Audio and
 * survives scene loads, and later copies destroy themselves. On start it applies the saved music
 * and effects settings, then starts the main theme. Repeats of the same effect clip within a
 * rolling one-second window are dropped, using a static set shared by all instances. Muting sets
 * both the AudioSource volume and an exposed AudioMixer parameter, and unmuting restores the
 * volume saved when muting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Used as a set of clip names already played in the current window; the values are always
    /// null.
    /// </summary>
    private static Dictionary<string, object> currentSounds = new Dictionary<string, object>();

    public UnityEngine.Audio.AudioMixer MainMixer;
    public AudioSource MusicSource = null;
    public AudioSource FXSource = null;

    public static Sounds Sounds;    
    private AudioClip currentAudioClip = null;
    /// <summary>
    /// Start of the current one-second window, in scaled seconds.
    /// </summary>
    private float lastFrameSound = 0;
    private float lastVolumeMusic = 0;
    private float lastVolumeFX = 0;

    private void Awake()
    {
        //EXISTE SOLO UNO
        if (Global.Audio == null)
        {
            Sounds = GetComponent<Sounds>();

            MusicSource.loop = true;
            FXSource.loop = false;  

            // These seed what unmuting restores: with music allowed, MuteMusic(false) sets volume
            // 1, while MuteMusic(true) replaces the seed with the source's current volume.
            lastVolumeMusic = Global.Configuration.AllowMusic ? 1 : 0;
            lastVolumeFX = Global.Configuration.AllowSoundFX ? 1: 0;

            MuteMusic(!Global.Configuration.AllowMusic);
            MuteFX(!Global.Configuration.AllowSoundFX);

            PlayMusic(Sounds.MUSIC_Main);

            //INICIALIZAR La REFERENCIA GLOBAL
            Global.Audio = this;

            //REPARENT: por si tiene un padre.
            this.transform.parent = null;

            //Nunca destruir
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            //Eliminar
            Destroy(this.gameObject);
        }
    }
    
    public void PlayMusic()
    {
        if (!MusicSource.isPlaying && currentAudioClip != null)
        {
            MusicSource.Play();
        }
    }
    
    public void PlayOneShot(AudioClip sound)
    {
        if (sound != null) PlayOneShot(sound, 1.0f);
    }
    
    public void PlayOneShot(AudioClip sound, float volumeScale)
    {
        if (FXSource == null || sound == null) return;

        //Reset las veces que se toca varias colisiones al mismo tiempo
        if (lastFrameSound + 1f < Time.time)
        {
            // Example: clip hit at 10.0 s plays and opens a window, at 10.5 s it is skipped, and
            // at 11.2 s, since 10.0 + 1 < 11.2, the set clears and it plays again.
            currentSounds.Clear();
            lastFrameSound = Time.time;
        }

        string soundName = sound.name;

        if (!currentSounds.ContainsKey(soundName))
        {
            currentSounds.Add(soundName, null);

            FXSource.PlayOneShot(sound, volumeScale);
        }
    }

    public void PlayMusic(AudioClip music)
    {
        //current music
        if (currentAudioClip != null && currentAudioClip == music) return;

        // A clip that is already current returns early above, so a scene asking for the music
        // already playing does not restart it.
        MusicSource.Stop();

        currentAudioClip = music;

        if (music != null)
        {
            MusicSource.clip = music;
            // With music disallowed, the clip is assigned but not started; PlayMusic() can start
            // it later.
            if (Global.Configuration.AllowMusic) MusicSource.Play();
        }
    }
    
    public void MuteMusic(bool mute)
    {
        if (mute)
        {
            lastVolumeMusic = MusicSource.volume;
            MusicSource.volume = 0f;

            // -80 dB is the mixer's lowest level, and 0 dB on unmute leaves the group at unity
            // gain.
            MainMixer.SetFloat("MusicVolume", -80f);
        }
        else
        {
            MusicSource.volume = Mathf.Clamp(lastVolumeMusic, 0f, 1f);
            MainMixer.SetFloat("MusicVolume", 0f);
        }
    }

    public void MuteFX(bool mute)
    {
        if (mute)
        {
            lastVolumeFX = FXSource.volume;
            FXSource.volume = 0f;
            MainMixer.SetFloat("FxVolume", -80f);
        }
        else
        {
            MainMixer.SetFloat("FxVolume", 0f);
            FXSource.volume = Mathf.Clamp(lastVolumeFX, 0f, 1f);
        }
    }

    public void SetVolume_Music(float volume)
    {
        MusicSource.volume = Mathf.Clamp(volume, 0f, 1f);
    }

    public void SetVolume_FX(float volume)
    {
        FXSource.volume = Mathf.Clamp(volume, 0f, 1f);
    }

    public void FadeInMusic(float endValue)
    {
        StartCoroutine(FadeInCoroutine(endValue));
    }

    IEnumerator FadeInCoroutine(float endValue)
    {
        // Steps are 0.1 every 0.1 s of scaled time, so the fade halts while Time.timeScale is 0.
        // Going from 0.2 toward 0.5 takes about three steps and can end up to one step past end.
        float end = Mathf.Clamp(endValue, 0f, 1f);

        while (MusicSource.volume < end)
        {
            MusicSource.volume += 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void FadeOutMusic(float endValue)
    {
        StartCoroutine(FadeOutCoroutine(endValue));
    }

    IEnumerator FadeOutCoroutine(float endValue)
    {
        float end = Mathf.Clamp(endValue, 0f, 1f);

        while (MusicSource.volume > end)
        {
            MusicSource.volume -= 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
