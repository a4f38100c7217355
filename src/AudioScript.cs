/*
 * Owns one AudioSource per sound effect plus the background music, all created on this object in
 * Awake. It plays them by numeric code when StaticVariables.soundsEnabled is set. Other scripts
 * call playMusic with a code, playButtonClickSound for UI clicks and stopWalkingSound to silence
 * footsteps. Because the sources are made in Awake, callers can use them from their own Start.
 */
using UnityEngine;



public class AudioScript : MonoBehaviour
{

    public AudioClip ElementGetClip;
    public AudioClip DogSoundClip;
    public AudioClip bgMusic, PonySoundClip, WoodCollisionClip, kickGroundClip, lookAroundClip;
    public AudioClip eatingClip;
    public AudioClip buttonClick;
    public AudioClip trotClip, walkClip, runClip, singleWheenClip, crashClip;

    AudioSource ElementGetSource;
    AudioSource DogSoundSource;
    AudioSource bgMusicAudioSource;
    AudioSource PonySoundSource, WoodCollisionSource, kickGroundSource, lookAroundSource, eatingSource;
    AudioSource buttonClickSource, trotClipSource, walkSource, runSource, crashSource, singleWheenSource;

    // Use this for initialization

    void Start()
    {

    }



    /// <summary>
    /// Adds a fresh AudioSource component on each call, so every clip gets its own source and
    /// several can sound at once; volume runs from 0 to 1.
    /// </summary>
    AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.loop = loop;
        source.playOnAwake = playAwake;
        source.volume = vol;
        return source;
    }



    void Awake()
    {

        // Only the music loops, and the trot, walk and run sources sit at 0.1 so they stay under
        // effects at 1.
        bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f);
        PonySoundSource = getAudioSource(PonySoundClip, false, false, 1);
        WoodCollisionSource = getAudioSource(WoodCollisionClip, false, false, 1);
        kickGroundSource = getAudioSource(kickGroundClip, false, false, 0.3f);
        lookAroundSource = getAudioSource(lookAroundClip, false, false, 1);
        eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
        trotClipSource = getAudioSource(trotClip, false, false, 0.1f);
        walkSource = getAudioSource(walkClip, false, false, 0.1f);
        crashSource = getAudioSource(crashClip, false, false, 1f);
        runSource = getAudioSource(runClip, false, false, 0.1f);
        singleWheenSource = getAudioSource(singleWheenClip, false, false, 0.5f);
        ElementGetSource = getAudioSource(ElementGetClip, false, false, 1);
        DogSoundSource = getAudioSource(DogSoundClip, false, false, 1);

        buttonClickSource = getAudioSource(buttonClick, false, false, 1);

    }





    /// <summary>
    /// The codes are -1 music, 0 pony, 1 wood collision, 2 eating, 3 kickGround, 4 lookAround, 5
    /// trot, 6 walk, 7 run, 8 singleWheen, 9 crash, 11 ElementGet and 12 dog, and any other value
    /// does nothing.
    /// </summary>
    public void playMusic(int animation) // play's audio based on the integer
    {



        if (StaticVariables.soundsEnabled)
        {

            // Codes tested with isPlaying are ignored while their clip is still sounding, so calls
            // every frame do not restart it. The remaining codes restart from the beginning on
            // each call.
            if (animation == 0 && !PonySoundSource.isPlaying)
            {
                PonySoundSource.Play();
            }
            else if (animation == 1 && !WoodCollisionSource.isPlaying)
            {
                WoodCollisionSource.Play();
            }
            else if (animation == 3)
            {
                kickGroundSource.Play();
            }
            else if (animation == 4)
            {
                lookAroundSource.Play();
            }
            else if (animation == 2)
            {
                eatingSource.Play();
            }
            else if (animation == -1)
            {
                bgMusicAudioSource.Play();
            }
            else if (animation == 5)
            {
                if (!trotClipSource.isPlaying)
                {
                    trotClipSource.Play();
                }
            }
            else if (animation == 6)
            {
                if (!walkSource.isPlaying)
                {
                    walkSource.Play();
                }
            }
            else if (animation == 7)
            {
                if (!runSource.isPlaying)
                {
                    runSource.Play();
                }
            }
            else if (animation == 8)
            {
                singleWheenSource.Play();
            }
            else if (animation == 9 && !crashSource.isPlaying)
            {
                crashSource.Play();
            }
            else if (animation == 11 && !ElementGetSource.isPlaying)
            {
                ElementGetSource.Play();
            }
            else if (animation == 12 && !DogSoundSource.isPlaying)
            {
                DogSoundSource.Play();
            }
        }
        else
        {
            // Music is stopped with -2 only while sounds are disabled, and with sounds on -2
            // matches nothing.
            if (animation == -2)
            {
                bgMusicAudioSource.Stop();
            }
        }


    }

    public void playButtonClickSound()
    {
        if (StaticVariables.soundsEnabled)
        {
            buttonClickSource.Play();
        }
    }

    /// <summary>
    /// Stops the three footstep sources whatever the sound setting.
    /// </summary>
    public void stopWalkingSound()
    {
        trotClipSource.Stop();
        walkSource.Stop();
        runSource.Stop();
    }




}
