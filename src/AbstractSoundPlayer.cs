/*
 * Loads every clip from a Resources folder named by the subclass and gives each clip one or more
 * AudioSources keyed by clip name. Awake builds all per-clip state in a fixed order: sources,
 * default then overridden volumes and priorities, extra sources for limited sounds, and finally
 * the volume on every source. Play, PlayRandom and PlaySpecificPitch all pass through
 * InternalPlay. There, mStopAllOnPlay selects either priority-based exclusive playback or the
 * loop, limited-concurrency and one-shot rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class AbstractSoundPlayer : MonoBehaviour
{
    /// <summary>
    /// Total sources per limited sound: the first plus two extras, so three copies of one clip can
    /// overlap.
    /// </summary>
    private const int LIMITED_CONCURRENT_SOUNDS_LIMIT = 3;
    private const float DEFAULT_VOLUME = 1.0f;
    private const int DEFAULT_PRIORITY = 0;

    private List<string> mLimitedConcurrentSounds;
    /// <summary>
    /// Index 0 is the main source, used by Stop, the loop branch and the priority branch; later
    /// entries exist only for limited sounds.
    /// </summary>
    private Dictionary<string, List<AudioSource>> mAudioSources = new Dictionary<string, List<AudioSource>>();
    private Dictionary<string, float> mVolumes = new Dictionary<string, float>();
    private Dictionary<string, int> mPriorities = new Dictionary<string, int>();

    private bool _enabled = true;

    protected abstract String GetDir();
    protected abstract String[] GetCheckingNames();
    protected abstract bool mStopAllOnPlay { get; }

    protected virtual List<String> GetLimitedConcurrentSounds()
    {
        return new List<String> {  };
    }

    protected virtual Dictionary<string, float> GetChangedVolumesSoundsList()
    {
        return new Dictionary<string, float>{ };
    }

    protected virtual Dictionary<string, int> GetChangedPrioritiesList()
    {
        return new Dictionary<string, int> ();
    }

    public bool Enabled
    {
        get
        {
            return _enabled;
        }

        set
        {
            // StopAll and Stop do nothing once Enabled is false, so the sources are stopped before
            // the flag is cleared.
            if (value == false)
            {
                StopAll();
            }
            _enabled = value;
        }
    }
 
    void Awake()
    {
        DontDestroyOnLoad(this);

        //ADDING ALL THE AUDIOSOURCES FOR THE INITIAL CLIPS
        UnityEngine.Object[] clips = Resources.LoadAll(GetDir());
        AudioClip[] availableSounds = clips.Select(obj => obj as AudioClip).ToArray();
        availableSounds.ForEach(clip => {
            AudioSource newSource = this.gameObject.AddComponent<AudioSource>();
            newSource.clip = clip;
            mAudioSources.Add(clip.name, new List<AudioSource> { newSource });
            mVolumes[clip.name] = DEFAULT_VOLUME;
            mPriorities[clip.name] = DEFAULT_PRIORITY;
        });

        //SETTING THE CHANGED VOLUME AND PRIORITY VALUES
        GetChangedVolumesSoundsList().ForEach(changedVolume => mVolumes[changedVolume.Key] = changedVolume.Value);
        // Overrides use the indexer, so a name with no loaded clip gets a volume or priority entry
        // but no source.
        GetChangedPrioritiesList().ForEach(changedPriority => mPriorities[changedPriority.Key] = changedPriority.Value);

        //CREATING EXTRA AUDIOSOURCES FOR THE LIMITED CONCURRENT SOUNDS
        mLimitedConcurrentSounds = GetLimitedConcurrentSounds();
        // Extra sources are added before the final volume pass, so they get the same volume as the
        // first source.
        mLimitedConcurrentSounds.ForEach(limitedSounds =>
        {
            // Runs LIMIT - 1 times because the clip already has one source; a limited name that is
            // not a loaded clip throws KeyNotFoundException here.
            for (int i = 0; i < LIMITED_CONCURRENT_SOUNDS_LIMIT - 1; i++) 
            {
                AudioSource newSource = this.gameObject.AddComponent<AudioSource>();
                newSource.clip = mAudioSources[limitedSounds][0].clip;
                mAudioSources[limitedSounds].Add(newSource);
            }
        });

        //SETTING THE VOLUMES
        mAudioSources.ForEach(kvp => kvp.Value.ForEach(source => source.volume = mVolumes[kvp.Key]));
    }

    public void PlaySpecificPitch(string key, float pitch, bool loop = false)
    {
        if (Enabled)
        {
            InternalPlay(key, loop, pitch);
        }
    }

    /// <summary>
    /// Loop and pitch are written to every source of the key, even in branches that play only the
    /// first; an unknown key throws KeyNotFoundException.
    /// </summary>
    private void InternalPlay(string key, bool loop, float pitch)
    {
        //SETTING THE LOOPS AND PITCHES
        mAudioSources[key].ForEach(source => source.loop = loop);
        mAudioSources[key].ForEach(source => source.pitch = pitch);

        //PLAYING THE AUDIOSOURCE
        if (mStopAllOnPlay) {
            //CHECK THE PLAYING SOUNDS FIRST
            Boolean shouldPlay = true;
            // Only the first source of each clip is checked. A playing clip of lower priority is
            // stopped, and one of equal or higher priority, including the requested clip itself,
            // cancels the request. Example: a priority 1 line stops a playing priority 0 line and
            // starts; a priority 0 request while a priority 1 line plays is dropped.
            mAudioSources.ForEach(kvp =>
            {
                if (kvp.Value[0].isPlaying)
                {
                    if (mPriorities[kvp.Key] < mPriorities[key])
                    {
                        kvp.Value[0].Stop();
                    }
                    else
                    {
                        shouldPlay = false;
                    }
                }
            });

            if (shouldPlay)
            {
                mAudioSources[key][0].Play();
            }
        }
        else if (loop)
        {
            // A looping request does not restart a source that is already playing.
            if (!mAudioSources[key][0].isPlaying)
            {
                mAudioSources[key][0].Play();
            }
        }
        else if (mLimitedConcurrentSounds.Contains(key))
        {
            // The first idle source of the three is started; if all are busy, the one furthest
            // into its clip is restarted.
            Boolean isPlaying = false;
            float oldestPlayTime = 0;
            int oldestPlayIndex = 0;
            for (int i = 0; i < LIMITED_CONCURRENT_SOUNDS_LIMIT; i++)
            {
                // Time is compared before the idle check, so only sources up to the idle one
                // count. Example: times 0.2, 0.5 and 0.1, all playing, restart index 1.
                if (mAudioSources[key][i].time > oldestPlayTime)
                {
                    oldestPlayTime = mAudioSources[key][i].time;
                    oldestPlayIndex = i;
                }

                if (!mAudioSources[key][i].isPlaying)
                {
                    mAudioSources[key][i].Play();
                    isPlaying = true;
                    break;
                }
            }

            //THE OLDEST PLAYING SOUND IS REPLACED BY THE NEW SOUND
            if (!isPlaying)
            {
                mAudioSources[key][oldestPlayIndex].Play();
            }
        }
        else
        {
            mAudioSources[key][0].PlayOneShot(mAudioSources[key][0].clip);
        }
    }

    public void Play(string key, bool loop = false, bool randomizePitch = false, float minRandomizePitchValue = 0.9f, float maxRandomizePitchValue = 1.1f)
    {
        if (Enabled)
        {
            float pitch = 1.0f;
            if (randomizePitch)
            {
                pitch = UnityEngine.Random.Range(minRandomizePitchValue, maxRandomizePitchValue);
            }

            InternalPlay(key, loop, pitch);
        }
    }

    public void PlayRandom(string[] possibleKeys, bool loop = false, bool randomizePitch = false)
    {
        if (Enabled)
        {
            // The integer overload excludes the upper bound, so every index is valid; an empty
            // array makes the lookup throw.
            int index = UnityEngine.Random.Range(0, possibleKeys.Length);
            string selectedSound = possibleKeys[index];
            this.Play(selectedSound, loop, randomizePitch);
        }
    }

    public void Stop(string key)
    {
        if (Enabled)
        {
            // Only the first source is stopped; the extra sources of a limited sound keep playing.
            mAudioSources[key][0].Stop();
        }
    }

    private void StopAll()
    {
        if (Enabled)
        {
            this.mAudioSources.ForEach(kvp =>
            {
                this.Stop(kvp.Key);
            });
        }
    }
}
