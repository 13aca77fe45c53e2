/*
 * Picks the hero's animation clip each frame from the ball's rigidbody velocity: breath when
 * nearly still, fly_straight when moving vertically, fly_left or fly_right when moving sideways.
 * While breathing, a random countdown switches to one of the idle one-shot clips. It also plays
 * the AudioSource with the same index, collected at initialization from named children of
 * sounds_StandOnce_ContainerObj. A return to breath waits until such a one-shot clip has finished,
 * and a clip change fades out its sound. The clip, countdown and timing settings are static, so
 * every Character_Hero instance shares them.
 */
using UnityEngine;

public class Character_Hero : Behaviour_MainAnimationBody
{
#region customize information


	static string Clip_Breath = "breath"; 
	static string Clip_Fly_Straight = "fly_straight";
	static string Clip_Fly_Le = "fly_left";
	static string Clip_Fly_Ri = "fly_right";

	/// <summary>
	/// Idle one-shot clips. Index i pairs with Sound_StandOnce_ObjectNames_Arr[i], and
	/// Initialize_Do checks that both arrays have the same length.
	/// </summary>
	static string[] Clips_StandOnce_Arr = new string[] {"stat_booka", "stat_headrot", "stat_whistle"}; 
	
		
	
	/// <summary>
	/// Time to show standOnce. Each time makes a bet in this diapazon.
	/// </summary>
	static float StandOnce_Stand_Time_Min = 2;
	static float StandOnce_Stand_Time_Max = 4;
	/// <summary>
	/// Seconds of breathing left before a one-shot clip starts; redrawn between the min and max
	/// above whenever breath starts.
	/// </summary>
	static float standOnce_Stand_Time_CountDown;
	static float Anim_CrossFade_Time_To_StandOnce = 0.2f;

	int Clip_StandOnce_Index(string clipName)
	{
		return ProcsUnityMy.ArrayOfString_IndexOf (Clips_StandOnce_Arr, clipName, true);
	}
	
	bool Clip_StandOnce_Is(string clipName)
	{
		if (Clip_StandOnce_Index (clipName) == -1)return false;
		return true;
	}

#endregion // customize information
	
	
	
	
#region Sound
	
	/// <summary>
	/// Child object names searched under sounds_StandOnce_ContainerObj, in the same order as
	/// Clips_StandOnce_Arr.
	/// </summary>
	static string[] Sound_StandOnce_ObjectNames_Arr = new string[] {"booka", "headrot", "whistle"}; 
	
	public GameObject sounds_StandOnce_ContainerObj; 
	AudioSource[] sound_StandOnce_AudioSource_Arr;
		

	// Thats why Fade out before anim ends
	static bool Sound_StandOnce_Fade_With_Clip = true;  
	
	/// <summary>
	/// Source started for the last one-shot clip; it is stopped or faded when the clip changes.
	/// </summary>
	AudioSource soundSrc_Last;
	
#endregion // Sound
	
	

	
	
	static float Anim_CrossFade_Time_To_Fly = 0.2f;
	
	static float Anim_CrossFade_Time_To_Breath = 0.3f;
	
	
	/// <summary>
	/// Speeds below these thresholds count as standing on that axis. E.g. velocity (0.5, 2) gives
	/// fly_straight, (-1.2, 2) gives fly_left, and (0.3, 0.4) gives breath.
	/// </summary>
	static float Velocity_dX_Stand = 0.9f;
	static float Velocity_dY_Stand = 0.9f;
	
	static string clip_Last;
	
	public override void Update_Do(float deltaTime)
	{
		base.Update_Do(deltaTime);
		
		string clipNeedOn = Clip_Breath;
		float anim_CrossFade_Time = Anim_CrossFade_Time_To_Breath;
		
		Vector3 ballVelocity = mainRigidbody.velocity;

		if(Mathf.Abs(ballVelocity.y) < Velocity_dY_Stand)
		{
		} else
		{
			clipNeedOn = Clip_Fly_Straight;
			anim_CrossFade_Time = Anim_CrossFade_Time_To_Fly;
		}
		
		// Horizontal motion is checked after vertical, so a sideways clip overrides fly_straight.
		if(Mathf.Abs(ballVelocity.x) < Velocity_dX_Stand)
		{
		} else
		{
			if(ballVelocity.x > 0)
			{
				clipNeedOn = Clip_Fly_Ri;
				anim_CrossFade_Time = Anim_CrossFade_Time_To_Fly;
			} else
			{
				clipNeedOn = Clip_Fly_Le;
				anim_CrossFade_Time = Anim_CrossFade_Time_To_Fly;
			}
		}
		
		
		if(clipNeedOn == string.Empty)
		{
			Debug.LogError("Character_Hero. No clipNeedOn. obj = " + DebugMy.Hier(this.gameObject) + ". [Character_Hero. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); 
			return;
		}
		
		if(clipNeedOn != clip_Last)
		{
			bool makeChangeClip = true;
			
			// Going back to breath does not cut a one-shot clip short. While it is still playing,
			// the change is skipped and tried again next frame.
			if(clipNeedOn == Clip_Breath)
			{
				if(Clip_StandOnce_Is(clip_Last) &&
				   mainAnimation.IsPlaying(clip_Last)  
				   )
				{
					
					makeChangeClip = false;
				}
			}
			
			if(makeChangeClip)
			{
				// Only a one-shot clip has a sound to fade; it fades over the same time as the
				// animation cross-fade.
				if(Clip_StandOnce_Is(clip_Last) && Sound_StandOnce_Fade_With_Clip)
				if(soundSrc_Last)
				if(soundSrc_Last.isPlaying)
				StartCoroutine(Sound_Fade_Out_Coroutine(soundSrc_Last, anim_CrossFade_Time));
				
				mainAnimation.CrossFade(clipNeedOn, anim_CrossFade_Time);
				
				clip_Last = clipNeedOn;
				
				// Each new breath period draws a fresh wait before the next one-shot clip.
				if(clipNeedOn == Clip_Breath)
				{
					
					
					standOnce_Stand_Time_CountDown = Random.Range(StandOnce_Stand_Time_Min, StandOnce_Stand_Time_Max);
				}
				
				
			}
		}
		
		
		
		// The countdown only runs while breath is the current clip; leaving breath pauses it, and
		// a new breath period redraws it.
		if(clip_Last == Clip_Breath)
		{
			standOnce_Stand_Time_CountDown -= deltaTime;
			
			
			if(standOnce_Stand_Time_CountDown <= 0)
			{
				// One random index from 0 to Length - 1 chooses both the clip and its sound.
				int clipRand = MathUnityMy.Random_Range_Integer_MaxIncludes(0, (Clips_StandOnce_Arr.Length - 1));
				
				
				
				
				clipNeedOn = Clips_StandOnce_Arr[clipRand];
				
				anim_CrossFade_Time = Anim_CrossFade_Time_To_StandOnce;
				
				mainAnimation.CrossFade(clipNeedOn, anim_CrossFade_Time);
				
				clip_Last = clipNeedOn;
				

				// A previous sound still playing is cut off before the new one starts.
				if(soundSrc_Last)if(soundSrc_Last.isPlaying)soundSrc_Last.Stop();
				
				// Without collected sources the clip still changes, but no sound plays.
				if(sound_StandOnce_AudioSource_Arr == null)return;
				soundSrc_Last = sound_StandOnce_AudioSource_Arr[clipRand];
				soundSrc_Last.volume = 1;
				soundSrc_Last.Play();
			}
		}
	}
	
	
	
	public override void Reset_Do()
	{
		base.Reset_Do();
		
		// Starts breath at once, without a cross-fade, and draws a new countdown.
		mainAnimation.Play(Clip_Breath);
		clip_Last = Clip_Breath;
		
		standOnce_Stand_Time_CountDown = Random.Range(StandOnce_Stand_Time_Min, StandOnce_Stand_Time_Max);
	}
	
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{
		
		// Runs once; later calls return immediately.
		if(initialized)return;
		
		// The ball is the rigidbody source, assigned before the base initializer runs.
		obj_With_RigidBody = GamePlay.gp.ball;
		
		base.Initialize_Do(oneGameObj_Param);
		
		
		
		if(sounds_StandOnce_ContainerObj != null)
		{
		if(Sound_StandOnce_ObjectNames_Arr == null) 
			{
				Debug.LogError("Character_Hero. !Sound_StandOnce_ObjectNames_Arr. obj = " + DebugMy.Hier(this.gameObject) + ". [Character_Hero. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); 
				return;
			}
		
		// A length mismatch would pair clips with the wrong sounds, so collection stops with an
		// error.
		if(Sound_StandOnce_ObjectNames_Arr.Length != Clips_StandOnce_Arr.Length) 
			{
				Debug.LogError("Character_Hero. Sound_StandOnce_ObjectNames_Arr.Length != Clips_StandOnce_Arr.Length. obj = " + DebugMy.Hier(this.gameObject) + ". [Character_Hero. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); 
				return;
			}
		
			
		
		sound_StandOnce_AudioSource_Arr = new AudioSource[Sound_StandOnce_ObjectNames_Arr.Length];
		
		for (int i = 0; i < Sound_StandOnce_ObjectNames_Arr.Length; i++)
		{
			string sndName = Sound_StandOnce_ObjectNames_Arr[i];
			
			
			
			// Each error below logs and stops collecting, leaving the remaining slots empty.
			GameObject sndObj = ProcsUnityMy.Object_Find_In_Children(sounds_StandOnce_ContainerObj, sndName, false);
			if(!sndObj)
			{
				Debug.LogError("Character_Hero. *. obj = " + DebugMy.Hier(this.gameObject) + ". [Character_Hero. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); 
				return;
			}
			
			AudioSource sndSrc = sndObj.GetComponent(typeof(AudioSource)) as AudioSource;
			if(!sndSrc)
			{
				Debug.LogError("Character_Hero. No AudioSource in sndObj = " + DebugMy.Hier(sndObj) + ". [Character_Hero. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); 
				return;
			}
			
			if(!sndSrc.clip)
			{
				Debug.LogError("Character_Hero. No _Sound_ in AudioSource in sndObj = " + DebugMy.Hier(sndObj) + ". [Character_Hero. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); 
				return;
			}
			
			sound_StandOnce_AudioSource_Arr[i] =	sndSrc;

		}
		}

	}

	
	/// <summary>
	/// Returns the component or null; the error log can be turned off when absence is expected.
	/// </summary>
	public static Character_Hero Get(GameObject obj, bool noError_If_NotFound = false)
	{
		Character_Hero ret = obj.GetComponent(typeof(Character_Hero)) as Character_Hero;

		if(!ret)
		{
			if(!noError_If_NotFound)
			Debug.LogError("Character_Hero. No component in obj = " + DebugMy.Hier(obj) + ". [Character_Hero. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); 
		}
			
		return ret;
	}
}
