/*
 * On each reset, gives every currently playing default clip a random speed between speedScale_Min
 * and speedScale_Max, reversed when a backward draw succeeds.
 */
using UnityEngine;

public class Behaviour_AnimationsSpeedRandomize : Behaviour_Animations
{
	public bool speed_Can_Backward;
	public float speedScale_Min = 0.8f;
	public float speedScale_Max = 1.2f;
	
	public Behaviour_AnimationsSpeedRandomize()
	{		
	}
	
	//-------------	
	public override void Update_Do(float deltaTime)
	{
		//order important
		base.Update_Do(deltaTime);
	}
	
	//-------------	
	public override void Reset_Do()
	{
		//order important
		base.Reset_Do();
		
		//furher
		float speedSign = 1;
		
		// One sign is drawn per reset and shared by all clips, so either every clip plays backward
		// or none does, each with about even odds.
		if(speed_Can_Backward)
		{
			if(Random.Range(0f, 1f) < 0.5f) speedSign = -1;
		}

		foreach(Animation anim in animArr)
		{
			if(anim.clip)
			if(anim.IsPlaying(anim.clip.name))
			{
				// With the defaults 0.8 to 1.2 and a sign of -1, a clip may get speed -1.05.
				anim[anim.clip.name].speed = speedSign * Random.Range(speedScale_Min, speedScale_Max);
			}
		}
	}
	
	//-------------
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;

		//order important
		base.Initialize_Do(oneGameObj_Param);
	}
}
