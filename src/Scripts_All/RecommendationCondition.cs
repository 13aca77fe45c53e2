/*
 * Decides when a named in-game recommendation panel should be shown, keeping per-name countdowns
 * and a never-again flag in PlayerPrefs. The constructor stores the thresholds and loads saved
 * state; Platform_MustEtc_Set can then switch the condition off for the current platform. Game
 * flow calls UpdateStep_Save_On_GameOver or UpdateStep_Save_On_LevelComplete to count the
 * countdowns down, and ShowNowIs_Save to test every limit. A passing test rerolls the countdowns
 * and saves, so each true answer starts a new waiting period. NotAgain_Do_Save stops the condition
 * for good.
 */
using UnityEngine;
using System;
using System.Reflection;

public class RecommendationCondition
{
	public	string			name;
	public	GameObject		panelObj;

	public bool				disabled_By_Platform;
	/// <summary>
	/// Null means no platform restriction; see Platform_MustEtc_Set.
	/// </summary>
	PlatformGroupIs[]		platformGroup_Must_Arr;
	PlatformIs[]			platform_Must_Arr;
	
	
	public bool				internet_MustBe;
	/// <summary>
	/// When true and shopItem costs fewer stars than the player has, the internet check is skipped
	/// even with internet_MustBe set.
	/// </summary>
	public	bool			internet_MustBe_If_Stars_Not_Enough		=	true;
	public bool				level_Only_FirstNotPlayed;


	
	public ShopItem			shopItem;
	public bool				notShow_If_Stars_Not_Enough;
	public bool				bestDistance;



	/// <summary>
	/// A value of 0 or less turns off the first-level gate and the last-level limit. A value of -1
	/// on the int limits further down likewise turns each of those limits off.
	/// </summary>
	public int				firstRecommend_AfterLevel				=	-1;
	public int				last_Level_To_Recommend					=	-1;

	public int				nextRecommend_After_LevelsComplete		=	-1;
	/// <summary>
	/// Random.Range with ints excludes its upper bound, so a countdown is drawn from next up to
	/// next + delta - 1. The default delta of 1 always gives exactly next. Example: 3 with delta 2
	/// gives 3 or 4.
	/// </summary>
	public int				nextRecommend_After_LevelsComplete_RND_Delta	=	1;

	public int				nextRecommend_After_Plays				=	-1;
	public int				nextRecommend_After_Plays_RND_Delta				=	1;
	
	/// <summary>
	/// Stored in PlayerPrefs under keys prefixed by name, so two conditions with the same name
	/// share these values.
	/// </summary>
	public	int				prefs_NextRecommend_After_LevelsComplete_CountDown;
	public	int				prefs_NextRecommend_After_Plays_CountDown;

	
	public bool				prefs_NotAgain;
	public bool				notShow_If_Shop_AllreadyHave		=	true;
	
	public	int				scores_Int_Min							=	-1;
	public	int				scores_Int_Max							=	-1;
	
	public	int				deaths_Min								=	-1;
	public	int				deaths_Max								=	-1;
	public	int				deaths_By_Monsters_Min					=	-1;
	public	int				deaths_By_Monsters_Max					=	-1;
	public	int				fuelOver_Min							=	-1;
	public	int				fuelOver_Max							=	-1;
	
	public	int				prefs_LastRecommend_OnLevel		=	-1;
	
	/// <summary>
	/// The thresholds are assigned before Prefs_Load because the load uses them to roll default
	/// countdowns when no saved value exists.
	/// </summary>
	public RecommendationCondition (	string	p__name,
		                                int     p__firstRecommend_AfterLevel,
										int     p__last_Level_To_Recommend,
										int		p__nextRecommend_After_LevelsComplete,
		                                       int     p__nextRecommend_After_LevelsComplete_RND_Delta,

		int		p__nextRecommend_After_Plays,
        	                                       int     p__nextRecommend_After_Plays_RND_Delta
		                               )
		{
		name												=	p__name;
		firstRecommend_AfterLevel							=	p__firstRecommend_AfterLevel;
		last_Level_To_Recommend								=	p__last_Level_To_Recommend;
		nextRecommend_After_LevelsComplete					=	p__nextRecommend_After_LevelsComplete;
		nextRecommend_After_LevelsComplete_RND_Delta		=	p__nextRecommend_After_LevelsComplete_RND_Delta;


		nextRecommend_After_Plays							=	p__nextRecommend_After_Plays;
		nextRecommend_After_Plays_RND_Delta					=	p__nextRecommend_After_Plays_RND_Delta;


		Prefs_Load ();
		}
	
	
	/// <summary>
	/// Each non-null array must contain the current platform or platform group, so an empty array
	/// disables the condition. The result is kept only in memory and is not saved by Prefs_Save, so
	/// it has to be set again after each construction.
	/// </summary>
	public void Platform_MustEtc_Set (
		PlatformGroupIs[]	param__platformGroup_Must_Arr,
		params PlatformIs[]	param__platform_Must_Arr
		                                   )
		{
		platformGroup_Must_Arr	=	param__platformGroup_Must_Arr;
		platform_Must_Arr		=	param__platform_Must_Arr;


		
		PlatformGroupIs _platformGroupIs		=	GamePlay.PlatformGroupIs_By_UnityDEFINE (false);
		PlatformIs _platformIs					=	GamePlay.PlatformIs_By_UnityDEFINE (false);



		disabled_By_Platform					=	false;


		
		if (platformGroup_Must_Arr != null)
			{
			bool okMustBe	=	false;
			foreach (PlatformGroupIs one in platformGroup_Must_Arr)
				{
				if (one == _platformGroupIs)
					okMustBe = true;
				}

			if (!okMustBe)
				disabled_By_Platform = true;										// not found in array!!! // switch off recommendation forever.
			}


		
		if (platform_Must_Arr != null)
			{
			bool okMustBe	=	false;
			foreach (PlatformIs one in platform_Must_Arr)
				{
				if (one == _platformIs)
					okMustBe = true;
				}

			if (!okMustBe)
				disabled_By_Platform = true;										// not found in array!!! // switch off recommendation forever.
			}
		
	
		
		if (disabled_By_Platform)
			{
			Debug.Log ("** Recommendation off by platform: " + name);
			}
		
		}





	/// <summary>
	/// A lost play counts down only the plays countdown. Levels below firstRecommend_AfterLevel do
	/// not count.
	/// </summary>
	public void UpdateStep_Save_On_GameOver ()
		{
		if (prefs_NotAgain)
			return;
		
		if (disabled_By_Platform)
			return;
		

		
		if (firstRecommend_AfterLevel > 0)
		if (GamePlay.level_Current < firstRecommend_AfterLevel)
			return;
		
		
		
		prefs_NextRecommend_After_Plays_CountDown	--;
		
		
		
		
		// Preferences update and save.
		Prefs_Save ();
		}
	
	/// <summary>
	/// A completed level counts down both countdowns, so it also counts as a play.
	/// </summary>
	public void UpdateStep_Save_On_LevelComplete ()
		{
		if (prefs_NotAgain)
			return;
		
		if (disabled_By_Platform)
			return;
		
		
		
		if (firstRecommend_AfterLevel > 0)
		if (GamePlay.level_Current < firstRecommend_AfterLevel)
			return;
		

		
		prefs_NextRecommend_After_LevelsComplete_CountDown	--;
		prefs_NextRecommend_After_Plays_CountDown			--;
		
		
		
		// Preferences update and save.
		Prefs_Save ();
		}
	
	

	/// <summary>
	/// Every check that fails returns false without saving, leaving the countdowns as they were. A
	/// true result records the level, rerolls both countdowns and saves, so each call that returns
	/// true starts a new waiting period.
	/// </summary>
	public bool ShowNowIs_Save ()
		{
		float						distanceNow,		distanceGoToBeatReturn;
		
		
		
		if (prefs_NotAgain)
			{
			return false;
			}
		

		
		if (disabled_By_Platform)
			return false;

		
		
		if (firstRecommend_AfterLevel > 0)
		if (GamePlay.level_Current < firstRecommend_AfterLevel)
			return false;



		// A countdown at 0 or below means the wait is over; saved negative values also pass.
		if (prefs_NextRecommend_After_LevelsComplete_CountDown > 0)
			{
			return false;
			}
		
		if (prefs_NextRecommend_After_Plays_CountDown > 0)
			{
			return false;
			}
		

		
		// The last-level limit applies only in Levels mode. Classic ignores it, and any other mode
		// blocks the recommendation.
		if (last_Level_To_Recommend > 0)
			{
			switch (GamePlay.gameIs)
				{
				case GameIs.Classic:
					break;
				case GameIs.Levels:
					if (GamePlay.level_Current >= last_Level_To_Recommend)
						{
						return false;
						}
					break;
				default:
					Debug.LogError ("RecommendationCondition. gameIs. [RecommendationCondition. " + MethodBase.GetCurrentMethod().Name + "]");
					return false;
				}
			}
		


		if (level_Only_FirstNotPlayed)
		if (GamePlay.level_Current != GamePrefs.LevelsComplete_Get_FirstNotPlayed_Index())
			{ 
			return false;
			}



		
		// Connection.
		bool							checkInternet					=	false;

		if (internet_MustBe) 													checkInternet = true;

		// Example: shopItem costs 20 stars and the player has 25, so the item is affordable and no
		// connection is needed. With 20 stars or fewer, the connection is still checked.
		if (checkInternet)
		if (internet_MustBe_If_Stars_Not_Enough)														// No stars check if internet_MustBe_If_Stars_Not_Enough = false.
		if (shopItem)
		if (shopItem.price_Stars < GamePlay.levelsStatistic_Stars)
			checkInternet = false;
		


		if (checkInternet)
			{
			int								checkInternetResult				=	InternetMy.InternetReachability (true);
			
			// Only result 1 lets the recommendation through; -1, 0 and any other value block it.
			switch (checkInternetResult)
				{
				case -1:
					return false;
				case 0:
					return false;
				case 1:
					// just fine
					break;
				default:
					Debug.LogError ("RecommendationCondition. Show_NowIs. Unknown InternetReachability: " + InternetMy.InternetReachability (true));
					return false;
				}
			}
		
		
		
		// If such item already bought in shop
		if (notShow_If_Shop_AllreadyHave)
		if (shopItem)
			{
			// Runs before allreadyHave is read on the item.
			GamePlay.gp.ShopItems_Init_RealTime (false);
			if (shopItem.allreadyHave)
				{
				if (GamePlay.logRecommendations)
					Debug.Log ("## Recommend. Allredy have in shop: " + name);
				return false;
				}
			}
		

		// Blocks when the item costs more stars than the player has; equal stars pass.
		if (notShow_If_Stars_Not_Enough)
			if (shopItem)
				if (shopItem.price_Stars > GamePlay.levelsStatistic_Stars)
					{
					return false;
					}
		
		

		// If distance not best.
		if (bestDistance)
			{
			distanceNow				=	0;
			distanceGoToBeatReturn	=	0;

				switch (GamePlay.gameIs)
					{
					case GameIs.Classic:
						
						distanceNow		=	GamePlay.scores;

						switch (GamePlay.mode)
							{
							case Mode.Easy:
								distanceGoToBeatReturn					=	GamePlay.scores_Highest_Easy;
								break;
							case Mode.Advanced:
								distanceGoToBeatReturn					=	GamePlay.scores_Highest_Adva;
								break;
							default:
								Debug.LogError ("RecommendationCondition. Show_NowIs. Unknown Mode.");
								return false;
							}
						
						break;
					default:
						break;
					}
		

					
			if (distanceNow == 0)
				Debug.LogWarning ("RecommendationCondition. Show_NowIs. distanceNow = 0. Invalide GameIs?");
						
			if (distanceNow < distanceGoToBeatReturn)
				{
				return false;
				}
			}


		
		
		// Each Min is inclusive and each Max exclusive: deaths_Min 2 with deaths_Max 5 passes for
		// 2, 3 or 4 deaths. A limit below 0 is skipped.
		if (scores_Int_Min >= 0)
		if (scores_Int_Min > GamePlay.scores)
			{
			return false;
			}
		
		if (scores_Int_Max >= 0)
		if (scores_Int_Max <= GamePlay.scores)
			{
			return false;
			}
		
		
		
		if (deaths_Min >= 0)
		if (deaths_Min > GamePlay.statsCurrent_Deaths)
			{
			return false;
			}
		
		if (deaths_Max >= 0)
		if (deaths_Max <= GamePlay.statsCurrent_Deaths)
			{
			return false;
			}
		
		
		
		if (deaths_By_Monsters_Min >= 0)
		if (deaths_By_Monsters_Min > GamePlay.statsCurrent_Deaths_By_Monsters)
			{
			return false;
			}
		
		if (deaths_By_Monsters_Max >= 0)
		if (deaths_By_Monsters_Max <= GamePlay.statsCurrent_Deaths_By_Monsters)
			{
			return false;
			}

		
		
		if (fuelOver_Min >= 0)
		if (fuelOver_Min > GamePlay.statsCurrent_FuelOver_Times)
			{
			return false;
			}
		
		if (fuelOver_Max >= 0)
		if (fuelOver_Max <= GamePlay.statsCurrent_FuelOver_Times)
			{
			return false;
			}
		


		
		// Classic has no levels, so 0 is recorded there.
		if (GamePlay.gameIs == GameIs.Classic)
			prefs_LastRecommend_OnLevel = 0;
		else
			prefs_LastRecommend_OnLevel = GamePlay.level_Current;

		prefs_NextRecommend_After_LevelsComplete_CountDown	=	UnityEngine.Random.Range (nextRecommend_After_LevelsComplete, nextRecommend_After_LevelsComplete + this.nextRecommend_After_LevelsComplete_RND_Delta);

		prefs_NextRecommend_After_Plays_CountDown			=	UnityEngine.Random.Range (nextRecommend_After_Plays, nextRecommend_After_Plays + this.nextRecommend_After_Plays_RND_Delta);

		Prefs_Save ();
		


		
		if (GamePlay.logRecommendations)
			Debug.Log ("## Recommend. SHOW: " + name);
	

		
		// SHOW RECOMMENDATION.
		return true;
		}



	/// <summary>
	/// The flag is saved at once and makes every later update step and show check return early.
	/// </summary>
	public void NotAgain_Do_Save ()
		{
		if (GamePlay.logRecommendations)
		if (GamePlay.logRecommendations_More)
			Debug.Log ("## Recommend. NOT-AGAIN: " + name);

		
		prefs_NotAgain	=	true;
		Prefs_Save ();
		}
	
	
	

	/// <summary>
	/// Missing keys fall back to freshly rolled countdowns, false for prefs_NotAgain, and -1 for
	/// the last level.
	/// </summary>
	public bool Prefs_Load ()
		{
		if (GamePlay.logRecommendations)
		if (GamePlay.logRecommendations_More)
			Debug.Log ("## Recommend. Load: " + name);
		
			
		
		prefs_NextRecommend_After_LevelsComplete_CountDown	=	PlayerPrefs.GetInt (name + "_prefs_NextRecommend_After_LevelsComplete_CountDown",	UnityEngine.Random.Range(nextRecommend_After_LevelsComplete, nextRecommend_After_LevelsComplete + this.nextRecommend_After_LevelsComplete_RND_Delta));
		prefs_NextRecommend_After_Plays_CountDown			=	PlayerPrefs.GetInt (name + "_prefs_NextRecommend_After_Plays_CountDown",			UnityEngine.Random.Range(nextRecommend_After_Plays, nextRecommend_After_Plays + this.nextRecommend_After_Plays_RND_Delta));

		prefs_NotAgain										=	MathMy.I2B (PlayerPrefs.GetInt (name + "_prefs_NotAgain",							0));

		prefs_LastRecommend_OnLevel							=	PlayerPrefs.GetInt (name + "_prefs_LastRecommend_OnLevel",							-1);
		
		return true;
		}
	
	public bool Prefs_Save ()
		{
		if (GamePlay.logRecommendations)
		if (GamePlay.logRecommendations_More)
			Debug.Log ("## Recommend. Save: " + name);
		
		
		
		PlayerPrefs.SetInt (name + "_prefs_NextRecommend_After_LevelsComplete_CountDown",	prefs_NextRecommend_After_LevelsComplete_CountDown);
		PlayerPrefs.SetInt (name + "_prefs_NextRecommend_After_Plays_CountDown",			prefs_NextRecommend_After_Plays_CountDown);

		PlayerPrefs.SetInt (name + "_prefs_NotAgain",										MathMy.B2I (prefs_NotAgain));

		PlayerPrefs.SetInt (name + "_prefs_LastRecommend_OnLevel",							prefs_LastRecommend_OnLevel);
		
		return true;
		}

	/// <summary>
	/// Only the stored keys are removed. The fields keep their values, so a later Prefs_Save writes
	/// them back.
	/// </summary>
	public void Prefs_Delete ()
		{
		if (GamePlay.logRecommendations)
		if (GamePlay.logRecommendations_More)
			Debug.Log ("## Recommend. Delete: " + name);
		
		
		PlayerPrefs.DeleteKey (name + "_prefs_NextRecommend_After_LevelsComplete_CountDown");
		PlayerPrefs.DeleteKey (name + "_prefs_NextRecommend_After_Plays_CountDown");

		PlayerPrefs.DeleteKey (name + "_prefs_NotAgain");

		PlayerPrefs.DeleteKey (name + "_prefs_LastRecommend_OnLevel");
		}



	/// <summary>
	/// Lets a condition be tested directly in an if: true when it is non-null.
	/// </summary>
	public static bool operator true (RecommendationCondition p)
		{
		if (p == null)
			return false;

		
		return true;
		}

	public static bool operator false (RecommendationCondition p)
		{
		if (p == null)
			return false;

		
		return true;
		}



	/// <summary>
	/// Returns true only for null, so !cond tests for a missing condition.
	/// </summary>
	public static bool operator! (RecommendationCondition p)
		{
		if (p != null)
			return false;

		
		return true;
		}
	}
