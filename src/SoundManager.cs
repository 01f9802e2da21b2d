/*
 * Plays the game's music and sound effects through three AudioSource references plus the
 * AudioSource on its own GameObject, which plays the music clips. Start picks the first music
 * clip, applies the UserPrefs sound and music switches, and keeps the object across scene loads.
 * Effect methods map an integer or a GameManager sound state to a clip and play it as a one-shot
 * on the effects source, returning early when sound is switched off. Mute and unmute methods flip
 * mute flags, while level and rain methods swap clips and adjust music volume.
 */
using UnityEngine;

public class SoundManager: SingeltonBase<SoundManager>
{

	public  AudioClip levelUpSound;
	public  AudioClip buttonClickSound;
	public  AudioClip menuBGSound;
	public  AudioClip gamePlayBGSound;
	public  AudioClip questCompletionSound;
	public  AudioClip upgradeSound;
	public  AudioClip mainMenuSound;
	public  AudioClip nightBGSound;
	public  AudioClip thunderSound;
	public  AudioClip rainSound;

	public  AudioClip meow;
	public  AudioClip eat;
	public  AudioClip playerRunSound;
	public  AudioClip attackSound;
	public  AudioClip digSound;
	public  AudioClip waterSplashSound;
	public  AudioClip hitSound;
	public  AudioClip barkSound;
	public  AudioClip man;
	public  AudioClip boy;
	public  AudioClip girl;

	public  AudioClip coin1;
	public  AudioClip coin2;
	public  AudioClip coin3;
	public  AudioClip gem;
	public  AudioClip glass;
	public  AudioClip vase;
	public  AudioClip ball;
	public  AudioClip box;
	public  AudioClip book;
	public  AudioClip block;
	public  AudioClip plate;

	public  AudioClip challengeArea;
	public  AudioClip OutDoorSound;


	/// <summary>
	/// Effects go through PlayOneShot on this source, so overlapping effects layer instead of
	/// cutting each other off; music uses this GameObject's own AudioSource.
	/// </summary>
	public  AudioSource gamePlayEffectsSource;
	public  AudioSource BackgroundSoundSource;
	public  AudioSource rainthunderSoundSource;

	private  bool isGamePlaySound;

	
	/// <summary>
	/// Chooses the starting music: true starts with the menu clip, false with the gameplay clip.
	/// </summary>
	public  bool isDualSound = true;

	// Use this for initialization
	void  Start()
	{
		
		// Keeps this manager and its music source alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(this);

		if (isDualSound == true) 
		{
			GetComponent<AudioSource>().clip = menuBGSound;
			isGamePlaySound = false;
		}
		else
		{
			GetComponent<AudioSource>().clip= gamePlayBGSound;
			isGamePlaySound = true;
		}

		// With sound off all three sources are muted and the music is not started below; turning
		// sound back on goes through UnMuteSound.
		if (UserPrefs.isSound == false)
		{
			GetComponent<AudioSource>().mute = true;
			gamePlayEffectsSource.mute = true;
			BackgroundSoundSource.mute = true;
		}

		// With music off the music source stays muted.
		if (UserPrefs.isMusic == false)
			MuteMusic ();

		// Plays only when not already playing, so a clip that is running is not restarted.
		if (!GetComponent<AudioSource>().isPlaying && UserPrefs.isSound == true)
		{
			GetComponent<AudioSource>().Play ();
		}


	}

	/// <summary>
	/// Each play method compares its int against cast enum values, and an ID matching no case plays
	/// nothing. The early return means effects are skipped, not queued, while sound is off.
	/// </summary>
	public  void playCatSound(int soundEffectID){

		if (!UserPrefs.isSound)
						return;

		switch (soundEffectID) {
		case (int)CatSoundEffects.MEOW:
			gamePlayEffectsSource.PlayOneShot (meow);
			break;
		case (int)CatSoundEffects.EAT:
			gamePlayEffectsSource.PlayOneShot (eat);
			break;
		}
	}

	public  void playHumanSound(int soundEffectID){

		if (!UserPrefs.isSound)
						return;


		switch (soundEffectID) {
		case (int)HumanSoundEffects.MAN:
			gamePlayEffectsSource.PlayOneShot (man);
			break;
		case (int)HumanSoundEffects.BOY:
			gamePlayEffectsSource.PlayOneShot (boy);
			break;
		case (int)HumanSoundEffects.GIRL:
			gamePlayEffectsSource.PlayOneShot (girl);
			break;
		}
	}

	public  void playCollectibleSound(int soundEffectID){

		if (!UserPrefs.isSound)
						return;

		switch (soundEffectID) {
			
		case (int)CollectibleSoundEffects.COIN1:
			gamePlayEffectsSource.PlayOneShot(coin1);
			break;
			
		case (int)CollectibleSoundEffects.COIN2:
			gamePlayEffectsSource.PlayOneShot(coin2);
			break;
			
		case (int)CollectibleSoundEffects.COIN3:
			gamePlayEffectsSource.PlayOneShot(coin3);
			break;
			
		case (int)CollectibleSoundEffects.GEM:
			gamePlayEffectsSource.PlayOneShot(gem);
			break;
		}


	}

	public  void playBreakableSound(int soundEffectID){

		if (!UserPrefs.isSound)
						return;

		switch (soundEffectID) {
			
		case (int)BreakableSoundEffects.VASE:
			gamePlayEffectsSource.PlayOneShot(vase);
			break;
			
		case (int)BreakableSoundEffects.GLASS:
			gamePlayEffectsSource.PlayOneShot(glass);
			break;
			
		}


	}

	public  void playNonLivingSound(int soundEffectID){

		if (!UserPrefs.isSound)
						return;

		switch (soundEffectID) {
		case (int)NonLivingSoundEffects.BALL:
			gamePlayEffectsSource.PlayOneShot(ball);
			break;

		case (int)NonLivingSoundEffects.BOX:
			gamePlayEffectsSource.PlayOneShot(box);
			break;
			
		case (int)NonLivingSoundEffects.BOOK:
			gamePlayEffectsSource.PlayOneShot(book);
			break;
			
		case (int)NonLivingSoundEffects.BLOCK:
			gamePlayEffectsSource.PlayOneShot(block);
			break;
			
		case (int)NonLivingSoundEffects.PLATE:
			gamePlayEffectsSource.PlayOneShot(plate);
			break;
			
		}


	}

	public  void playOtherSound(int soundEffectID){

		if (!UserPrefs.isSound)
			return;

		switch (soundEffectID) {
		case (int)OtherSoundEffects.CHALLENGEAREA:
			gamePlayEffectsSource.PlayOneShot (challengeArea);
			break;
		}


	}
	
	public  void  PlaySound()
	{
		// The state is read from GameManager at call time, so a caller sets that state before
		// calling. Each effect case returns early when sound is off, while the mute and unmute
		// cases run regardless.
		switch (SingeltonBase<GameManager>.Instance.GetSoundState ()) 
		{
		case GameManager.SoundState.BUTTONCLICKSOUND:
			ButtonClickSound ();
			break;
		
		case GameManager.SoundState.MUTESOUND:
			MuteSound ();
			break;
		
		case GameManager.SoundState.UNMUTESOUND:
			UnMuteSound ();
			break;
		
		case GameManager.SoundState.MUTEMUSIC:
			MuteMusic ();
			break;
		
		case GameManager.SoundState.UNMUTEMUSIC:
			UnMuteMusic ();
			break;
		
		case GameManager.SoundState.LEVELUPSOUND:
			if (!UserPrefs.isSound)
				return;
			gamePlayEffectsSource.PlayOneShot (levelUpSound);
			break;
		
		case GameManager.SoundState.QUESTCOMPLETIONSOUND:
			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot (questCompletionSound);
			break;
		case GameManager.SoundState.PLAYERRUNSOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(playerRunSound);
			break;
		case GameManager.SoundState.PLAYERATTACKSOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(attackSound);
			break;
		case GameManager.SoundState.DIGSOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(digSound);
			break;
		case GameManager.SoundState.WATERSPLASHSOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(waterSplashSound);
			break;
		case GameManager.SoundState.BARKSOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(barkSound);
			break;
		case GameManager.SoundState.HITSOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(hitSound);
			break;
		case GameManager.SoundState.UPGRADESOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(upgradeSound);
			break;
		case GameManager.SoundState.THUNDERSOUND:

			if (!UserPrefs.isSound)
				return;

			gamePlayEffectsSource.PlayOneShot(thunderSound);
			break;
		// The main menu state does nothing here; menu music starts through setGameLevelSounds.
		case GameManager.SoundState.MAINMENUSOUND:
			break;
		case GameManager.SoundState.RAINSOUND:

			if (!UserPrefs.isSound)
				return;

			playRainSound();
			break;
		}
	}

	/// <summary>
	/// Only MENUSOUND and GAMEPLAYSOUND switch the music; any other state is ignored.
	/// </summary>
	public  void setGameLevelSounds(GameManager.SoundState soundState)
	{
		if(soundState == GameManager.SoundState.MENUSOUND)
			PlayMenuBGSound ();
		else if(soundState == GameManager.SoundState.GAMEPLAYSOUND)
			PlayGamePlaySound();
	}
	
	private  void ButtonClickSound()
	{
		if (!UserPrefs.isSound)
			return;

		gamePlayEffectsSource.PlayOneShot (buttonClickSound);
	}
	
	/// <summary>
	/// Mutes effects and the background source but leaves the music source's mute flag as it is.
	/// </summary>
	private  void MuteSound()
	{
		BackgroundSoundSource.mute = true;
		gamePlayEffectsSource.mute = true;
	}
	
	private  void UnMuteSound()
	{
		BackgroundSoundSource.mute = false;
		gamePlayEffectsSource.mute = false;

		// Start muted the music while sound was off, so it comes back with the sound.
		if (UserPrefs.isMusic)
		{
			UnMuteMusic ();
			if (!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().Play ();
		}
	}
	
	public  void MuteMusic()
	{
		GetComponent<AudioSource>().mute = true;
	}
	
	public  void UnMuteMusic()
	{
		GetComponent<AudioSource>().mute = false;
		
	}
	
	/// <summary>
	/// Assigning the clip and calling Play restarts music from the beginning. With sound off the
	/// clip is still swapped, so UnMuteSound can later start it.
	/// </summary>
	private  void PlayMenuBGSound()
	{
		GetComponent<AudioSource>().clip = menuBGSound;
		if(UserPrefs.isSound)
			GetComponent<AudioSource>().Play ();
	}
	
	private  void PlayGamePlaySound()
	{
		// Episode 2 uses the outdoor clip; every other episode number gets the gameplay clip.
		if (UserPrefs.currentEpisode != 2) {
			GetComponent<AudioSource> ().clip = gamePlayBGSound;
			if (UserPrefs.isSound)
				GetComponent<AudioSource> ().Play ();
		
		} 
		else 
		{
			GetComponent<AudioSource> ().clip = OutDoorSound;
			if (UserPrefs.isSound)
				GetComponent<AudioSource> ().Play ();
		}
	}
	
	private  void dontPlaySound()
	{
		GetComponent<AudioSource>().Stop ();
	}

	private  void playRainSound()
	{
		rainthunderSoundSource.GetComponent<AudioSource>().clip = rainSound;
		if(UserPrefs.isSound)
			rainthunderSoundSource.GetComponent<AudioSource>().Play();

		// Music drops to 0.3 volume even when sound is off and the rain does not play;
		// stopRainSound puts it back to 1.0.
		GetComponent<AudioSource>().volume = 0.3f;
	}

	private  void PlayNightBGSound()
	{
		GetComponent<AudioSource>().clip = nightBGSound;
		if(UserPrefs.isSound)
			GetComponent<AudioSource>().Play ();
	}

	public  void stopRainSound()
	{
		rainthunderSoundSource.GetComponent<AudioSource>().Stop();
		// The music comes back to full volume once the rain ends.
		GetComponent<AudioSource>().volume = 1.0f;
	}
}
