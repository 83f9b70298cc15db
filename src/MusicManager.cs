using System;
using UnityEngine;

/// <summary>
/// MUSIC MANAGER v1.2
/// 
/// IMPORTANT INSTRUCTIONS
/// -First, put this script on your Music Manger with a Gameobject - it must have a child Audio Source
/// 
/// -Second, in the 'clips' Array, place your audio clips. Put intro clips at the start of the array, but
/// make sure to declare there if there are intros or not in the top right of the component.
/// 
/// -You don't need to declare how many array slots are used, just how many intro clips there are!
/// </summary>
[Serializable]
public class MusicManager : MonoBehaviour {

    // The booleans for the gui button
    public bool isThereAnIntro;
    /// <summary>
    /// Seconds after the intro starts that the next clip is scheduled, whatever the intro's real
    /// length.
    /// </summary>
    public float cutIntoIntroTime;
    public bool randomiseClips;

    // This is the array that holds all the clips
    public AudioClip[] clips = new AudioClip[2];

    // Just some private variables
    private bool pastIntro;
    /// <summary>
    /// Index of the clip most recently scheduled; it wraps to 1 with an intro and to 0 without.
    /// </summary>
    private int clipCounter;
    private double nextEventTime;
    /// <summary>
    /// Always 0 or 1; selects which of the two sources gets the next clip.
    /// </summary>
    private int flip;
    AudioSource[] audioSources = new AudioSource[2];
    private bool running;

    // Use this for initialization
    public void Start() {
        // I create 2 audio sources to be used in a flip-flop manner for quick switching!
        for (int i = 0; i < 2; i++) {
            // Both children get the same name; they are told apart only by their slot in
            // audioSources.
            GameObject child = new GameObject("MusicPlayer");
            child.transform.parent = gameObject.transform;
            audioSources[i] = child.AddComponent<AudioSource>();
        }

        // What the next scheduled event is supposed to be
        nextEventTime = AudioSettings.dspTime + 2f;

        // Now loop is ready to run!
        running = true;

        // If there is no intro, we set the clips list position to array size
        // This will start the music ARRAY counting from the beginning!
        if (!isThereAnIntro) {
            // Starting past the end makes the first Update wrap to 0, so clips[0] plays first.
            clipCounter = clips.Length;
        }
    }

    // Update is called once per frame
    public void Update() {
        // Check if the loop is supposed to run!
        if (!running) {
            // Only Start sets this, so nothing is scheduled before the sources exist.
            return;
        }

        // time is the current time!
        var time = AudioSettings.dspTime;

        // if time+1 is superior to the next event time, it will run!
        if (time + 1f > nextEventTime) {
            // If there is an intro and pastIntro is still false, we start with intro track!
            if (isThereAnIntro && !pastIntro) {
                // clipCounter is still 0 here, so the check below treats this as the intro and
                // advances time by cutIntoIntroTime.
                audioSources[flip].clip = clips[0];
                pastIntro = true;
            }

                // If there is an intro and pastIntro is true, we start looping the whole thing!
            else if (isThereAnIntro && pastIntro) {
                // Wrapping to 1 rather than 0 keeps the intro in slot 0 from ever replaying.
                if (clipCounter + 1 >= clips.Length) {
                    clipCounter = 1;
                    audioSources[flip].clip = clips[clipCounter];
                }
                else {
                    clipCounter++;
                    audioSources[flip].clip = clips[clipCounter];
                }
            }

                // If there is no intro, we start looping the whole thing from the beginnning!
            else if (!isThereAnIntro) {
                if (clipCounter + 1 >= clips.Length) {
                    clipCounter = 0;
                    audioSources[flip].clip = clips[clipCounter];
                }
                else {
                    clipCounter++;
                    audioSources[flip].clip = clips[clipCounter];
                }
            }

            // If there is an intro and the clipCounter is 0, we cut into the next track after cutIntoIntroTime seconds
            if (isThereAnIntro && clipCounter == 0) {
                // Scheduling on the DSP clock starts the clip sample-accurately, not on a frame
                // boundary.
                audioSources[flip].PlayScheduled(nextEventTime);
                // Example: intro scheduled at 12 with cutIntoIntroTime 8 starts clips[1] at 20.
                nextEventTime += cutIntoIntroTime;

                // Flip the flag-flop to the the next AudioSource that will run
                flip = 1 - flip;
            }

            // If there is no intro or steady-state clip is running already we play the whole track!
            else {
                // Scheduling about one second ahead on the idle source lets it start the moment
                // the other clip ends.
                audioSources[flip].PlayScheduled(nextEventTime);
                // Example: start dspTime 10 gives a first event at 12, reached once dspTime passes
                // 11; a 30 second clip moves it to 42.
                nextEventTime += clips[clipCounter].length;

                // Flip the flag-flop to the the next AudioSource that will run
                flip = 1 - flip;
            }
        }

        // An error message in case the variable declared is not in the Player Prefs!
        if (PlayerPrefs.GetFloat("musicVolume") < 0 || PlayerPrefs.GetFloat("musicVolume") > 1) {
            // Volume is applied only for values in 0..1; otherwise both sources keep their last
            // volume.
            Debug.Log(
                "MUSIC MANAGER ERROR: There is no variable called musicVolume with a value of 0 to 1 in the Player Preferences!");
        } else {
            // Set musical volume
            audioSources[0].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("musicVolume");
            audioSources[1].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("musicVolume");
        }

        if (randomiseClips) {
            Debug.Log("MUSIC MANAGER ERROR: The Randomise feature currently does not work.");
        }
    }
}
