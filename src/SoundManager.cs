/*
 * Plays the game's audio from one persistent object. One-shot effects go through the first
 * AudioSource on this object, while each looping effect and the background music use their own
 * AudioSource set in the Inspector. A singleton set in Awake survives scene loads and removes
 * later copies, so callers reach it through SoundManager.instance. Each Play...Sound method checks
 * that its clip is set before calling PlayOneShot, so a missing clip is skipped without error.
 * Each Play...Loop method takes a flag: true starts its source unless it is already playing, and
 * false stops it. StopSceneSounds stops only the shared one-shot source.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SoundManager : MonoBehaviour {

	public bool isTesting;

	public AudioSource backgroundLoop;

	/// <summary>
	/// Looping effect sources, each started and stopped by its own Play...Loop method instead of by
	/// one-shot playback.
	/// </summary>
	public AudioSource rubSound;
	public AudioSource shower;
	public AudioSource steamer;
	public AudioSource soap;

	public AudioSource textWriting;
	public AudioSource laser;

	/// <summary>
	/// Clips played one-shot through this object's own AudioSource; if a clip is unassigned, the
	/// method that plays it does nothing.
	/// </summary>
	public AudioClip buttonClick;
	public AudioClip sparkle;
	public AudioClip swoosh;
	public AudioClip ouch;
	public AudioClip cream;
	public AudioClip spray;
	public AudioClip cameraClick;
	public AudioClip levelComplete;

	/// <summary>
	/// cool and loveit are played only by PlayRandomDressupSound, which can also pick perfect.
	/// </summary>
	public AudioClip cuteSound;
	public AudioClip girlHmm;
	public AudioClip cool;
	public AudioClip loveit;
	public AudioClip perfect;
	public AudioClip pimple;
	public AudioClip drinking;
	public AudioClip ohNo;
	public AudioClip dangerSound;
	public AudioClip pimplePop;
	public AudioClip yawn;
	public AudioClip maleYawn;

	public bool showDebugLogs;

	// for singleton
	private static SoundManager _instance;

	public static SoundManager instance {
		get {
			// Covers access before Awake has run by finding the component in the scene and keeping
			// its object across scene loads.
			if (_instance == null) {
				_instance = FindObjectOfType<SoundManager> ();
				DontDestroyOnLoad (_instance.gameObject);
			}

			return _instance;
		}
	}

	//Singleton
	void Awake ()
	{
		// The first instance becomes the singleton and persists; any later copy destroys its
		// GameObject.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else if (this != _instance) {
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetBackgroundMusicVolume(float value) {
		// Unity keeps AudioSource.volume between 0 and 1 and clamps values outside that range.
		backgroundLoop.volume = value;
	}

	public void SetBackgroundMusicPitch(float value) {
		backgroundLoop.pitch = value;
	}

	public void PlayButtonClickSound() {
		if (buttonClick) {
			// Looks up the first AudioSource on this object on every call. Overlapping PlayOneShot
			// calls mix together instead of cutting each other off.
			gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick);
		}
	}

	public void PlaySparkleSound() {
		if (sparkle) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(sparkle);
		}
	}

	public void PlaySwooshSound() {
		if (swoosh) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(swoosh);
		}
	}

	public void PlayEyeOuchSound() {
		if (ouch) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(ouch);
		}
	}

	public void PlayCreamApplySound() {
		if (cream) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(cream);
		}
	}

	public void PlaySpraySound() {
		if (spray) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(spray);
		}
	}

	public void PlayPimpleSound() {
		if (pimple) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(pimple);
		}
	}

	public void PlayDrinkingSound() {
		if (drinking) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(drinking);
		}
	}

	public void PlayCameraClickSound() {
		if (cameraClick) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(cameraClick);
		}
	}

	public void PlayLevelCompleteSound() {
		if (levelComplete) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(levelComplete);
		}
	}

	public void PlayGirlHmmSound() {
		if (girlHmm) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(girlHmm);
		}
	}

	public void PlayGirlCuteSound() {
		if (cuteSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(cuteSound);
		}
	}

	public void PlayOhNoSound() {
		if (ohNo) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(ohNo);
		}
	}

	public void PlayDangerSound() {
		if (dangerSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(dangerSound);
		}
	}

	public void PlayPimplePopSound() {
		if (pimplePop) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(pimplePop);
		}
	}

	public void PlayYawnSound() {
		if (yawn) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(yawn);
		}
	}

	public void PlayMaleYawnSound() {
		if (maleYawn) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(maleYawn);
		}
	}
		
	public void PlayPerfectSound() {
		if (perfect) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(perfect);
		}
	}

	public void PlayRandomDressupSound() {
		// With int bounds, Random.Range leaves out the maximum, so this picks 0, 1 or 2 with equal
		// odds.
		switch (Random.Range (0, 3)) {
		case 0:
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(cool);
				break;
			}
		case 1:
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(perfect);
				break;
			}
		case 2:
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(loveit);
				break;
			}
		}
	}
		
	public void PlayRubSoundLoop(bool enable) {
		
		// Calling this every frame with true keeps one continuous playback instead of restarting
		// it; false stops it, and an unassigned source is ignored either way.
		if (rubSound && enable) {
			if (!rubSound.isPlaying) {
				rubSound.Play ();
			}
		} else if (rubSound) {
			rubSound.Stop ();
		}
	}

	public void PlayShowerLoop(bool enable) {
		if (shower && enable) {
			if (!shower.isPlaying) {
				shower.Play ();
			}
		} else if (shower) {
			shower.Stop ();
		}
	}

	public void PlaySteamerLoop(bool enable) {
		if (steamer && enable) {
			if (!steamer.isPlaying) {
				steamer.Play ();
			}
		} else if (steamer) {
			steamer.Stop ();
		}
	}

	public void PlaySoapLoop(bool enable) {
		if (soap && enable) {
			if (!soap.isPlaying) {
				soap.Play ();
			}
		} else if (soap) {
			soap.Stop ();
		}
	}

	public void PlayTextWritingLoop(bool enable) {
		if (textWriting && enable) {
			if (!textWriting.isPlaying) {
				textWriting.Play ();
			}
		} else if (textWriting) {
			textWriting.Stop ();
		}
	}

	public void PlayLaserLoop(bool enable) {
		if (laser && enable) {
			if (!laser.isPlaying) {
				laser.Play();
			}
		} else if (laser) {
			laser.Stop ();
		}
	}

	public void StopSceneSounds() {
		// Stops the first AudioSource on this object, the one used by the one-shot methods, and
		// cuts off any clips it is playing; other sources keep playing.
		gameObject.GetComponent<AudioSource> ().Stop ();
	}
}
