/*
 * Fixed-range version of BonusAppearTime, with no drift, no name and no persistence, counting only
 * by Time.deltaTime. The constructor logs reversed bounds and starts the first countdown at once.
 * IsItTime stays true after the countdown reaches 0 until Restart draws a new interval.
 */
using UnityEngine;

public class BonusAppearTime_Lite
{

	public bool on     = false;
	public float minTime_Without;
	public float maxTime_Without;
	public float timeTill_Next;
	
	public BonusAppearTime_Lite(float minTime_Without_P, float maxTime_Without_P)
	{

		minTime_Without = minTime_Without_P;
		maxTime_Without = maxTime_Without_P;
		
		if(minTime_Without > maxTime_Without)
		{
			Debug.LogError("BonusAppearTime_Lite. minTime_Without > maxTime_Without.");
		}

		Reinitialize();
	}
	
	#region OnlyWork

	public void Off()
	{
		on = false;
	}

	public void Reinitialize()
	{		
		Restart();
	}
	
	public void Restart()
	{
		on = true;
		
		// Random.Range for floats includes both ends.
		timeTill_Next = Random.Range(minTime_Without, maxTime_Without);
	}

	public bool IsItTime()
	{
		if(!on)return false;
		
		if(timeTill_Next <= 0) return true;
		
		return false;
	}
	
	public void Update()
	{
		if(!on)return;

		float deltaTime = Time.deltaTime;

		timeTill_Next -= deltaTime;
	}
	
	#endregion		
	
	public static bool operator true (BonusAppearTime_Lite p) 
	{
		if((object)p == null) return false;
		
		return true;
	}
	
	
	public static bool operator false (BonusAppearTime_Lite p) 
	{
		if((object)p == null) return false;
		
		return true;
	}	
	
	
	/// <summary>
	/// True only for a null reference.
	/// </summary>
	public static bool operator ! (BonusAppearTime_Lite p) 
	{
		if((object)p != null) return false;
		
		return true;
	}	
}
