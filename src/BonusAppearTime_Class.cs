/*
 * Random-interval timer for a bonus. Each countdown is drawn between minTime_Without and
 * maxTime_Without, and each bound can drift at its own change speed inside its own [Min, Max]
 * limits. Both BonusAppearTime_Set overloads pass through BonusAppearTime_Fill, which registers
 * the name with BonusTime, logs inconsistent limits, stores the starting bounds and calls
 * Reinitialize. Reinitialize then calls Restart to draw the first countdown. Update counts down by
 * frame time or by GamePlay.deltaScores() and drifts the bounds. IsItTime only reports a finished
 * countdown; a new interval comes only from Restart, which Wind also calls when it overshoots.
 * Gameplay_Save and Gameplay_Load keep the running state in PlayerPrefs under keys prefixed with
 * name.
 */
using UnityEngine;

[System.Serializable]
public class BonusAppearTime
{	
	/// <summary>
	/// Update and IsItTime do nothing while this is false; Wind still runs and keeps this value
	/// across its internal Restart.
	/// </summary>
	public bool on     = false;

	public string name;
	
	/// <summary>
	/// Current lower and upper bounds for the next random countdown; they drift in Update when the
	/// matching change speed is non-zero.
	/// </summary>
	public float minTime_Without;
	public float maxTime_Without;
	
	/// <summary>
	/// Extra seconds added only to the first countdown after Reinitialize; BonusAppearTime_Fill
	/// resets it to 0.
	/// </summary>
	public float timeTill_Add_AtFirstTime = 0;
	
	/// <summary>
	/// IsItTime is true once this is 0 or below, until Restart draws a new value.
	/// </summary>
	public float timeTill_Next;
	
	
	public bool itIsFirstTime;

	/// Speed when playing. 0=change  off.
	public float minTime_ChangeSpeed = 0;
	/// <summary>
	/// Limits for minTime_Without's drift; Fill collapses both onto minTime_Without when the speed
	/// is 0. _Initial is the value Reinitialize restores.
	/// </summary>
	public float minTime_Min 	= 0;
	public float minTime_Max 	= 0;
	public float minTime_Initial = 0;

	/// Speed when playing. 0=change  off.
	public float maxTime_ChangeSpeed = 0;
	public float maxTime_Min 	= 0;
	public float maxTime_Max 	= 0;
	public float maxTime_Initial = 0;
	
	/// <summary>
	/// True counts down by frame time; false counts by GamePlay.deltaScores(), so intervals are
	/// then measured in that unit.
	/// </summary>
	public bool byTyme = true;

	/// <summary>
	/// While update_Emulate is set, every instance counting by time uses this value instead of
	/// Time.deltaTime.
	/// </summary>
	public static float update_Emulate_deltaTime = 0;
	public static bool update_Emulate = false;


	void Name_Set(string name_Param)
	{
		// Setting the same name again skips the registry. A name that BonusTime.AllCreated_Find
		// already reports is rejected with a log, and the instance keeps its old name.
		if(name == name_Param)return;

		if(BonusTime.AllCreated_Find(name_Param))
		{
			Debug.Log("Name_Set. Allready such name = " + name_Param);
			return;
		}
		
		name = name_Param;
		
		BonusTime.AllCreated_Add(this); 
	}

	/// <summary>
	/// Every limit check below only logs; the values are stored as given and the timer still
	/// starts.
	/// </summary>
	void BonusAppearTime_Fill(float minTime_Without_P, float minTime_ChangeSpeed_P, float minTime_Min_P, float minTime_Max_P, 
	                          float maxTime_Without_P, float maxTime_ChangeSpeed_P, float maxTime_Min_P, float maxTime_Max_P,
	                          string name_P)
	{
		Name_Set(name_P);

		minTime_Without = minTime_Without_P;
		minTime_ChangeSpeed = minTime_ChangeSpeed_P;
		minTime_Min = minTime_Min_P;
		minTime_Max = minTime_Max_P;
		maxTime_Without = maxTime_Without_P;
		maxTime_ChangeSpeed = maxTime_ChangeSpeed_P;
		maxTime_Min = maxTime_Min_P;
		maxTime_Max = maxTime_Max_P;

		
		timeTill_Add_AtFirstTime = 0;
		
		// With zero speed the bound never moves, so its limits collapse onto its starting value.
		if(minTime_ChangeSpeed == 0)
		{
			minTime_Min = minTime_Without;
			minTime_Max = minTime_Without;
		}
		if(maxTime_ChangeSpeed == 0)
		{
			maxTime_Min = maxTime_Without;
			maxTime_Max = maxTime_Without;
		}
		
		
		if(minTime_Without > maxTime_Without)
		{
			Debug.LogError("BonusAppearTime_Fill. minTime_Without > maxTime_Without. name=" + name);
		}
		
		if(minTime_Max > maxTime_Max)
		{
			Debug.LogError("BonusAppearTime_Fill. minTime_Max > maxTime_Max. name=" + name);
		}	

		if(maxTime_Min < minTime_Min)
		{
			Debug.LogError("BonusAppearTime_Fill. maxTime_Min < minTime_Min. name=" + name);
		}	
		
		if(minTime_ChangeSpeed != 0)
		{
			if(minTime_Min > minTime_Max)
			{
				Debug.LogError("BonusAppearTime_Fill. minTime_Min > minTime_Max. name=" + name);
			}
			
			if(minTime_Without < minTime_Min)
			{
				Debug.LogError("BonusAppearTime_Fill. minTime_Without < minTime_Min. name=" + name);
			}
			
			if(minTime_Without > minTime_Max)
			{
				Debug.LogError("BonusAppearTime_Fill. minTime_Without > minTime_Max. name=" + name);
			}
			// An integer speed such as 1 moves the bound a whole unit per second (or per score
			// unit), so it is logged for a second look.
			if(MathMy.Float_Fraction(minTime_ChangeSpeed) == 0)
			{
				Debug.LogError("BonusAppearTime_Fill. minTime_ChangeSpeed without fractional part. OK, not too fast? name=" + name);
			}
		}

		
		if(maxTime_ChangeSpeed != 0)
		{
			if(maxTime_Min > maxTime_Max)
			{
				Debug.LogError("BonusAppearTime_Fill. maxTime_Min > maxTime_Max. name=" + name);
			}
			
			if(maxTime_Without < maxTime_Min)
			{
				Debug.LogError("BonusAppearTime_Fill. maxTime_Without < maxTime_Min. name=" + name);
			}
			
			if(maxTime_Without > maxTime_Max)
			{
				Debug.LogError("BonusAppearTime_Fill. maxTime_Without > maxTime_Max. name=" + name);
			}

			if(MathMy.Float_Fraction(maxTime_ChangeSpeed) == 0)
			{
				Debug.LogError("BonusAppearTime_Fill. minTime_ChangeSpeed without fractional part. OK, not too fast? name=" + name);
			}
		}
		
		// Stored so Reinitialize can restore the starting bounds after any drift.
		minTime_Initial = minTime_Without;
		maxTime_Initial = maxTime_Without;
		
		Reinitialize();
	}
	

	
	
	public void BonusAppearTime_Set(float minTime_Without_P, float maxTime_Without_P, string name_P)
	{
		BonusAppearTime_Fill(minTime_Without_P, 0, minTime_Without_P, minTime_Without_P,
		                     maxTime_Without_P, 0, maxTime_Without_P, maxTime_Without_P, name_P);
	}

	/// <summary>
	/// The sign of each change speed decides which end of the range the _MXXXX value is. E.g.
	/// minTime_Without 5, speed -0.1 and MXXXX 2 give limits [2, 5], with the bound sliding down
	/// from 5. Speed +0.1 with MXXXX 8 gives [5, 8], sliding up.
	/// </summary>
	public void BonusAppearTime_Set(float minTime_Without_P, float minTime_ChangeSpeed_P, float minTime_MXXXX_P,
	                                float maxTime_Without_P, float maxTime_ChangeSpeed_P, float maxTime_MXXXX_P,
	                                string name_P)
	{
		float minTime_Min_Temp = 0;
		float minTime_Max_Temp = 0;
		if (minTime_ChangeSpeed_P == 0)
		{
			minTime_Min_Temp = minTime_Without_P; 
			minTime_Max_Temp = minTime_Without_P;
		}
		if (minTime_ChangeSpeed_P < 0)
		{
			minTime_Min_Temp = minTime_MXXXX_P; 
			minTime_Max_Temp = minTime_Without_P;
		}
		if (minTime_ChangeSpeed_P > 0)
		{
			minTime_Min_Temp = minTime_Without_P; 
			minTime_Max_Temp = minTime_MXXXX_P;
		}
		
		float maxTime_Min_Temp = 0;
		float maxTime_Max_Temp = 0;
		if (maxTime_ChangeSpeed_P == 0)
		{
			maxTime_Min_Temp = maxTime_Without_P; 
			maxTime_Max_Temp = maxTime_Without_P;
		}
		if (maxTime_ChangeSpeed_P < 0)
		{
			maxTime_Min_Temp = maxTime_MXXXX_P; 
			maxTime_Max_Temp = maxTime_Without_P;
		}
		if (maxTime_ChangeSpeed_P > 0)
		{
			maxTime_Min_Temp = maxTime_Without_P; 
			maxTime_Max_Temp = maxTime_MXXXX_P;
		}
		
		BonusAppearTime_Fill(minTime_Without_P, minTime_ChangeSpeed_P, minTime_Min_Temp, minTime_Max_Temp,
		                     maxTime_Without_P, maxTime_ChangeSpeed_P, maxTime_Min_Temp, maxTime_Max_Temp,
		                     name_P);
	}
	
	#region OnlyWork
	
	
	
	/// <summary>
	/// Jumps ahead by timePassedApprox in one call. Each drifting bound is placed as if it had
	/// moved from its starting limit for that long: dif is the time to cross the whole range, and
	/// ful is the fraction covered, capped at 1. E.g. limits [2, 5] and speed -0.1 give dif = 3 /
	/// 0.1 = 30, so 15 seconds gives ful 0.5 and minTime_Without = 5 - 0.5 * 3 = 3.5.
	/// </summary>
	public void Wind(float timePassedApprox)
	{	
		
		float dif = 0;
		
		
		if(minTime_ChangeSpeed != 0)
		{
			dif = (minTime_Max - minTime_Min) / Mathf.Abs(minTime_ChangeSpeed);
			
			float ful = timePassedApprox / dif;
			if(ful > 1) ful = 1;
			
			if(minTime_ChangeSpeed > 0) minTime_Without = minTime_Min + ful * (minTime_Max - minTime_Min);
			if(minTime_ChangeSpeed < 0) minTime_Without = minTime_Max - ful * (minTime_Max - minTime_Min);
		}
		if(maxTime_ChangeSpeed != 0)
		{
			dif = (maxTime_Max - maxTime_Min) / Mathf.Abs(maxTime_ChangeSpeed);
			
			float ful = timePassedApprox / dif;
			if(ful > 1) ful = 1;
			
			if(maxTime_ChangeSpeed > 0) maxTime_Without = maxTime_Min + ful * (maxTime_Max - maxTime_Min);
			if(maxTime_ChangeSpeed < 0) maxTime_Without = maxTime_Max - ful * (maxTime_Max - maxTime_Min);
		}
		

		// If the jump overshoots the countdown, a new interval is drawn with the overshoot carried
		// into it. itIsFirstTime is cleared first so the first-time extra is not added.
		timeTill_Next -= timePassedApprox;
		
		if(timeTill_Next < 0)
		{
			itIsFirstTime = false;
			bool on_P = on;
			Restart((float)Mathf.Abs(timeTill_Next));
			on = on_P; // but restart sets on = true
		}
	}
	
	public void Off()
	{
		on = false;
	}
	
	/// <summary>
	/// With andRestart false, on stays false and timeTill_Next keeps its old value until Restart.
	/// </summary>
	public void Reinitialize(bool andRestart = true)
	{		
		on = false;
		itIsFirstTime = true;
		
		
		
		minTime_Without = minTime_Initial;
		maxTime_Without = maxTime_Initial;

		if(andRestart)Restart();
	}
	
	public void Restart(float byWindTime = 0)
	{
		on = true;
		
		// Random.Range for floats includes both ends, so equal bounds give a fixed interval.
		timeTill_Next = Random.Range(minTime_Without, maxTime_Without);

		if(byWindTime > 0)
		{
			// Subtracts the overshoot modulo the new interval, so what remains is above 0 and at
			// most the full interval. E.g. a new interval of 4 and an overshoot of 9: 9 % 4 = 1,
			// leaving 3.
			timeTill_Next -= byWindTime % timeTill_Next;
		}
		
		if(itIsFirstTime)
		{
			timeTill_Next += timeTill_Add_AtFirstTime;
			itIsFirstTime = false;
		}
	}
	
	/// <summary>
	/// Draws a fresh interval, then winds by a random part of it so the timer starts partway
	/// through; the wind also drifts the bounds as Wind does.
	/// </summary>
	public void Restart_AtAnyPoint(float byWindTime = 0)
	{
		Restart();
		Wind(Random.Range(0, timeTill_Next));
	}
	
	public bool IsItTime()
	{
		if(!on)return false;
		
		if(timeTill_Next <= 0) return true;
		
		return false;
	}
	
	/// <summary>
	/// Nothing changes while off, including the bound drift.
	/// </summary>
	public void Update()
	{
		if(!on)return;
		
		float deltaTime = 0;
		
		if(byTyme)
		{
			deltaTime = Time.deltaTime;
			if(update_Emulate)deltaTime = update_Emulate_deltaTime;
		} 
		else
		{
			deltaTime = GamePlay.deltaScores();
		}
		
		
		// timeTill_Next keeps falling past 0; nothing here restarts it.
		timeTill_Next -= deltaTime;
		
		if(minTime_ChangeSpeed != 0)
		{
			minTime_Without += minTime_ChangeSpeed * deltaTime;
			if(minTime_Without < minTime_Min)
			{ 
				minTime_Without = minTime_Min;
			}
			if(minTime_Without > minTime_Max)
			{ 
				minTime_Without = minTime_Max;
			}
			
			// A minimum that drifts above the current maximum is pulled down to it with a warning.
			// After both steps the minimum does not exceed the maximum.
			if(minTime_Without > maxTime_Without)
			{
				Debug.LogWarning("minTime_Without > maxTime_Without. name=" + name);	
				minTime_Without = maxTime_Without;
			}
		}
		
		if(maxTime_ChangeSpeed != 0)
		{
			maxTime_Without += maxTime_ChangeSpeed * deltaTime;
			if(maxTime_Without < maxTime_Min)
			{ 
				maxTime_Without = maxTime_Min;
			}
			if(maxTime_Without > maxTime_Max)
			{ 
				maxTime_Without = maxTime_Max;
			}
			
			// The same rule from the other side: a falling maximum is raised to the current
			// minimum.
			if(maxTime_Without < minTime_Without)
			{
				Debug.LogWarning("maxTime_Without < minTime_Without. name=" + name);	
				maxTime_Without = minTime_Without;
			}
		}
	}
	
	#endregion
	
	#region PlayerPrefs
	
	/// <summary>
	/// Missing keys read as 0 and false. The on flag, limits and speeds are not stored, so they
	/// keep their current values.
	/// </summary>
	public void Gameplay_Load()
	{
		minTime_Without = PlayerPrefs.GetFloat(name + "minTime_Without", 0);
		maxTime_Without = PlayerPrefs.GetFloat(name + "maxTime_Without", 0);
		timeTill_Next = PlayerPrefs.GetFloat(name + "timeTill_Next", 0);
		itIsFirstTime = ProcsUnityMy.Prefs_GetBool(name + "itIsFirstTime", false);
	}
	public void Gameplay_Save()
	{
		// Keys are built from name, so saving with an empty name is refused.
		if(name == string.Empty)
		{
			Debug.LogError("Gameplay_Save. Sone name is empty.");
			return;
		}

		PlayerPrefs.SetFloat(name + "minTime_Without", minTime_Without);
		PlayerPrefs.SetFloat(name + "maxTime_Without", maxTime_Without);
		PlayerPrefs.SetFloat(name + "timeTill_Next", timeTill_Next);
		ProcsUnityMy.Prefs_SetBool(name + "itIsFirstTime", itIsFirstTime);
	}
	
	#endregion
	
	/// <summary>
	/// Lets an instance be used as a condition: true exactly when the reference is non-null.
	/// </summary>
	public static bool operator true (BonusAppearTime p) 
	{
		if((object)p == null) return false;
		
		return true;
	}
	
	
	public static bool operator false (BonusAppearTime p) 
	{
		if((object)p == null) return false;
		
		return true;
	}	
	
	
	/// <summary>
	/// !p is true only for a null reference, so it works as a null check.
	/// </summary>
	public static bool operator ! (BonusAppearTime p) 
	{
		if((object)p != null) return false;
		
		return true;
	}	
}
