/*
 * On each reset, moves every currently playing default clip to a random time within its length, so
 * objects reset together start at different points of the same clip.
 */
using UnityEngine;

public class Behaviour_AnimationsAsynch : Behaviour_Animations
{
	public Behaviour_AnimationsAsynch()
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
				
		//further
		foreach(Animation anim in animArr)
		{
			if(anim.clip)
			if(anim.IsPlaying(anim.clip.name))
			{
				AnimationState state = anim[anim.clip.name];
				// Float Random.Range includes both ends, so a 3 s clip gets a time from 0 to 3.
				state.time = Random.Range(0f, state.length);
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
