/*
 * Keeps one persistent instance that plays one of three inspector-assigned AudioSources as music.
 * It switches songs at once through PlayMusic or with a volume fade through FadeOutFadeIn. The
 * fade runs as a coroutine started through AsyncManager, so StopSound can halt it, and isFading
 * plus a one-entry queue make requests made during a fade wait until it ends. Fades change source
 * volumes, so the volumes found in Awake serve as defaults for each song start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    private const float DEFAULT_FADE_TIME = 1.0f;

    public enum Songs { Menu, Gameplay, Boss }

    static MusicPlayer instance;

    public AudioSource Menu;
    public AudioSource Gameplay;
    public AudioSource Boss;

    private bool _enabled = true;

    private bool isFading = false;
    private AudioSource currentlyPlayingClip;
    private Songs? currentEnumClip;
    private List<Songs> clipQueue = new List<Songs>();

    /// <summary>
    /// Inspector volumes, captured before any fade changes them; both play paths start a song at
    /// this level.
    /// </summary>
    private Dictionary<AudioSource, float> mDefaultVolumes = new Dictionary<AudioSource, float>();

    private Coroutine mCurrentFadeCoroutine = null;

    public static MusicPlayer Instance 
    {
        get
        {
            return instance;
        }

        private set
        {
            instance = value;
        }
    }

    public bool Enabled
    {
        get
        {
            return _enabled;
        }

        set
        {
            if (value == false)
            {
                StopSound();
            }
            _enabled = value;    
        }
    }

    void Awake()
    {
        Menu.playOnAwake = Gameplay.playOnAwake = Boss.playOnAwake = false;

        DontDestroyOnLoad(this);
        // The last instance to wake becomes Instance.
        instance = this;

        mDefaultVolumes[Menu] = Menu.volume;
        mDefaultVolumes[Gameplay] = Gameplay.volume;
        mDefaultVolumes[Boss] = Boss.volume;
    }

    private void SetNewMusic(Songs newClip)
    {
        currentEnumClip = newClip;
        switch (newClip)
        {
            case Songs.Menu:
                currentlyPlayingClip = Menu;
                break;

            case Songs.Gameplay:
                currentlyPlayingClip = Gameplay;
                break;

            case Songs.Boss:
                currentlyPlayingClip = Boss;
                break;

            default:
                break;
        }
    }

    public void PlayMusic(Songs newClip, bool loop = true)
    {
        if (Enabled)
        {
            // currentEnumClip is null at start and after StopSound, so any song counts as new;
            // asking for the current song only updates looping and does not restart it.
            if (newClip != currentEnumClip)
            {
                if (currentlyPlayingClip != null)
                {
                    this.StopSound();
                }

                this.SetNewMusic(newClip);
                currentlyPlayingClip.loop = loop;
                currentlyPlayingClip.volume = mDefaultVolumes[currentlyPlayingClip];
                currentlyPlayingClip.Play();
            }
            else
            {
                currentlyPlayingClip.loop = loop;
            }
        }
    }

    public void FadeOutFadeIn(Songs newClip, bool loopNewClip = true, float outTimer = DEFAULT_FADE_TIME, float inTimer = DEFAULT_FADE_TIME)
    {
        if (Enabled)
        {
            // While a fade runs or a song waits, the queue is replaced by this request, so only
            // the latest survives. The queue keeps only the song, so that request's loop flag and
            // fade times are dropped.
            if (!isFading && clipQueue.Count == 0)
            {
                if (newClip != currentEnumClip)
                {
                    isFading = true;
                    // Started through AsyncManager so that StopSound can stop the tracked
                    // coroutine.
                    mCurrentFadeCoroutine = this.Execute(this.InternalFadeOutFadeIn, newClip, loopNewClip, outTimer, inTimer);
                }
                else
                {
                    currentlyPlayingClip.loop = loopNewClip;
                }
            }
            else
            {
                clipQueue.Clear();
                clipQueue.Add(newClip);
            }
        }
    }

    private IEnumerator InternalFadeOutFadeIn(Songs newClip, bool loopNewClip, float outTimer, float inTimer)
    {
        // With no song playing there is nothing to fade out, so only the fade-in runs.
        float startVolume = currentlyPlayingClip != null ? currentlyPlayingClip.volume : 0;
        float endVolume = 0;
        float i = 0;
        // i rises by 1/outTimer per second of frame time, so the fade lasts about outTimer
        // seconds. Example: outTimer 1 at 60 frames per second adds about 0.017 per pass, roughly
        // 60 passes; Mathf.Lerp clamps i above 1.
        float step = 1f / outTimer;

        while (currentlyPlayingClip != null && i <= 1.0f)
        {
            i += step * Time.deltaTime;
            currentlyPlayingClip.volume = Mathf.Lerp(startVolume, endVolume, i);
            yield return new WaitForSeconds(step * Time.deltaTime);
        }

        if (currentlyPlayingClip != null)
        {
            currentlyPlayingClip.Stop();
            // The old source gets its pre-fade volume back instead of being left silent.
            currentlyPlayingClip.volume = startVolume;
        }

        SetNewMusic(newClip);
        currentlyPlayingClip.loop = loopNewClip;

        startVolume = 0;
        // The new song's default volume, the level it fades up to.
        endVolume = mDefaultVolumes[currentlyPlayingClip];
        i = 0;
        step = 1f / inTimer;

        currentlyPlayingClip.volume = 0;
        currentlyPlayingClip.Play();

        while (i <= 1.0f)
        {
            i += step * Time.deltaTime;
            currentlyPlayingClip.volume = Mathf.Lerp(startVolume, endVolume, i);
            yield return new WaitForSeconds(step * Time.deltaTime);
        }

        // Pins the exact default volume at the end of the fade-in.
        currentlyPlayingClip.volume = endVolume;
        isFading = false;

        // A song queued during this fade starts now, looping, with the same fade times.
        if (clipQueue.Count > 0)
        {
            Songs clip = clipQueue[0];
            clipQueue.Clear();
            FadeOutFadeIn(clip, true, outTimer, inTimer);
        }
    }

    void Update()
    {
        //
        // Play a queued clip when the previous clip has finished
        // fading out and fading into another clip.
        //
        if (!isFading && clipQueue.Count > 0)
        {
            // Handles a queued song when no fade is running, using the default fade times and
            // looping.
            Songs clip = clipQueue[0];
            clipQueue.Clear();
            FadeOutFadeIn(clip, true);
        }
    }

    public void Pause()
    {
        if (currentlyPlayingClip != null)
        {
            currentlyPlayingClip.Pause();
        }

        if (mCurrentFadeCoroutine != null)
        {
        }
    }

    public void Resume()
    {
        if (currentlyPlayingClip != null)
        {
            currentlyPlayingClip.Play();
        }

        if (mCurrentFadeCoroutine != null)
        {
        }
    }

    public void StopSound()
    {
        if (currentlyPlayingClip != null)
        {
            currentlyPlayingClip.Stop();
        }
        // Clearing the fade flag, queue and current song lets the next PlayMusic or FadeOutFadeIn
        // treat any song as new.
        isFading = false;
        clipQueue = new List<Songs>();
        currentlyPlayingClip = null;
        currentEnumClip = null;

        if (mCurrentFadeCoroutine != null)
        {
            // Marks the tracked fade as stopped, so AsyncManager's wrapper leaves it at its next
            // check.
            AsyncManager.Stop(mCurrentFadeCoroutine);
        }
    }
}
