/*
 * Plays sound effects through a shared AudioSource, efxSource, on an object kept alive across
 * scene loads. PlaySound maps each SoundEfect value to its assigned clip. The static offSounds
 * flag is shared by all instances and is checked before each Play call here. Separate AudioSources
 * serve the CCTV alarm, toggled by activating its GameObject, and the guard hit reaction.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static bool offSounds = false;
	public AudioSource efxSource;
	public AudioSource cctvAlarm;
	public AudioSource guardHit;
	public AudioClip BUTTON_CLICK, OPEN_DOOR, CLOSE_DOOR, COLLECTION, CHECKPOINT, ENEMYSIGHT, LEVELEND, TYPING, SWIPECARD, IRONGATE, FOOTSTEP, STUN_GUN, NPC_STUNNED_REACT,CAMERAFLASH,TOYSOUND,DRESSCHANGE,JOURNALOPEN, DOG;

	public enum SoundEfect
	{
		/// <summary>
		/// Some enum names differ from the clip fields: CLICK maps to BUTTON_CLICK, CAMERA_FLASH to
		/// CAMERAFLASH and SQUEAKYTOY_SOUND to TOYSOUND. The link exists only in the PlaySound
		/// switch, so a new value needs its own case there.
		/// </summary>
		CLICK, OPEN_DOOR, CLOSE_DOOR, COLLECTION, CHECKPOINT, ENEMYSIGHT, LEVELEND, TYPING, SWIPECARD, IRONGATE, FOOTSTEP, STUN_GUN, CAMERA_FLASH, SQUEAKYTOY_SOUND, NPC_STUNNED_REACT,JOURNALOPEN, DOG
	}

	public float lowPitchRange = .95f, highPitchRange = 1.05f;

	void Awake () {
		// Keeps this object across scene changes; other scripts reach it through FindObjectOfType.
		DontDestroyOnLoad (this.gameObject);
		
	}

	public void PlaySingle(AudioClip clip)
	{
		// The clip is assigned even when muted. Because efxSource holds one clip at a time, a new
		// sound cuts off the one playing.
		efxSource.clip = clip;
		if(!offSounds)
			efxSource.Play ();
	}

    public void TurnOffSounds()
    {
		offSounds = true;
    }

    public void TurnOnSounds()
    {
		offSounds = false;
    }

    public void PlaySingle(AudioSource clip)
	{
		if(!offSounds)
			clip.Play ();
	}
	
	public void StopSingle(AudioSource clip)
	{
		clip.Stop ();
	}

	public void RandomizeSfx(params AudioClip[] clips){
		// The integer Random.Range excludes its upper bound, so three clips give an index from 0
		// to 2. The pitch, somewhere from 0.95 to 1.05, stays set for later PlaySingle calls.
		int randomIndex = Random.Range(0,clips.Length);
		float randompitch = Random.Range (lowPitchRange, highPitchRange);
		efxSource.pitch = randompitch;
		efxSource.clip = clips [randomIndex];
		if(!offSounds)
			efxSource.Play ();

	}
	public void StopSound(SoundEfect sound)
	{
		GetComponent<AudioSource>().Stop();
	}

	public void startCCTVAlarm()
	{
		cctvAlarm.gameObject.SetActive(true);
	}
	public void stopCCTVAlarm()
	{
		cctvAlarm.gameObject.SetActive(false);
	}

	public void PlaySound(SoundEfect sound) {
		// This early return also covers NPC_STUNNED_REACT, which plays guardHit directly instead
		// of going through PlaySingle.
		if (offSounds)
			return;
		switch (sound) {
		case SoundEfect.CLICK:
			PlaySingle (BUTTON_CLICK);
			break;
		case SoundEfect.OPEN_DOOR:
			PlaySingle (OPEN_DOOR);
			break;
		case SoundEfect.CLOSE_DOOR:
			PlaySingle (CLOSE_DOOR);
			break;
		case SoundEfect.COLLECTION:
			PlaySingle (COLLECTION);
			break;
		case SoundEfect.CHECKPOINT:
			PlaySingle (CHECKPOINT);
			break;
		case SoundEfect.ENEMYSIGHT:
			PlaySingle (ENEMYSIGHT);
			break;
		case SoundEfect.LEVELEND:
			PlaySingle (LEVELEND);
			break;
		case SoundEfect.TYPING:
			PlaySingle (TYPING);
			break;
		case SoundEfect.SWIPECARD:
			PlaySingle (SWIPECARD);
			break;
		case SoundEfect.IRONGATE:
			PlaySingle (IRONGATE);
			break;
		case SoundEfect.FOOTSTEP:
			PlaySingle (FOOTSTEP);
			break;
		case SoundEfect.STUN_GUN:
			PlaySingle (STUN_GUN);
			break;
		case SoundEfect.CAMERA_FLASH:
			PlaySingle(CAMERAFLASH);
			break;
		case SoundEfect.SQUEAKYTOY_SOUND:
			PlaySingle(TOYSOUND);
			break;
		case SoundEfect.NPC_STUNNED_REACT:
			guardHit.Play();
			break;
		case SoundEfect.JOURNALOPEN:
			PlaySingle(JOURNALOPEN);
			break;
		case SoundEfect.DOG:
			PlaySingle(DOG);
			break;

		}

	}

}
