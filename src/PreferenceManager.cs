/*
 * Static wrapper around Unity PlayerPrefs that keeps tutorial flags, counters, coins, balance,
 * level progress and unlock state under fixed string keys. Each getter supplies its own default
 * when a key has never been written. A few flags live only in static fields for the session.
 * currentBalance is a static cache, loaded from PlayerPrefs by its field initializer and kept in
 * step by SetCurrentBalance. The current level is stored per episode by appending Constant.CurrEP
 * to the key.
 */
using UnityEngine;

public class PreferenceManager
{

	const string LEVEL_KEY = "Level";
	const string HIDE_TUTORIAL_PLAYED = "HIDE_TUTORIAL_PLAYER";
	const string LOCK_LEVEL = "LevelLocked";
	const string ROTATE_TUTORIAL = "RotateTutorial";
	const string RADAR_TUTORIAL = "RadarTutorial";
	const string HAS_RATED = "HAS_RATED";
	const string KEYCOLLECTION_TUTORIAL = "KEYTUTORIAL";
	const string DOORUNLOCK_TUTORIAL = "DOORUNLOCK";
	const string STUN_COUNTER = "STUNCOUNTER";
	const string DOG_TOYS_COUNTER = "INVISIBLECOUNTER";
	const string StunGun_TUTORIAL = "StunGun_TUTORIAL";
	const string CURRENT_BALANCE = "CURRENTBALANCE";
	const string FORWARD_TUTORIAL = "ForwardTutorial";
	const string BACKWARD_TUTORIAL = "BackwardTutorial";
	const string LEVEL_UNLOCKED = "InAppLevels";
	const string STORYBOARD_SHOWN = "STORYBOARD_SHOWN";
	const string REWARDED_VIDEO_PLAYED = "REWARDED_VIDEO_PLAYED";


	/// <summary>
	/// Held only in memory, not in PlayerPrefs.
	/// </summary>
	public static bool labColliderChecked = false;


	/// <summary>
	/// stunCounter and invisibleCounter are in-memory values. They are separate from the persisted
	/// STUN_COUNTER and DOG_TOYS_COUNTER keys that the methods below read and write.
	/// </summary>
	public static int stunCounter = 2;
	public static int invisibleCounter = 2;
	/// <summary>
	/// Filled from PlayerPrefs by the static initializer, which gives 100 when nothing has been
	/// stored yet.
	/// </summary>
	public static int currentBalance = GetCurrentBalance();
	public static bool pinPlacement = false;
	public static bool paintSpray = false;
	static bool checkInAppValue = false;




	public static int GetCurrentBalance()
	{
		return PlayerPrefs.GetInt(CURRENT_BALANCE, 100);
	}

	public static void SetCurrentBalance(int value)
	{
		// The cache and the stored value are updated together so that currentBalance and
		// GetCurrentBalance agree.
		currentBalance = value;
		PlayerPrefs.SetInt(CURRENT_BALANCE, currentBalance);
	}



	/////////Radar Setting//////////////
	public static int GetRadarValue()
	{
		return PlayerPrefs.GetInt(RADAR_TUTORIAL, 0);
	}

	public static void SetRadarValue(int value)
	{
		PlayerPrefs.SetInt(RADAR_TUTORIAL, value);
	}

	/////////StunGunUsage Setting//////////////
	public static void SetStunCounter(int val)
	{
		// Writing the stun counter also marks the stun gun tutorial as done.
		setStunGunTutorial();
		PlayerPrefs.SetInt(STUN_COUNTER, val);
	}

	public static int GetStunCounter()
	{
		return PlayerPrefs.GetInt(STUN_COUNTER, 2);
	}

	/////////Level Unlock Setting//////////////

	public static void SetEPUnlocked(int val)
	{
		PlayerPrefs.SetInt(LEVEL_UNLOCKED, 1);
	}

	public static bool GetEPUnlocked()
	{
		// True once SetEPUnlocked has run, since that method stores exactly 1.
		return PlayerPrefs.GetInt(LEVEL_UNLOCKED, 0) == 1;
	}

	/////////Dog Toys Usage Setting//////////////
	public static void SetDogToysCounter(int val)
	{
		PlayerPrefs.SetInt(DOG_TOYS_COUNTER, val);
	}

	public static int GetDogToysCounter()
	{
		// Defaults to 100 toys, while the stun counter defaults to 2.
		return PlayerPrefs.GetInt(DOG_TOYS_COUNTER, 100);
	}

	public static void setLabColliderChecked(bool labCollider)
	{
		labColliderChecked = labCollider;
	}

	public static bool getLabColliderChecked()
	{
		return labColliderChecked;
	}
	/// <summary>
	/// Current Level Of Game.
	/// </summary>
	/// <param name="currLevel"></param>
	public static void setCurrentLevel(int currLevel)
	{
		// Levels of 12 and above are not stored, so setCurrentLevel(12) keeps the previous value.
		// The key is "Level" plus the episode, so each episode keeps its own level, with a default
		// of 1.
		if (currLevel < 12)
			PlayerPrefs.SetInt(LEVEL_KEY + Constant.CurrEP.ToString(), currLevel);
	}

	public static int getCurrentLevel()
	{
		return PlayerPrefs.GetInt(LEVEL_KEY + Constant.CurrEP.ToString(), 1);
	}

	/// <summary>
	/// Locking Levels according to completion
	/// </summary>
	/// <returns></returns>
	public static int getLevelLockingIndex()
	{
		return PlayerPrefs.GetInt(LOCK_LEVEL, 1);
	}

	public static void setLevelLockingIndex(int value)
	{
		// The index only rises. With 5 stored, setting 3 keeps 5 and setting 7 stores 7; the
		// default is 1.
		if (getLevelLockingIndex() < value)
			PlayerPrefs.SetInt(LOCK_LEVEL, value);
	}

	public static void setHideTutorialPlayed()
	{
		PlayerPrefs.SetInt(HIDE_TUTORIAL_PLAYED, 1);
	}

	public static void setRotateTutorialValue(int value)
	{
		PlayerPrefs.SetInt(ROTATE_TUTORIAL, value);
	}

	/*
	 * Rotatation Tutorial playability.
	 */
	public static int getRotateTutorialValue()
	{
		// Defaults differ by key: rotate, backward and door-unlock default to 1, while forward,
		// key and radar default to 0.
		return PlayerPrefs.GetInt(ROTATE_TUTORIAL, 1);
	}

	public static void setForwardTutorialValue(int value)
	{
		PlayerPrefs.SetInt(FORWARD_TUTORIAL, value);
	}

	public static int getForwardTutorialValue()
	{
		return PlayerPrefs.GetInt(FORWARD_TUTORIAL, 0);
	}

	public static void setBackwardTutorialValue(int value)
	{
		PlayerPrefs.SetInt(BACKWARD_TUTORIAL, value);
	}

	public static int getBackwardTutorialValue()
	{
		return PlayerPrefs.GetInt(BACKWARD_TUTORIAL, 1);
	}

	public static int getHideTutorialPlayed()
	{
		return PlayerPrefs.GetInt(HIDE_TUTORIAL_PLAYED, 0);
	}

	public static void setHasRated()
	{
		PlayerPrefs.SetInt(HAS_RATED, 1);
	}

	public static bool getHasRated()
	{
		return PlayerPrefs.GetInt(HAS_RATED, 0) == 1;
	}

	public static void setKeyTutorialValue(int value)
	{
		PlayerPrefs.SetInt(KEYCOLLECTION_TUTORIAL, value);
	}

	public static int getKeyTutorialValue()
	{
		return PlayerPrefs.GetInt(KEYCOLLECTION_TUTORIAL, 0);
	}

	public static void setDoorUnlockTutorial(int value)
	{
		PlayerPrefs.SetInt(DOORUNLOCK_TUTORIAL, value);
	}

	public static int getDoorUnlockTutorial()
	{
		return PlayerPrefs.GetInt(DOORUNLOCK_TUTORIAL, 1);
	}

	public static void setStunGunTutorial()
	{
		PlayerPrefs.SetInt(StunGun_TUTORIAL, 1);
	}

	public static bool getStunGunTutorial()
	{
		return PlayerPrefs.GetInt(StunGun_TUTORIAL, 0) == 1;
	}

	public static void AddCoins(int coinsToAdd)
	{
		// Coins use a read-modify-write on the "Coins" key, which defaults to 50 and is separate
		// from CURRENT_BALANCE. Nothing clamps the result, so taking 50 from 30 stores -20.
		PlayerPrefs.SetInt("Coins", getCoins() + coinsToAdd);
	}

	public static void subCoins(int coinsToSubtract)
	{
		PlayerPrefs.SetInt("Coins", getCoins() - coinsToSubtract);
	}

	public static int getCoins()
	{

		return PlayerPrefs.GetInt("Coins", 50);
	}

	public static void setStoryBoardShown()
	{
		PlayerPrefs.SetInt(STORYBOARD_SHOWN, 1);
	}

	public static bool getStoryBoardShown()
	{
		return PlayerPrefs.GetInt(STORYBOARD_SHOWN, 0) == 1;
	}

	public static void setRewardedVideoPlayed(int value)
	{
		PlayerPrefs.SetInt(REWARDED_VIDEO_PLAYED, value);
	}

	public static int getRewardedVideoPlayed()
	{
		return PlayerPrefs.GetInt(REWARDED_VIDEO_PLAYED, 0);
	}
}
