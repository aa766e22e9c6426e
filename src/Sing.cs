/*
 * Plays one song at a time from a row of buttons. Tapping a song starts it, stops the background
 * music, turns on the sing effects and makes the dragon sing. Tapping the same song again stops it
 * and restores the background music. A timed coroutine turns the effects off once the song's
 * length from ConstantShow has passed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Sing : MonoBehaviour {
	public Sprite spritePlay;
	public Sprite spritePause;

	public Image[] iSongs;
	/// <summary>
	/// -1 means no song is playing.
	/// </summary>
	public int indexSongPlaying = -1;
	public GameObject effectSong1;
	public GameObject effectSong2;

	public AudioClip[] song;
	AudioSource audioSongPlay;

	IEnumerator waitToTurnOffSound;

    ManagerMusic managerMusic;
    AudioSource audioComplete;

	AudioSource soundBg;

	// Use this for initialization
	void Start () {
		indexSongPlaying = -1;
		audioSongPlay = gameObject.GetComponent<AudioSource> ();

        managerMusic = ManagerMusic.Instance;
        audioComplete = gameObject.GetComponent<AudioSource>();

		// An object tagged soundBg must exist when this component starts.
		soundBg = GameObject.FindGameObjectWithTag ("soundBg").GetComponent<AudioSource>();
	}

	public void ChooseSong0 () {	// ABC
		PlaySong (0, ConstantShow.TIME_ABC_SONG);
	}

	public void ChooseSong1 () {	// If you happy
		PlaySong (1, ConstantShow.TIME_IF_YOU_HAPPY_SONG);
	}

	public void ChooseSong2 () {	// Old Macdonal
		PlaySong (2, ConstantShow.TIME_OLD_MACDONALD_SONG);
	}

	public void ChooseSong3 () {	// One, two, buckle my shoe
		PlaySong (3, ConstantShow.TIME_ONE_TWO_BUCKLE_SONG);
	}

	public void ChooseSong4 () {	// Rainbow song
		PlaySong (4, ConstantShow.TIME_RAINBOW_SONG);
	}

	public void ChooseSong5 () {	// simple simon
		PlaySong (5, ConstantShow.TIME_SIMPLE_SIMON_SONG);
	}

	public void ChooseSong6 () {	// wheel on the bus
		PlaySong (6, ConstantShow.TIME_WHEELS_ON_THE_BUS_SONG);
	}

	void PlaySong(int indexSong, float timeWait) {
        if (managerMusic.GetSound())
        {
            audioComplete.Play();
        }

        if (indexSongPlaying != -1)
        {
            // Resets the old icon; both branches below overwrite it again, so spritePlay ends up
            // marking the playing song and spritePause the idle one.
            iSongs[indexSongPlaying].sprite = spritePlay;
        }
        
		// Example: calling ChooseSong0 twice, the first call sets the index to 0 and starts the
		// song; the second call matches that index and stops it.
		if (indexSongPlaying == indexSong) {
			iSongs [indexSongPlaying].sprite = spritePause;

			ManagerDelegate.stopSing ();
			indexSongPlaying = -1;
			effectSong1.SetActive (false);
			effectSong2.SetActive (false); 

			if (waitToTurnOffSound != null)
				StopCoroutine (waitToTurnOffSound);
			audioSongPlay.Stop ();
			soundBg.Play();
		} else {
            if (indexSongPlaying != -1)
            {
                iSongs[indexSongPlaying].sprite = spritePause;
            }
            indexSongPlaying = indexSong;
			iSongs [indexSongPlaying].sprite = spritePlay;

			ManagerDelegate.startSing ();
			effectSong1.SetActive (true);
			effectSong2.SetActive (true); 

			audioSongPlay.clip = song [indexSong];
			audioSongPlay.Play();
			soundBg.Stop ();

			// Restarting the timer keeps an earlier song's delay from turning off the new song's
			// effects too early.
			if (waitToTurnOffSound != null)
				StopCoroutine (waitToTurnOffSound);
			waitToTurnOffSound = WaitToTurnOffSound (timeWait);
			StartCoroutine (waitToTurnOffSound);
		}
	}

	/// <summary>
	/// Only the effects are turned off; the song, its icon and the index stay as they are.
	/// </summary>
	IEnumerator WaitToTurnOffSound(float timeWait) {
		yield return new WaitForSeconds (timeWait);
		effectSong1.SetActive (false);
		effectSong2.SetActive (false); 
	}
}
