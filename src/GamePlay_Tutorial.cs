/*
 * Builds and runs the tutorial: each tutorial part is an int array of cell codes laid over the
 * screen's net grid and turned into platforms, monsters, bonuses, the exit and the ball's start
 * position. Part state lives in tutorial_Part_Current and tutorialNow; start, restart and
 * next-part go through Replay_NewGame. Reaching the exit either advances to the next part through
 * the GUI switch or, after the last part, starts a new game or returns to the menu.
 */
using UnityEngine;

public partial class GamePlay : GamePlayMono {

	private void Tutorial_Create_Monster ( bool withStartAnim = false,   int netX=3,int netY=-1,      bool isHorizontal = true )  {
		// Index 2 of the launchable monster types is used for every tutorial monster.
		int monstersPop_Arr_Index 	= 2; //-ring
		int ax = netX;
		int ay = netY;
		int horDist = 1;
		float horTime = 2f;
		int vertDist = 2;
		float vertTime = 2f;

		
		ObjOne mon = obstacleMonsters_Arr2Launch[ monstersPop_Arr_Index ].GetFree_SetUsedSetActiveTrue(false);
		if( ! mon ) {
			Debug.LogError ( "Tutorial_Create_Monster. No free monsters for tutorial!" );
			return;
		}
		// The monster ping-pongs between its cell and a point one cell to the side, or two cells
		// up, over 2 seconds per cycle.
		Position_To_Net_And_ObjTypeZ ( mon, ax, ay );
		if( isHorizontal ) {
			mon.animator.localPositionAnim.PingPong_On( mon.transf.position, mon.transf.position +  Net_2_PosMin( horDist, 0), horTime, AnimatorApply.Coordinate_Each    );
		}
		else {
			mon.animator.localPositionAnim.PingPong_On( mon.transf.position, mon.transf.position +  Net_2_PosMin( 0, vertDist), vertTime, AnimatorApply.Coordinate_Each    );
		}

		if( withStartAnim ) {
			float time = 0.5f;
			// The monster's scale grows from 0.005 to 1 over half a second. The next line sets the
			// scale to the same start size.
			mon.animator.localScaleAnim.Lerp_On ( 0.005f, 1f, time );
			mon.transf.localScale = new Vector3(0.005f,0.005f,0.005f); // - fast overfly anim. But anim realization via change
		}
	}



		private void Tutorial_Create_Field_From_TutorialPart ( int [] part )   {
			// The part array is read row-major with the screen net width as the row length. With a
			// width of 7, ax 0..6 maps to x -3..3, and with a height of 9, ay 0 maps to y 4, so
			// the top row comes first.
			for ( int ay=0; ay < (int)screenInWorld_Size_Net.y; ay++ ) {
				for ( int ax=0; ax < (int)screenInWorld_Size_Net.x; ax++ ) {
					int x = ax - (int)screenInWorld_Size_Net.x/2;
					int y = (int)screenInWorld_Size_Net.y/2 - ay;
					int partCell = part [ ax     +      ay * (int)screenInWorld_Size_Net.x ];
					
					ObjOne one = null;
					switch( partCell ) {
						case 0:
							break;
						case 1:
 							// Code 1 places a usual platform with grass and code 2 one without. If
 							// no free platform remains, the cell is skipped silently.
 							if( one   =   platfUsualType.GetFree_SetUsedSetActiveTrue(false)  ) {
								Position_To_Net_And_ObjTypeZ ( one, x, y );
								one.oneGame.Platform_Std_Set_Grass_OnOff ( true );
							}

							break;
						case 2:
							if( one   =   platfUsualType.GetFree_SetUsedSetActiveTrue(false)  ) {
								Position_To_Net_And_ObjTypeZ ( one, x, y );
								one.oneGame.Platform_Std_Set_Grass_OnOff ( false );
							}
							break;
						
						case 4:
							// Code 4 creates a horizontally moving monster and code 5 a vertical
							// one. Code 6 places a slow bonus, code 8 the exit and code 9 the ball
							// start. 0 is empty, and any other code logs an error.
							Tutorial_Create_Monster ( false, x,y,      true );
							break;
						case 5:
							Tutorial_Create_Monster ( false, x,y,      false );
							break;

						case 6:
							if( one   =    bonusSlow_Type.GetFree_SetUsedSetActiveTrue(false)  ) {
								Position_To_Net_And_ObjTypeZ ( one,x,y );
							}
							break;

						case 8:
							ProcsUnityMy.ObjectAndChildren_Active ( tutorial_Exit_Obj, true );
							Vector3 exitPos = Net_2_PosCentre ( x,y );
							// The exit starts at the bottom edge of the cell's platform and is
							// then lifted by its scaled collider height plus the scaled collider
							// centre offset.
							exitPos.y -= platform_Size.y/2;
							exitPos.z = tutorial_Exit_Obj.transform.position.z;
							Vector3 sCenter = MathUnityMy.Collider_Center_NoRotationNoScale ( tutorial_Exit_Obj );
							float underCenter = tutorial_Exit_Obj.transform.localScale.y * sCenter.y;
							float exitH = tutorial_Exit_Obj.transform.localScale.y * MathUnityMy.Collider_Height_NoRotationNoScale ( tutorial_Exit_Obj );
							exitPos.y += exitH +   underCenter; 
							tutorial_Exit_Obj.transform.position = exitPos;
							break;
						case 9:
							Vector3 p = Net_2_PosCentre ( x,y );
							ballTr.position = p;
							// The hero keeps its initial offset from the ball, and the audio
							// listener follows the ball here only when it is not attached to it.
							hero_Transf.position = ballTr.position +    hero_Shift_Initial; 
							if( ! AudioListener_Connect_To_Ball ) {
								audioListener_Tr.position = ballTr.position;
							}
							break;
						default:
							Debug.LogError ( "Tutorial_Create_Field_From_TutorialPart. Invalide partCell = " + partCell +". ax="+ax+". ay="+ay );
						  break;
					}
				}
			}
		}
		

	void Tutorial_Create_Field ()   {
		int [] part = null;
		if( tutorial_Part_Current == 0 ) {
			part = Tutorial.Part_0;
		}
		if( tutorial_Part_Current == 1 ) {
			part = Tutorial.Part_1;
		}
		// An unknown part index logs an error, resets to 0 and rebuilds once through recursion.
		if( part == null ) {
			Debug.LogError ( "Tutorial_Create_Field. Invalide tutorial_Part_Current = " + tutorial_Part_Current + ". Set to 0.");
			tutorial_Part_Current = 0;
			Tutorial_Create_Field();
			return;
		}
		
		Tutorial_Create_Field_From_TutorialPart ( part  );
		
		if( tutorial_Part_Current == 0 ) {
			ProcsUnityMy.ObjectAndChildren_Active ( tutorial_Part_0_Hints, true );
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree ( tutorial_Part_0_Hints, 0, false, true, true );
		}
		// Moving to part 1 hides and unloads part 0's hints before part 1's hints are shown and
		// loaded.
		if( tutorial_Part_Current ==1 ) {
			ProcsUnityMy.ObjectAndChildren_Active ( tutorial_Part_0_Hints, false );
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree ( tutorial_Part_0_Hints, 0, false, false, true );
			ProcsUnityMy.ObjectAndChildren_Active ( tutorial_Part_1_Hints, tutorial_Part_Current==1 );
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree ( tutorial_Part_1_Hints, 0, false, true, true );
		}
		
		RealTime_OptionsInputSelection_Reset();
	}
	
	public void Tutorial_Start ()   {
		tutorialNow = true;
		// The part is reset to 0 before Replay_NewGame, and play is flagged only after the replay
		// call. Music stops for the whole tutorial.
		tutorial_Part_Current = 0;
		Replay_NewGame ( false, false );
		playingNow = true;
		
		Music_Stop();
	}
	
	public void Tutorial_Restart_Part()   {
		Replay_NewGame ( false, false );
	}
	
	public void Tutorial_Next_Part_Or_Stop ()  {
		tutorial_Part_Current ++;
		// With a count of 2, moving past part 1 makes the index 2 and ends the tutorial instead of
		// restarting.
		if( tutorial_Part_Current >= Tutorial_Parts_Count ) {
			Tutorial_Stop();
			return;
		}
		Tutorial_Restart_Part();
	}
	
	public void Tutorial_Stop() {
		tutorialNow = false;
		ProcsUnityMy.ObjectAndChildren_Active ( tutorial_BackGround_Obj, tutorialNow   );
		Panel_Off ( tutorial_Part_0_Hints );
		Panel_Off ( tutorial_Part_1_Hints );
		playingNow = false;
	}
	
	public void Tutorial_CompletePart_NowInExit() {
		// When parts remain, only the GUI switch is requested, and the next part is built once
		// that switch event is handled.
		if( tutorial_Part_Current +1     <    Tutorial_Parts_Count ) {
			GUI_Something_Switch ( EventWhat.Tutorial_Next_Part, guiAnim_ColorPanelChange );
			return;
		}
		else {
			// The first full completion is saved and leads straight into a new game. Later
			// completions return to the menu.
			if( ! tutorialWasCompletedOnce ) {
				tutorialWasCompletedOnce = true;
				GamePrefs.OptionsAndStats_Save();
				GUI_Something_Switch ( EventWhat.Game_Start_New, guiAnim_ColorPanelChange );
			}
			else {
				GUI_Something_Switch ( EventWhat.GUI_Panel_On_DoNow_Menu, guiAnim_ColorPanelChange );
			} 
		}
	}
	
	
	
	
	//obstacleMonsters
	//ObstacleMonster in tutorial - need to retry actual tutorial part
	public void Ball_AndTrigger_Tutorial_Exit() {
		// Ball movement stops before the completion logic, so the ball rests in the exit during
		// the GUI switch.
		Ball_Movement_Off();
		Audio_PlayOneShot_No3D    ( worldTeleport_Sound, 1  );
		Tutorial_CompletePart_NowInExit();
	}

	public void Ball_AndTrigger_Tutorial_Monster() {
		// These are the same steps the monster branch of Ball_AndTrigger takes during the
		// tutorial.
		Ball_GameOver_VisualAndEtc_DoOnStart (false);
		GUI_Something_Switch ( EventWhat.Tutorial_Restart_Part, guiAnim_ColorPanelChange );
	}



}
