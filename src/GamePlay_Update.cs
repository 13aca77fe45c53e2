/*
 * Runs the per-frame loop and decides, in a fixed order of precedence, whether this frame updates
 * GUI only or the actual game. Resource loading, GUI switching, fake loading, GUI panels, game
 * over and world switching each pre-empt gameplay. A gameplay frame handles input, hero, stats,
 * the downward camera scroll, parallax background offsets, the fall-out game-over check, demo
 * limits and belt selection. The panel routine sets up the gameplay HUD and input panels from the
 * current input settings.
 */
using UnityEngine;

public partial class GamePlay : GamePlayMono {

	void Update () {
        // The pause request is latched for this frame and cleared, so each request is seen by one
        // frame only.
        update_GUI_GamePlay_Pause_If_Possible_ThisTime = update_GUI_GamePlay_Pause_If_Possible;
        update_GUI_GamePlay_Pause_If_Possible = false;
		if( initializeAtStart_Now ) {
			return;
		}


		ResourcesLoadUnload.Launching_Update();
		// While resources are loading, only the equation timer is reinitialized and the rest of
		// the frame is skipped, including InputMy's end-of-frame step.
		if( ResourcesLoadUnload.Launching_Is ( ) )   {
			eq.Reinit_Time_While_ResourcesLoadUnload();
			return;
		}
		
            eq.Update_Do();
	 InputMy.Update_Do();
		InternetMy.InternetReachability_Update_Do();
	
		
		float timeIPS = Time.deltaTime;
		
		if( guiSwitchingNow ) {   // ... GUI blinking. or somethong else
		}
		else
		if( fakeLoading_Panel_Obj.activeInHierarchy ) {// ... Fake loading. Show for 1 - 2 seconds
			GUI_Update_When_GUI_Is_On ( false );
		}
		else {
			
			Music_Continue_Playing_UpdateDo();
			if( guiOn )  {
				
				GUI_Update_When_GUI_Is_On ( false );
			}
			else
			if( gameOver_InProgress_Now  )  { // ... show animation. Watch the video. 
				//Anything. No actual game update while GameOver anim in progr>
			}
			else
			if ( worldSwitch_InProgress_Now ) { // ... Switching work Base <-> Basic. - during several frames before it will be actually switched.
				//Anything. Watch what's switching
			}
			else     {
				// A false result means a pause or continue dialog owns this frame, so no gameplay
				// runs.
				if( !  Update_GUI_GamePlay ( ) )   {
					//...Not GUI. Pause, Wanna Continue dialog
				}
				else {   // ... Actual game cycle.
				
				
					RealTime_Input_Panel_Update();
					RealTime_Input_Update();
					Update_Hero ( timeIPS );
					
					StatsCurrent_Update ( timeIPS );
					
					if( bottomWall_Time_To_Hide > 0 ) {
						bottomWall_Time_To_Hide -= timeIPS;  
					}
					
					if( tutorialNow ) {
						typesAll.GamePlay_Release();
					}
					
					if( levelNow ) {
						typesAll.GamePlay_Release();
					}
					
					//camera
						//Camera move
							cameraTr.Translate ( Vector3.down * timeIPS * cameraSpeed_Appear.maxTime_Without );
							Vector3 camPos = gameObject.transform.position;
							// If the ball falls more than the allowed gap below the camera, the
							// camera jumps down to keep that gap. With the camera at y 10, the
							// ball at 2 and a max of 5, the difference of 8 exceeds 5, so the
							// camera moves to 7.
							if( Camera_Follow_Ball_Down ) {
								if( camPos.y - ballTr.position.y  >   camera_Follow_Ball_Max_dY  ) {
									camPos.y = ballTr.position.y + camera_Follow_Ball_Max_dY;
									gameObject.transform.position = camPos;
								} 
							}
							//Speed decrease
							cameraSpeed_Appear.Update(); // currently works as accelerating - because of max
							camPos = gameObject.transform.position;
					
						//background animate - bac, const speed
							float bgCoordY = camera_Position_Init.y - camPos.y;
							// The texture offset follows the camera's travel from its start
							// position, scaled per layer and wrapped. With a travel of 25, a
							// factor of 0.1 and a texture size of 2, the offset is 2.5 % 2 = 0.5,
							// then 0.5 % 1 = 0.5.
							bgCoordY *= background_Bac_Camera_Delta_Y_Koeff;
							Vector2 vectInTex = Vector2.zero;
							vectInTex.y = bgCoordY % background_Bac_Texture_Size_Y;
							vectInTex.y = vectInTex.y %1;
							background_Bac_Rend.material.mainTextureOffset = vectInTex;
					
						//background animate - bac, const speed - another gn
							if( background_Med_Has ) {
								bgCoordY = camera_Position_Init.y - camPos.y;
								bgCoordY *= background_Med_Camera_Delta_Y_Koeff;
								vectInTex = Vector2.zero;
								vectInTex.y = bgCoordY % background_Med_Texture_Size_Y;
								vectInTex.y = vectInTex.y %1;
								background_Med_Rend.material.mainTextureOffset = vectInTex;
							}
					
						//background animate - borders - left
							if( background_BordersLeRi_Rend_Le != null ) {
								bgCoordY = camera_Position_Init.y - camPos.y;
								bgCoordY *= background_BordersLeRi_Camera_Delta_Y_Koeff_Le;
								vectInTex = Vector2.zero;
								vectInTex.y = bgCoordY % background_BordersLeRi_Texture_Size_Y;
								vectInTex.y = vectInTex.y %1;
								background_BordersLeRi_Rend_Le.material.mainTextureOffset = vectInTex;
							}
					
						//background animate - borders - right
							if( background_BordersLeRi_Rend_Ri != null ) {
								bgCoordY = camera_Position_Init.y - camPos.y;
								bgCoordY *= background_BordersLeRi_Camera_Delta_Y_Koeff_Ri;
								vectInTex = Vector2.zero;
								vectInTex.y = bgCoordY % background_BordersLeRi_Texture_Size_Y;
								vectInTex.y = vectInTex.y %1;
								background_BordersLeRi_Rend_Ri.material.mainTextureOffset = vectInTex;
							}
					
					

					//game over - lowering below the lower boundary
						if( ! fallOut_Disabled     &&     ! MathMy.Rect3DCenterSize_Point_IsIn ( ballTr.position, camPos + fallOut_Offset, fallOut_Size )) {
							Ball_GameOver_Start(false);
							Ball_GameOver_End(false);
						}
						else {
							Statictics_CountAndDraw();
							timeThisGame += timeIPS;
							if( world == World.Basic ) {
								worldBasic_TimeTotal += timeIPS;
							}
							world_Time += timeIPS;
							
							// Each demo limit stops play and shows its own panel or message
							// instead of running the frame's spawning.
							if( OLDCLASSIC_Lite_Version     &&     scores >= OLDCLASSIC_Lite_Maximum_Scores ) {
								Game_Stop_Playing();
								GUI_Panel_On ( lite_ThatsAllWantBuy_Panel_Obj, GUI_Anim.GameOverAlpha );
							}
							else
							if( BusinessDemo_Version     &&     gameIs == GameIs.Classic     &&     scores >= BusinessDemo_ClassicGame_Maximum_Scores ) {
								Game_Stop_Playing();
								MessageBox_Show_BackButton ( EventWhat.GUI_Panel_On_DoNow_Menu, 0, "Business demo. Over", null );
							}
							else
							if( BusinessDemo_Version     &&     gameIs == GameIs.Levels     &&     BusinessDemo_LevelsGame_Max_Levels__LimitOnStartLevel     &&     bonus_Level_Current < 0     &&     level_Current >= BusinessDemo_LevelsGame_Max_Levels ) {
								Game_Stop_Playing();
								MessageBox_Show_BackButton ( EventWhat.GUI_Panel_On_DoNow_Menu, 0, "Business demo. Over", null );
							}
							else {
								Update_Appear_All();
								
								//belt
								if( belt == Belt.Usual ) {
									if( belt_Appear.IsItTime() ) {
										// The belt is picked by cumulative probability. With
										// probabilities 0.3 and 0.5 and a roll of 0.6, the sum
										// reaches 0.8 on the second entry, which is chosen.
										float whichValue = Random.value;
										float probabilitySum = 0;
										Belt beltNew = Belt.Usual;
										for ( int i=0; i < beltSelect_Belt.Length; i++ ) {
											probabilitySum += beltSelect_Probability[i];
											if( whichValue <= probabilitySum ) {
												beltNew = beltSelect_Belt[i];
												break;
											}
										}
										// A result of Usual, including a roll above the total
										// probability, is replaced by Narrow.
										if( beltNew == Belt.Usual ) {
											beltNew = Belt.Narrow;
											Debug.LogError ( "Selecting Belt. But value not covered by probabilities. whichValue=" + whichValue );
										}
										// Propeller belts are held back until their first-appear
										// timer fires, with a configured substitute used before
										// then.
										if( beltNew == Belt.PropellersEtc     &&     ! beltSelect_Belt_PropellersEtc_FirstAppear.IsItTime() ) {
											beltNew = beltSelect_Belt_PropellersEtc_FirstAppear_Until_This;
										}
										Belt_Set ( beltNew, false, false );
									}
								}
								else {
									// A non-usual belt lasts until its own timer fires, then the
									// usual belt returns.
									if( belt_Lasts_Appear.IsItTime() ) {
										Belt_Set ( Belt.Usual, false, false );
									}
								}
								
								// The procedural field is generated only in the endless mode.
								// Tutorial and level modes use prebuilt fields released by
								// GamePlay_Release above.
								if( ! tutorialNow     &&     ! levelNow ) {
									Update_Field();
								}
								scores_Last_Update = scores;
							}
						}
						
				}
			}
		}

		// This runs after every branch, but not on the two early returns above.
		InputMy.Update_Do_AtEnd();
	}


    public   void   GUI_GamePlay_On_Panel_On (  GameObject    panelObj     ) {
	
			// Each input panel is shown or hidden to match its setting, so stale panels from an
			// earlier input mode are cleared.
			if( inputByPanels ) {
				Panel_On ( input_Panel_Obj );
			}
			else {
        Panel_Off ( input_Panel_Obj );
			}
			if( input_Slider_Use ) {
				Panel_On ( inputSlider_Panel_Obj );
			}
			else {
        Panel_Off ( inputSlider_Panel_Obj );
			}
			if( input_Buttons_Use    || input_ButtonsTablet_Use ) {
        // The buttons panel switch is refreshed whether buttons are in use or not, and the
        // container is toggled only if it exists.
        RealTime_Input_Buttons_Panel_SwitchByBool ();
				if( inputButtons_Panel_Obj ) {
					Panel_On ( inputButtons_Panel_Obj );
				}
			}
			else {
        RealTime_Input_Buttons_Panel_SwitchByBool ();
				if( inputButtons_Panel_Obj ) {
        Panel_Off ( inputButtons_Panel_Obj );
				}
			}
			
			GUIMy.Button_HitTest_And_Update ( pauseButton_Usu_Obj, pauseButton_Act_Obj,	null, null, false, null ); 
			
			// In classic mode the monster counter and score are hidden during the tutorial.
			if( gameIs == GameIs.Classic ) {
				monstersHit_Icon_Obj.SetActive ( ! tutorialNow   );
				((monstersHit_GUIText)).gameObject.SetActive ( ! tutorialNow   );
				((scores_GUIText)).gameObject.SetActive ( ! tutorialNow   );
			}
				
			
			JetPack_Draw_Reinit ( true,false  ); 
			
			Panel_On_Reload_SameAsTutorial_On_GamePlay_Panel ( panelObj );
			
			
			
			//GamePlay_DebugContainer - show or not
			bool showIt = false;
			if( DEBUG ) {
					showIt = true;
			}
			if( BusinessDemo_Version ) {
					showIt = false;
			}
		if(    gamePlay_DebugContainer_Obj.GetComponent<GUIText>().text  ==  "hide"  )	{ 
			showIt = false;
		}
		
		ProcsUnityMy.ObjectAndChildren_Active ( gamePlay_DebugContainer_Obj, showIt   );
			
			
			
	}
	
	
	
	
}
