/*
 * Plays audio clips in response to static request flags set by other scripts; each flag is cleared
 * as its clip plays, so one request gives one playback. The laugh and greeting clips are skipped
 * while the sheep is dead. Setting isSongPlaying starts the song once and puts the sheep in SING.
 * A coroutine then calls Reset one second before the clip ends, which stops the song and returns
 * the sheep and Activities to idle. The lion dance loops by having a coroutine re-raise its own
 * flag after each play.
 */
using UnityEngine;
using System.Collections;

public class Sounds : MonoBehaviour {

	public AudioClip crashSound;
	public AudioClip click;
	public AudioClip songGongXi;
	public AudioClip collectSound;
	public AudioClip laughSound;
	public AudioClip crySound;
	public AudioClip gongxifacaiSound;
	public AudioClip xiniankuaileSound;
	public AudioClip liondanceSound;
	public AudioClip panelslideSound;
	/// <summary>
	/// Each play flag is a one-shot request that the next Update consumes.
	/// </summary>
	public static bool playCrashSound = false;
	public static bool playClickSound = false;
	public static bool playSongGongXi = false;
	public static bool playCollectSound = false;
	public static bool playLaughSound = false;
	public static bool playCrySound = false;
	public static bool playGongxifacaiSound = false;
	public static bool playXiniankuaileSound = false;
	public static bool playLiondanceSound = false;
	public static bool stopLiondanceSound = false;
	public static bool playPanelslideSound = false;

	public static bool reset = false;
	/// <summary>
	/// This value is read only by GetCurrentSongName.
	/// </summary>
	public static int currentSong = GONGXI;
	public static bool isSongPlaying;
	public const int NONE = 0;
	public const int GONGXI = 1;


	public static float speed = 1f;
	public static float pitch = 0.6f;

	// Use this for initialization
	void Start () {
		stopLiondanceSound = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Voice clips are muted once the sheep is dead, but the other effects still play.
		if(!Sheep.isDead) {
			if(playLaughSound) {
				playLaughSound = false;
				audio.PlayOneShot(laughSound);
			}
			
			if(playGongxifacaiSound) {
				playGongxifacaiSound = false;
				audio.PlayOneShot(gongxifacaiSound);
			}
			
			if(playXiniankuaileSound) {
				playXiniankuaileSound = false;
				audio.PlayOneShot(xiniankuaileSound);
			}
		}

		if(playLiondanceSound) {
			playLiondanceSound = false;
			stopLiondanceSound = false;
			audio.PlayOneShot(liondanceSound);
			// After the clip's length the coroutine re-raises the flag, so the clip repeats back
			// to back until stopLiondanceSound is set.
			StartCoroutine(LoopLionDanceSong());
		}

		if(playPanelslideSound) {
			playPanelslideSound = false;
			audio.PlayOneShot(panelslideSound);
		}

		if(playClickSound) {
			playClickSound = false;
			audio.PlayOneShot(click);
		}

		if(playCrashSound) {
			playCrashSound = false;
			audio.PlayOneShot(crashSound);
		}

		if(playCollectSound) {
			playCollectSound = false;
			audio.PlayOneShot(collectSound);
		}

		if(playCrySound) {
			playCrySound = false;
			audio.PlayOneShot(crySound);
		}
		if(reset) {
			reset = false;
			Reset();
		}

		// With no song requested, Update stops here each frame.
		if(!isSongPlaying) {
			return;
		}
		
		else {
			// This flag marks the song as started. Without it the clip would restart on every
			// frame while isSongPlaying stays true.
			if(!playSongGongXi) {
				playSongGongXi = true;
				audio.PlayOneShot(songGongXi);
				Sheep.state = Sheep.SING;
				// The reset comes 1 s early: a 30 s clip triggers Reset at 29 s.
				StartCoroutine(ResetSheep(songGongXi.length));
			}
		}
	


		
	}

	IEnumerator LoopLionDanceSong() {
		yield return new WaitForSeconds(liondanceSound.length);

		// The stop flag is checked only when a play ends, so a stop request lets the current clip
		// finish.
		if(stopLiondanceSound) {
			playLiondanceSound = false;
		}
		else {
			playLiondanceSound = true;
		}
		

	}

	/// <summary>
	/// Clearing isSongPlaying and playSongGongXi sends Update back to its early return until a new
	/// song is requested. It also asks Main to clear text.
	/// </summary>
	void Reset() {

		isSongPlaying = false;
		Main.clearText = true;
		Sounds.playSongGongXi = false;
		Activities.activity = Activities.IDLE;
		Sheep.state =  Sheep.IDLE;
		isSongPlaying = false;


	}

	IEnumerator ResetSheep(float songLength) {
		yield return new WaitForSeconds(songLength - 1f);
		Reset();

	}

	/// <summary>
	/// Both branches return the same name, so any currentSong gives "GONG XI".
	/// </summary>
	public static string GetCurrentSongName() {

		switch(currentSong) {
		case GONGXI: return "GONG XI";
		default: return "GONG XI";
		}
	}
}
