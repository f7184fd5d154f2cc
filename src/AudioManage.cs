/*
 * Plays the game's music and sound effects through two AudioSources and an AudioMixer, and keeps
 * the on/off switches in PlayerPrefs. Start applies the saved switches to the mixer and makes the
 * first instance a singleton that survives scene loads, reached through instance. The Play methods
 * pick clips by fixed index from two inspector arrays. They either layer a clip with PlayOneShot
 * or replace the source's clip. OnApplicationPause silences the mixer, freezes time and queues
 * reminder messages through GameSetting.showLocalNotification when the app goes to the background,
 * then undoes this on resume.
 */
using I2.Loc;
using Assets.SimpleAndroidNotifications;
using System;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManage : MonoBehaviour
{
    /// <summary>
    /// Set by the first Start to run; other code reaches the one persistent instance through it.
    /// </summary>
    public static AudioManage instance;
    /// <summary>
    /// _sound carries effects and is also muted directly by the sound switch; Music carries tracks
    /// and is silenced only through the mixer.
    /// </summary>
    public AudioSource _sound, Music;
    /// <summary>
    /// Clips are addressed by hard-coded index, so their order in the inspector matters; the
    /// highest index used is 37, so the array needs at least 38 entries or that call throws.
    /// </summary>
    public AudioClip[] LstSounds;
    /// <summary>
    /// Highest index used here is 13, so the array needs at least 14 entries.
    /// </summary>
    public AudioClip[] SoundGamePlay1;
    /// <summary>
    /// Must expose float parameters named MusicVol and SoundVol; throughout this class 0 dB means
    /// on and -80 dB means silenced.
    /// </summary>
    public AudioMixer ManageSound;
    /// <summary>
    /// checkOpenMusic and checkOpenSound record that the pause handler, not the player, silenced a
    /// group; checkTimeScale records that time was not at 1 when the app paused.
    /// </summary>
    private bool isPlayMusic, isPlaySound, checkTimeScale, checkOpenSound, checkOpenMusic;
    /// <summary>
    /// Scratch values filled by GetFloat in OnApplicationPause.
    /// </summary>
    float musicVolume, soundVolume;

    

    /// <summary>
    /// Drops VersionDB whenever the installed version changes: on first run it records the version,
    /// and later it resets when the stored value is no longer contained in Application.version.
    /// Because this is a substring test, a stored "1.2" still matches "1.2.1" and nothing is
    /// cleared.
    /// </summary>
    private void OnEnable()
    {
        string s = Application.version;
        if (!PlayerPrefs.HasKey("CurrentVersion"))
        {
            PlayerPrefs.SetString("CurrentVersion", s);
            if (PlayerPrefs.HasKey("VersionDB"))
                PlayerPrefs.DeleteKey("VersionDB");
        }
        else if (!s.Contains(PlayerPrefs.GetString("CurrentVersion")))
        {
            if (PlayerPrefs.HasKey("VersionDB"))
            {
                PlayerPrefs.DeleteKey("VersionDB");
            }
            PlayerPrefs.SetString("CurrentVersion", s);
        }
    }

    /// <summary>
    /// Saves the choice and sets the music group to 0 dB or -80 dB; the saved value is what
    /// InitSound and the resume path read back.
    /// </summary>
    public void SettingMusic(bool isPlay)
    {
        PlayerPrefsX.SetBool("MusicVol", isPlay);
        if (isPlay)
        {
            ManageSound.SetFloat("MusicVol", 0);
        }
        else
        {
            ManageSound.SetFloat("MusicVol", -80);
        }
    }
    /// <summary>
    /// Unlike music, effects are silenced twice, by muting _sound and by the mixer level.
    /// </summary>
    public void SettingSound(bool isPlay)
    {
        PlayerPrefsX.SetBool("SoundVol", isPlay);
        _sound.mute = !isPlay;
        if (isPlay)
        {
            ManageSound.SetFloat("SoundVol", 0);
        }
        else
        {
            ManageSound.SetFloat("SoundVol", -80);
        }
    }
    public void PlaySoundSlide()
    {
    }
    /// <summary>
    /// PlayOneShot layers the clip over whatever _sound is playing and leaves _sound.clip
    /// untouched.
    /// </summary>
    public void PlaySoundTrash()
    {
        AudioClip clip = LstSounds[6];
        _sound.PlayOneShot(clip);
    }
    public void PlayButtonClick()
    {
        _sound.PlayOneShot(LstSounds[7]);
    }
    public void PlayButtonClose()
    {
        _sound.PlayOneShot(LstSounds[22]);
    }
    /// <summary>
    /// Assigning clip and calling Play replaces the source's current clip, so starting one of these
    /// sounds cuts off any earlier clip started the same way.
    /// </summary>
    public void PlayShowError()
    {
        _sound.clip = LstSounds[20];
        _sound.Play();
    }
    public void PlayShowBubble()
    {
        _sound.clip = LstSounds[14];
        _sound.Play();
    }
    public void PlayCharwin()
    {
        _sound.clip = LstSounds[13];
        _sound.Play();
    }
    public void PlayGetCoins()
    {
        _sound.clip = LstSounds[11];
        _sound.Play();
    }
    public void PlayUpgrade()
    {
        _sound.clip = LstSounds[12];
        _sound.Play();

    }
    public void PlayCookDone()
    {
        _sound.clip = LstSounds[10];
        _sound.Play();

    }
    public void PlayCongrat()
    {
        _sound.clip = LstSounds[0];
        _sound.Play();
    }

    public void PlayCollectCream()
    {
        _sound.clip = LstSounds[17];
        _sound.Play();
    }

    /// <summary>
    /// Gameplay sounds use the second array, whose indices do not follow call order; PlayMeatBurn
    /// uses 3 while PlayMeatBegin uses 12.
    /// </summary>
    public void PlayAddMeat()
    {
        _sound.clip = SoundGamePlay1[0];
        _sound.Play();
    }

    public void PlayAddSauce()
    {
        _sound.clip = SoundGamePlay1[1];
        _sound.Play();
    }

    public void PlayAddTomato()
    {
        _sound.clip = SoundGamePlay1[2];
        _sound.Play();
    }

    public void PlayMeatBegin()
    {
        _sound.clip = SoundGamePlay1[12];
        _sound.Play();
    }

    public void PlayMeatDone()
    {
        _sound.clip = SoundGamePlay1[13];
        _sound.Play();
    }

    public void PlayMeatFinish()
    {
        _sound.clip = SoundGamePlay1[4];
        _sound.Play();
    }

    public void PlayMeatBurn()
    {
        _sound.clip = SoundGamePlay1[3];
        _sound.Play();
    }

    public void PlayDrinkStart()
    {
        _sound.clip = SoundGamePlay1[5];
        _sound.Play();
    }

    public void PlayDrinking()
    {
        _sound.clip = SoundGamePlay1[7];
        _sound.Play();
    }

    public void PlayDrinkFinish()
    {
        _sound.clip = SoundGamePlay1[6];
        _sound.Play();
    }

    public void PlayClickDrink()
    {
        _sound.clip = SoundGamePlay1[11];
        _sound.Play();
    }

    public void PlayFryBegin()
    {
        _sound.clip = SoundGamePlay1[8];
        _sound.Play();
    }

    public void PlayFryWork()
    {
        _sound.clip = SoundGamePlay1[10];
        _sound.Play();
    }

    public void PlayFryEnd()
    {
        _sound.clip = SoundGamePlay1[9];
        _sound.Play();
    }

    public void PalySoundOpen2nd()
    {
        _sound.clip = LstSounds[21];
        _sound.Play();
    }
   
    /// <summary>
    /// Applies the saved switches, both defaulting to on, to the mixer and to _sound. Start calls
    /// it before the singleton check, so a duplicate also applies them before it is destroyed.
    /// </summary>
    protected void InitSound()
    {
        isPlayMusic = PlayerPrefsX.GetBool("MusicVol", true);
        if (isPlayMusic)
        {
            ManageSound.SetFloat("MusicVol", 0);
        }
        else
        {
            ManageSound.SetFloat("MusicVol", -80);
        }
        isPlaySound = PlayerPrefsX.GetBool("SoundVol", true);
        if (isPlaySound)
        {
            ManageSound.SetFloat("SoundVol", 0);
        }
        else
        {
            ManageSound.SetFloat("SoundVol", -80);
        }
        _sound.mute = !isPlaySound;
    }
    // Use this for initialization
    void Start()
    {

        // These values are overwritten at once by InitSound from the saved settings.
        isPlaySound = isPlayMusic = true;
        InitSound();
        // The first instance survives scene loads; any later one destroys its own GameObject,
        // leaving a single copy.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);

        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    public void AudioClick(AudioClip _soundClick)
    {
        _sound.PlayOneShot(_soundClick);
    }
    /// <summary>
    /// Replaces the current track and restarts playback; loop is set right after Play and applies
    /// to the clip now playing.
    /// </summary>
    public void PlayMusic(AudioClip _musicClick, bool _loop)
    {
        Music.clip = _musicClick;
        Music.Play();
        Music.loop = _loop;

    }

    /// <summary>
    /// Receives true when the app goes to the background and false when it returns; the flags set
    /// in the first branch let the second branch undo only what the pause changed.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        ManageSound.GetFloat("MusicVol", out musicVolume);
        ManageSound.GetFloat("SoundVol", out soundVolume);
        if (isPause)
        {
            // Only groups sitting at 0 dB are silenced and flagged; a group the player already
            // turned off stays at -80 and is left alone on resume.
            if (musicVolume == 0)
            {
                ManageSound.SetFloat("MusicVol", -80);
                checkOpenMusic = true;
            }
            if (soundVolume == 0)
            {
                ManageSound.SetFloat("SoundVol", -80);
                checkOpenSound = true;
            }
            // Time is frozen only if it ran at normal speed; any other value, including an already
            // frozen game, is flagged so resume does not restart time.
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
            }
            else
            {
                checkTimeScale = true;
            }
            // Seven messages are queued, with delay values that depend on isUnlockAll; the smaller
            // set is used when it is true.
            if (GameSetting.isUnlockAll)
            {
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push1"), 60, 1);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push2"), 120, 2);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push3"), 180, 3);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push4"), 240, 4);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push5"), 300, 5);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push6"), 360, 6);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push6"), 420, 7);
            }
            else
            {
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push1"), 86400, 1);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push2"), 259200, 3);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push3"), 432000, 5);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push4"), 604800, 7);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push5"), 1209600, 14);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push6"), 1814400, 21);
                GameSetting.showLocalNotification(LocalizationManager.GetTranslation("Push6"), 2592000, 30);
            }
        }
        else
        {
            // A group comes back only if its saved switch is still on and the pause silenced it.
            // For example, music on before the pause gives checkOpenMusic true, and with MusicVol
            // still saved as true the mixer returns to 0 dB.
            isPlayMusic = PlayerPrefsX.GetBool("MusicVol", true);
            if (isPlayMusic && checkOpenMusic)
            {
                ManageSound.SetFloat("MusicVol", 0);
            }
            isPlaySound = PlayerPrefsX.GetBool("SoundVol", true);
            if (isPlaySound && checkOpenSound)
            {
                ManageSound.SetFloat("SoundVol", 0);
            }
            if (checkTimeScale)
            {
                // The game was already frozen before the pause, so it stays frozen.
                Time.timeScale = 0;
                checkTimeScale = false;
            }
            else
            {
                // Normal speed resumes, and the map UI is refreshed when UIMapHandle.Instance
                // exists.
                Time.timeScale = 1;
                if (!GameSetting.isCheckTimeAdsPause && UIMapHandle.Instance)
                    UIMapHandle.Instance.CheckTimeWatchAds();
                if (UIMapHandle.Instance)
                    TopBarMap.Instance.updateHeart();
            }
            // Flags are cleared and all pending notifications are cancelled, so the queued
            // reminders only matter while the app stays in the background.
            checkOpenMusic = false;
            checkOpenSound = false;
            NotificationManager.CancelAll();
        }
    }

    public void stopSound()
    {
        _sound.Stop();
    }

    public void PlayLoadingSound()
    {
        _sound.PlayOneShot(LstSounds[22]);
    }

    public void PlayIapSound()
    {
        _sound.PlayOneShot(LstSounds[23]);
    }

    public void PlayGoalSound()
    {
        _sound.PlayOneShot(LstSounds[24]);

    }

    public void PlayLoseSound()
    {
        _sound.PlayOneShot(LstSounds[26]);
    }

    public void PlayFoodSound()
    {
        _sound.PlayOneShot(LstSounds[27]);
    }

    public void PlayCameraSound()
    {
        _sound.PlayOneShot(LstSounds[28]);
    }

    public void PlayOrderFinishSound()
    {
        _sound.PlayOneShot(LstSounds[29]);
    }

    public void PlayTimeClockSound()
    {
        _sound.PlayOneShot(LstSounds[30]);
    }

    public void PlayTimeUpSound()
    {
        _sound.PlayOneShot(LstSounds[31]);
    }

    public void PlayLevelStartSound()
    {
        _sound.PlayOneShot(LstSounds[32]);
    }

    public void PlayReadingBookSound()
    {
        _sound.PlayOneShot(LstSounds[33]);
    }

    public void PlayCharHappySound()
    {
        _sound.PlayOneShot(LstSounds[34]);
    }

    public void PlayCombo3Sound()
    {
        _sound.PlayOneShot(LstSounds[35]);
    }

    public void PlayCombo4Sound()
    {
        _sound.PlayOneShot(LstSounds[36]);
    }

    public void PlayCombo5Sound()
    {
        _sound.PlayOneShot(LstSounds[37]);
    }
}
