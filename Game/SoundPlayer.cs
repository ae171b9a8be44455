/*
 * Plays background music and sound effects from one component, reached through getInstance, which
 * falls back to the GameLogic object. Awake reads the two enable flags from PlayerPrefs,
 * defaulting to on, and the setters save them back. Music has one looping AudioSource; effects
 * share a queue of two AudioSources, both created lazily on a single child object. Whichever
 * player child is built first also gets the only AudioListener.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundPlayer : MonoBehaviour {
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; otherwise getInstance takes GameLogic's SoundPlayer
    /// component, which may be null if it has none.
    /// </summary>
    public static SoundPlayer m_Instance = null;

    private string KEY_SOUND_BG_ENABLE = "sound_bg_enable";
    private string KEY_SOUND_SE_ENABLE = "sound_SE_enable";

    private bool bgMusicEnable;
    private bool soundEffectEnable;

    /// <summary>
    /// 0 means no music. playBgMusicById ignores the id already current, and stopBgMusic resets
    /// this so the same id can start again.
    /// </summary>
    private int currentBgMusicId = 0;
    private AudioListener audioListener;
    private AudioSource BgMusicPlayer;
    private Queue<AudioSource> SoundEffectPlayers;
    private AudioSource SoundEffectPlayer_Loop;

    void Awake()
    {
        m_Instance = this;
        bgMusicEnable = 1 == PlayerPrefs.GetInt(KEY_SOUND_BG_ENABLE, 1);
        soundEffectEnable = 1 == PlayerPrefs.GetInt(KEY_SOUND_SE_ENABLE, 1);
    }

    void OnDestroy()
    {
        m_Instance = null;
    }

    public static SoundPlayer getInstance()
    {
        if (m_Instance == null)
        {
            GameObject go = CommonFunc.CreateGameLogic();
            m_Instance = go.GetComponent<SoundPlayer>();
        }

        return m_Instance;
    }

    /// <summary>
    /// Creates the music child on first use and stops any playing track so the caller can swap the
    /// clip; it returns true whenever the source exists.
    /// </summary>
    private bool getBgMusicPlayer()
    {
        if (BgMusicPlayer == null)
        {
            GameObject go = new GameObject();

            go.transform.parent = gameObject.transform;
            go.transform.localPosition = Vector3.zero;

            go.name = "BgMusicPlayer";

            //create audio listener
            if (audioListener == null)
            {
                audioListener = go.AddComponent<AudioListener>();
            }

            BgMusicPlayer = go.AddComponent<AudioSource>();
            BgMusicPlayer.loop = true;
            BgMusicPlayer.volume = 1.0f;
            BgMusicPlayer.pitch = 1.0f;
        }
        if (BgMusicPlayer != null)
        {
            if (BgMusicPlayer.isPlaying)
            {
                BgMusicPlayer.Stop();
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The first call builds the queue with two sources and returns the second. Later calls return
    /// the first idle source; if both are busy, the head moves to the back of the queue and is
    /// stopped and reused.
    /// </summary>
    private AudioSource getSoundEffectPlayer()
    {
        if (SoundEffectPlayers != null)
        {
            foreach (AudioSource clip in SoundEffectPlayers)
            {
                if (!clip.isPlaying)
                {
                    return clip;
                }
            }

            AudioSource first = SoundEffectPlayers.Dequeue();
            SoundEffectPlayers.Enqueue(first);
            if (first.isPlaying)
            {
                first.Stop();
            }

            return first;
        }
        else
        {
            SoundEffectPlayers = new Queue<AudioSource>();
            GameObject go = new GameObject();

            go.transform.parent = gameObject.transform;
            go.transform.localPosition = Vector3.zero;

            go.name = "SoundEffectPlayer";

            //create audio listener
            if (audioListener == null)
            {
                audioListener = go.AddComponent<AudioListener>();
            }

            AudioSource audio_source = go.AddComponent<AudioSource>();
            audio_source.volume = 1.0f;
            audio_source.pitch = 1.0f;

            SoundEffectPlayers.Enqueue(audio_source);

            AudioSource audio_source2 = go.AddComponent<AudioSource>();
            audio_source2.volume = 1.0f;
            audio_source2.pitch = 1.0f;

            SoundEffectPlayers.Enqueue(audio_source2);

            return audio_source2;
        }
    }

    public void playBgMusicById(int soundId)
    {
        // Checked before the enable flag, so a repeat of the current id returns early even when
        // music is off.
        if (currentBgMusicId == soundId)//已经是正在播放的music
        {
            return;
        }

        if (!bgMusicEnable)
        {
            return;
        }

        AudioClip ac = ResourceLoader.getInstance().getSoundAudioClipById(soundId);
        if (ac == null)
        {
            return;
        }

        if (getBgMusicPlayer())
        {
            currentBgMusicId = soundId;
            BgMusicPlayer.clip = ac;
            BgMusicPlayer.Play();
        }
        else
        {
            Debug.LogError("playBgMusicById " + soundId + " fail");
        }
    }

    public void stopBgMusic()
    {
        if ((BgMusicPlayer != null) && BgMusicPlayer.isPlaying)
        {
            BgMusicPlayer.Stop();
        }
        currentBgMusicId = 0;
    }

    /// <summary>
    /// PlayOneShot lets several clips overlap on one source; loop is cleared because the timed
    /// overload may have left it set on this source.
    /// </summary>
    public void playSoundEffectByClip(AudioClip audioClip)
    {
        if (!soundEffectEnable)
        {
            return;
        }

        if (audioClip == null)
        {
            return;
        }

        AudioSource sePlayer = getSoundEffectPlayer();
        if (sePlayer != null)
        {
            sePlayer.loop = false;
            sePlayer.PlayOneShot(audioClip);
        }
        else
        {
            Debug.LogError("playSoundEffectByClip fail");
        }
    }

    public void playSoundEffectById(int soundId)
    {
        if (!soundEffectEnable)
        {
            return;
        }

        AudioClip ac = ResourceLoader.getInstance().getSoundAudioClipById(soundId);
        if (ac == null)
        {
            return;
        }

        AudioSource sePlayer = getSoundEffectPlayer();
        if (sePlayer != null)
        {
            sePlayer.loop = false;
            sePlayer.PlayOneShot(ac);
        }
        else
        {
            Debug.LogError("playSoundEffectById " + soundId + " fail");
        }
    }

    //add some timed clips
    public void playSoundEffectById(int soundId, float playTime)
    {
        if (!soundEffectEnable)
        {
            return;
        }

        AudioClip ac = ResourceLoader.getInstance().getSoundAudioClipById(soundId);
        if (ac == null)
        {
            return;
        }

        // The looping source comes from the same rotation as one-shots; clip and loop are set on
        // it, and Invoke calls StopSoundEffectLoop after playTime seconds.
        SoundEffectPlayer_Loop = getSoundEffectPlayer();
        if (SoundEffectPlayer_Loop != null)
        {
            SoundEffectPlayer_Loop.loop = true;
            SoundEffectPlayer_Loop.clip = ac;
            SoundEffectPlayer_Loop.Play();
            Invoke("StopSoundEffectLoop", playTime);
        }
        else
        {
            Debug.LogError("playSoundEffectById " + soundId + " fail");
        }
    }

    public void StopSoundEffectLoop()
    {
        if ((SoundEffectPlayer_Loop != null) && (SoundEffectPlayer_Loop.isPlaying))
        {
            SoundEffectPlayer_Loop.Stop();
        }

        // Clearing the field makes a later stop with nothing pending do nothing.
        SoundEffectPlayer_Loop = null;
    }

    public void setBgMusicEnable(bool isEnable)
    {
        bgMusicEnable = isEnable;
        PlayerPrefs.SetInt(KEY_SOUND_BG_ENABLE, isEnable ? 1 : 0);
        if (isEnable)
        {
            // Enabling always requests track 1002, and nothing restarts if it is already current;
            // disabling stops music and clears currentBgMusicId.
            playBgMusicById(1002);
        }
        else
        {
            stopBgMusic();
        }
    }

    public void setSoundEffectEnable(bool isEnable)
    {
        soundEffectEnable = isEnable;
        PlayerPrefs.SetInt(KEY_SOUND_SE_ENABLE, isEnable ? 1 : 0);
        
        // Also mirrors the flag into NGUITools.soundEnable so NGUI's own sounds follow it.
        NGUITools.soundEnable = isEnable;
    }

    /// <summary>
    /// Each flag flips on its own, so differing flags swap: music on and effects off becomes music
    /// off and effects on.
    /// </summary>
    public void switchSoundEnable()
    {
        setBgMusicEnable(!bgMusicEnable);
        setSoundEffectEnable(!soundEffectEnable);
    }

    public bool getBgMusicEnable()
    {
        return bgMusicEnable;
    }

    public bool getSoundEffectEnable()
    {
        return soundEffectEnable;
    }
}
