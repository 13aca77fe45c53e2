/*
 * Part of the GamePlay class that builds the scrolling play field line by line, and also handles
 * sound, music, statistics and ball collisions. Belt_Set chooses the current belt, resets its
 * random counters and restarts its duration timer. Update_Field reads that state whenever the
 * camera enters a new grid row, fills the new field line with platforms or obstacles for that
 * belt, and then rotates the field. Audio helpers play each clip on its own temporary object, and
 * the music helpers keep the track resuming from its last position. The statistics methods turn
 * the camera height into a score, update per-mode records at game over, save them and submit them
 * to leaderboards.
 */
using UnityEngine;

public partial class GamePlay : GamePlayMono {

	//--- Belt_Set ---
	void Belt_Set(Belt newBelt,
		bool itLoading = false, bool itInsideReplay = false) {

		belt = newBelt;
		float procChance;
		// Each case chooses which duration timer, belt_Lasts_Appear, bounds the belt. Usual has no
		// such timer and restarts belt_Appear instead.
		switch (belt) {
			case Belt.Usual:
				belt_Lasts_Appear = null;
				if (!itLoading && !itInsideReplay) {
					belt_Appear.Restart(0);
				}
				break;
			case Belt.Ice:
				belt_Lasts_Appear = beltIce_Lasts_Appear;
				break;
			case Belt.Narrow:
				belt_Lasts_Appear = beltNarrow_Lasts_Appear;
				if (!itLoading) {
					// Draws how many edge columns on each side get narrow platforms, inclusively
					// between the floored min and max; for example, min 1.7 and max 3.2 give 1 to
					// 3. Resetting the line counter lets Update_Field know that no narrow line has
					// been made yet for this belt.
					beltNarrow_Amount_ThisTime = MathUnityMy.Random_Range_Integer_MaxIncludes(
						Mathf.FloorToInt(beltNarrow_Amount_Appear.minTime_Without),
						Mathf.FloorToInt(beltNarrow_Amount_Appear.maxTime_Without));
					beltNarrow_LinesCreatedCount = 0;
				}
				break;
			case Belt.PropellersEtc:
				belt_Lasts_Appear = beltPropEtc_Lasts_Appear;
				if (!itLoading) {
					// Same draw as for Narrow, but these edge columns get pin obstacles in
					// Update_Field instead of platforms.
					beltPropEtc_Narrow_Amount_ThisTime = MathUnityMy.Random_Range_Integer_MaxIncludes(
						Mathf.FloorToInt(beltPropEtc_Narrow_Amount_Appear.minTime_Without),
						Mathf.FloorToInt(beltPropEtc_Narrow_Amount_Appear.maxTime_Without));
					beltPropEtc_Narrow_LinesCreatedCount = 0;
					beltPropEtc_obstaclePinball_Appear.Restart_AtAnyPoint(0);
					beltPropEtc_obstaclePropeller_Appear.Restart_AtAnyPoint(0);
					beltPropEtc_Pinball_Instead_Propeller = false;
					beltPropEtc_Propeller_Instead_Pinball = false;
					// A single random draw splits [0,1) into three bands. Below the pinball
					// probability sets the pinball flag, below the sum of both probabilities sets
					// the propeller flag, and anything else sets neither. With 0.2 and 0.3, a draw
					// of 0.1 gives pinball, 0.4 gives propeller and 0.7 gives neither. Both flags
					// are cleared first, so at most one is set.
					procChance = UnityEngine.Random.value;
					if (procChance < beltPropEtc_Pinball_Instead_Propeller_Probability) {
						beltPropEtc_Pinball_Instead_Propeller = true;
					} else if (procChance <
						beltPropEtc_Pinball_Instead_Propeller_Probability +
						beltPropEtc_Propeller_Instead_Pinball_Probability) {
						beltPropEtc_Propeller_Instead_Pinball = true;
					}
				}
				break;
			// An unknown belt is logged and replaced by Usual through a recursive call with
			// default flags, so belt_Appear is restarted even during loading.
			default:
				Debug.LogError("Error! Unknown belt = " + belt);
				Belt_Set(Belt.Usual);
				break;
		}
		// When loading, the restored timer is left alone. Otherwise the chosen duration timer
		// restarts; Usual set it to null, so nothing restarts here for Usual.
		if(!itLoading) {
			if (belt_Lasts_Appear) {
				belt_Lasts_Appear.Restart(0);
			}
		}
	}
	//--- Belt_Set. Конец ---

	//--- Обработка net-ов в зависимости от положения камеры ---
  void Update_Field()
  {
    // Works only when the camera's grid row changes. cameraNet_Last is updated at the very end, so
    // every other call returns here without generating anything.
    Vector3 cameraNet_Now = Pos_2_Net(cameraTr.position);
    if(cameraNet_Now.y == cameraNet_Last.y) {
      return;
    }
    typesAll.GamePlay_Release();

    if (BusinessDemo_Version) {
      Debug.LogError("GamePlay. Must not be here really!");
    } else {
      // The new line starts at the camera's grid position shifted by a fixed grid offset.
      fieldCreation_StartOfLine_Net = cameraNet_Now + field_StartInWorld_OffsetNet;
      int r;
      switch (belt) {
        case Belt.Usual:
        case Belt.Narrow:
          // r is the number of platform placements requested for this line, drawn inclusively from
          // the floored range.
          r = MathUnityMy.Random_Range_Integer_MaxIncludes(
            Mathf.FloorToInt(platforms_In_Line_Appear.minTime_Without),
            Mathf.FloorToInt(platforms_In_Line_Appear.maxTime_Without));
          ObjOne oneNew;

          // Narrow edges are placed only if every edge cell in row 0 on both sides is empty. If
          // any is occupied, this line gets no edges. The error is logged only when narrow lines
          // were already made during this belt.
          bool narrowCheckCreate = false;
          if (belt == Belt.Narrow) {
            narrowCheckCreate = true;
            bool narrowFreeSpaceIt = true;
            for (int i = 0; i < beltNarrow_Amount_ThisTime; i++) {
              if (One_Get_AtXdY(i, 0)) {
                narrowFreeSpaceIt = false;
                break;
              }
              if (One_Get_AtXdY(field.sizeX - 1 - i, 0)) {
                narrowFreeSpaceIt = false;
                break;
              }
            }
            if (!narrowFreeSpaceIt) {
              if (beltNarrow_LinesCreatedCount > 0) {
                Debug.LogError("Belt.Narrow. Places for narrow-platform not empty and allredy was lines.");
              }
              narrowCheckCreate = false;
            }
          }
          if (belt == Belt.Narrow && narrowCheckCreate) {
            // When the maximum platform count is more than twice the narrow amount, the edge
            // platforms are taken out of r, clamped at zero. For example, max 8 and amount 3 gives
            // 8 > 6, so an r of 5 becomes 2. With max 6 there is no reduction.
            if (platforms_In_Line_Appear.maxTime_Without > 2 * beltNarrow_Amount_ThisTime) {
              r -= beltNarrow_Amount_ThisTime;
              if (r < 0) {
                r = 0;
              }
            }
            // Each j creates a mirrored pair at column j and column sizeX-1-j. With sizeX 7 and
            // amount 2, that fills columns 0, 1, 5 and 6.
            for (int j = 0; j < beltNarrow_Amount_ThisTime; j++) {
              oneNew = One_Create(platfNarrowType, j, 0);
              if (!oneNew) {
                Debug.LogError("FATAL! Out of platf_narrow.");
              }

              oneNew = One_Create(platfNarrowType, field.sizeX - 1 - j, 0);
              if (!oneNew) {
                Debug.LogError("FATAL! Out of platf_narrow.");
              }
            }
            beltNarrow_LinesCreatedCount++;
          }
          // Counts the cells still free in the new line after the edges were placed.
          ObjOne[] lineNew_L = field.lineNew_L;
          int platformsCount = 0;
          for (int posX = 0; posX < field.sizeX; posX++) {
            if (posX < 0 || posX >= field.sizeX) {
              Debug.LogError("Update field. check for used places. Invalide fx = " +
                posX);
              return;
            }
            if (lineNew_L[posX] == null) {
              platformsCount++; //посчитали незанятые платформы
            }
          }
          // About two thirds of the free cells may get usual platforms before a breaking or
          // one-time platform is forced; 9 free cells give 6. Rounding makes the two counts equal
          // only for 0 or 1 free cells. Those cases become -2 or -1, so the special-platform
          // branch is taken from the start.
          int platformsNUsualAfterAnother = Mathf.RoundToInt(((float)platformsCount) * 2 / 3);
          if (platformsNUsualAfterAnother == platformsCount) {
            platformsNUsualAfterAnother = platformsCount - 2;
          }
          // Acts as a one-retry allowance: it is 1 whenever r is at least 1, and 0 otherwise.
          int oneTime_or_Destroyed_platforms_InLine = 0;
          if (r == 1) {
            oneTime_or_Destroyed_platforms_InLine = 1;
          } else if (r >= 2) {
            oneTime_or_Destroyed_platforms_InLine = 1;
          }
          // Each pass picks a random column. Occupied columns are skipped and still use up a pass,
          // so fewer than r platforms can appear.
          for (int posX = 0; posX < r; posX++) {
            int EnterToX_RandomInt = MathUnityMy.Random_Range_Integer_MaxIncludes(0, field_SizeX - 1);
            if (field.lineNew_L[EnterToX_RandomInt] != null) {
              // Only in the narrow case where max is below twice the amount, the first collision
              // is retried once by undoing the loop step and spending the allowance.
              if (belt == Belt.Narrow && narrowCheckCreate && platforms_In_Line_Appear.maxTime_Without < 2 * beltNarrow_Amount_ThisTime) {
                if (oneTime_or_Destroyed_platforms_InLine > 0) {
                  oneTime_or_Destroyed_platforms_InLine--;
                  posX--;
                }
              }
              continue;
            }
            // Usual platforms are placed only while all three counters are positive. Once any of
            // them reaches zero or below, the else branch places a breaking or one-time platform
            // instead.
            if (platformsBreaking_SkipNUsual > 0 && platformsOneTime_SkipNUsual > 0 && platformsNUsualAfterAnother > 0) {
              if (platforms_NInsteadOne_Appear.maxTime_Without <= 1) {
                oneNew = One_Create(platfUsualType, EnterToX_RandomInt, 0);
                if (!oneNew) {
                  Debug.LogError("FATAL! Out of platf.");
                }
              } else { //Склейка нескольких
                // Glues N = ceil(max) cells together. The offset comes from [1-N, 0], so the run
                // always covers the chosen column. For N=3, column 4 and offset -1, the run is
                // cells 3, 4 and 5. Out-of-range or occupied cells are skipped. The loop counter
                // and the usual budget each advance N-1 extra, so the run counts as N placements.
                int incrX_Of_CreationNow_Max = Mathf.CeilToInt(platforms_NInsteadOne_Appear.maxTime_Without);
                int incrX_Of_CreationNow = MathUnityMy.Random_Range_Integer_MaxIncludes(1 - incrX_Of_CreationNow_Max, 
                  0);
                for (int i = 0; i < incrX_Of_CreationNow_Max; i++) {
                  int nextNewPosX = EnterToX_RandomInt + i + incrX_Of_CreationNow;
                  if (nextNewPosX >= 0 && 
                    nextNewPosX < field_SizeX &&
                    field.lineNew_L[nextNewPosX] == null) {
                      oneNew = One_Create(platfUsualType, nextNewPosX, 0);
                      if (!oneNew) {
                        Debug.LogError("FATAL! Out of platf.");
                      }
                  }
                }
                posX += incrX_Of_CreationNow_Max - 1;
                platformsNUsualAfterAnother -= incrX_Of_CreationNow_Max - 1;
              }
              // Each skip counter goes down only on calls where its timer's IsItTime() returns
              // true.
              if (platformsBreaking_SkipNUsual_Appear.IsItTime()) {
                platformsBreaking_SkipNUsual--;
              }
              if (platformsOneTime_SkipNUsual_Appear.IsItTime()) {
                platformsOneTime_SkipNUsual--;
              }
              platformsNUsualAfterAnother--;
            } else {
              // Breaking is tried first, and a one-time platform only if no breaking one was
              // created. The breaking counter is redrawn even when its pool is empty, and that
              // empty result lets the one-time branch try the same column. If the budget is spent
              // but neither counter is at zero, nothing is created here.
              oneNew = null;
              if (!oneNew) {
                if (platformsBreaking_SkipNUsual <= 0) {
                  oneNew = One_Create(platfBreakingType, EnterToX_RandomInt, 0);
                  if (!oneNew) {
                    Debug.LogWarning("Warning! Out of platfBreaking.");
                  }
                  platformsBreaking_SkipNUsual = MathUnityMy.Random_Range_Integer_MaxIncludes(
                    Mathf.FloorToInt(platformsBreaking_SkipNUsual_Appear.minTime_Without),
                    Mathf.FloorToInt(platformsBreaking_SkipNUsual_Appear.maxTime_Without));
                }
              }
              if (!oneNew) {
                if (platformsOneTime_SkipNUsual <= 0) {
                  oneNew = One_Create(platfOneTimeType, EnterToX_RandomInt, 0);
                  if (!oneNew) {
                    Debug.LogWarning("Warning! Out of platfOneTime.");
                  }
                  platformsOneTime_SkipNUsual = MathUnityMy.Random_Range_Integer_MaxIncludes(
                    Mathf.FloorToInt(platformsOneTime_SkipNUsual_Appear.minTime_Without),
                    Mathf.FloorToInt(platformsOneTime_SkipNUsual_Appear.maxTime_Without));
                }
              }
            }
            // Called for the chosen column on every non-skipped pass, whichever branch ran.
            FieldCreation_WithPlatform_Create_All(EnterToX_RandomInt);
          }
          break;
        case Belt.Ice:
          // The Ice belt places only one-time platforms, with a count drawn from its own range.
          // Occupied columns are skipped and not retried.
          r = MathUnityMy.Random_Range_Integer_MaxIncludes(
            Mathf.FloorToInt(beltIce_PlatfOneTime_Appear.minTime_Without),
            Mathf.FloorToInt(beltIce_PlatfOneTime_Appear.maxTime_Without));
          for (int i = 0; i < r; i++) {
            int posX = MathUnityMy.Random_Range_Integer_MaxIncludes(0, field_SizeX - 1);
            if (field.lineNew_L[posX] != null) {
              continue;
            }
            oneNew = One_Create(platfOneTimeType, posX, 0);
            if (!oneNew) {
              Debug.LogWarning("Warning! Out of platfOneTime.");
            }
            FieldCreation_WithPlatform_Create_All(posX);
          }
          break;
        case Belt.PropellersEtc: //narrow->Usual with Obstacles
          // narrowCheckCreate and oneNew were declared in the earlier switch section. Switch
          // sections share one scope in C#, so they are only reassigned here. An amount of zero
          // means no edge obstacles.
          narrowCheckCreate = false;
          if (beltPropEtc_Narrow_Amount_ThisTime > 0) {
            narrowCheckCreate = true;
            bool narrowFreeSpaceIt = true;
            for (int i = 0; i < beltPropEtc_Narrow_Amount_ThisTime; i++) {
              if (One_Get_AtXdY(i, 0)) {
                narrowFreeSpaceIt = false;
                break;
              }
              if (One_Get_AtXdY(field.sizeX - 1 - i, 0)) {
                narrowFreeSpaceIt = false;
                break;
              }
            }
            if (!narrowFreeSpaceIt) {
              if (beltPropEtc_Narrow_LinesCreatedCount > 0) {
                Debug.LogError("Belt.PropellersEtc. Places for narrow-platform not empty and allredy was lines.");
              }
              narrowCheckCreate = false;
            }
          }
          if (narrowCheckCreate) {
            for (int i = 0; i < beltPropEtc_Narrow_Amount_ThisTime; i++) {
              // Edge pins are mirrored: left ones are turned 270 degrees about z and right ones 90
              // degrees. The rotation is applied only when the pool returned an object.
              oneNew = One_Create(obstaclePin_Type, i, 0);
              if (!oneNew) {
                Debug.LogError("FATAL! Out of obstaclePin_Type.");
              } else {
                oneNew.transf.localEulerAngles = new Vector3(0, 0, 270);
              }

              oneNew = One_Create(obstaclePin_Type, field.sizeX - 1 - i, 0);
              if (!oneNew) {
                Debug.LogError("FATAL! Out of obstaclePin_Type.");
              } else {
                oneNew.transf.localEulerAngles = new Vector3(0, 0, 90);
              }
            } 
            beltPropEtc_Narrow_LinesCreatedCount++;
          }

          // Makes three tries at random columns. A column is skipped if it is occupied in the new
          // line or in the previous line, so some tries can create nothing.
          for (int i = 0; i < 3; i++) {
            int EnterToX_RandomInt = MathUnityMy.Random_Range_Integer_MaxIncludes(0, field_SizeX - 1);
            if (field.lineNew_L[EnterToX_RandomInt] != null) {
              continue;
            }
            if (field.lineLast_L[EnterToX_RandomInt] != null) {
              continue;
            }

            ObjOne platfNew = null;
            // The assignment inside the condition keeps the returned object. Only when it is
            // non-null is a one-time platform created at that column, and that object is then
            // passed on for the platform-under setup.
            if (platfNew = FieldCreation_WithPlatform_Create_All(EnterToX_RandomInt, true)) {
              oneNew = One_Create(platfOneTimeType, EnterToX_RandomInt, 0);
              if (!oneNew) {
                Debug.LogWarning("Warning! Out of platfOneTime.");
              }
              if (oneNew) {
                FieldCreation_WithPlatform_One_InitAfterCreate_PlatformUnder(platfNew, EnterToX_RandomInt);
              }
            }
          }
          break;
      }
    }

    // Debug markers appear only when both flags are on. One set marks occupied cells of the new
    // line; the other marks each column of the visible range. When the marker pool runs dry,
    // markers are silently left out.
    if (GamePlay.DEBUG && Debug_Marks_UseIs) {
      if (Debug_Mark_All_Used_Field_Place) { //field available place debug
        for (int i = 0; i < field_SizeX; i++) {
          if (field.lineNew_L[i] != null) {
            ObjOne markObjOne = debugMarkerNet1_Type.GetFree_SetUsedSetActiveTrue(false);
            if (markObjOne) {
              Position_To_Net_And_ObjTypeZ(markObjOne,
                (int)fieldCreation_StartOfLine_Net.x + i,
                (int)fieldCreation_StartOfLine_Net.y);
            }
          }
        }
      }
      if (Debug_Mark_All_Field_OnlyVisible_Place_X) { //field available place debug
        for (int i = (int)field_OnlyVisible_Start_Net.x; i < (int)field_OnlyVisible_Start_Net.x
          + (int)field_OnlyVisible_Size_Net.x; i++) {
          ObjOne markObjOne = debugMarkerNet1_Type.GetFree_SetUsedSetActiveTrue(false);
          if (markObjOne) {
            Position_To_Net_And_ObjTypeZ(markObjOne, (int)fieldCreation_StartOfLine_Net.x + i,
              (int)fieldCreation_StartOfLine_Net.y);
          }
        }
      }
    }

    // Runs even in the BusinessDemo_Version branch, where no line was generated. Saving the row
    // last makes the next call compare against this row.
    field.Rotate();
    FieldCreation_InEmptyness_Before_Create_All();
    cameraNet_Last = cameraNet_Now;
  }
  //--- Обработка net-ов в зависимости от положения камеры. Конец ---

  //--- Общее воспроизведение одиночного аудио трека AudioClip ---
  public static AudioSource Audio_PlayClipAtPoint(AudioClip clip, Vector3 pos,
    bool disable_3D = false, float volumeScale = 1.0f) {
    //put into empty temp GameObject
    GameObject audio_temp = new GameObject("Temp_Audio");
    // Gives each clip its own temporary object and AudioSource, so overlapping clips play
    // independently. The object is destroyed after clip.length in real time. If that component
    // cannot be added, null is returned while the sound is already playing.
    audio_temp.transform.position = pos;
    AudioSource audioSource = audio_temp.AddComponent(typeof(AudioSource)) as AudioSource;
    audioSource.clip = clip;
    audioSource.volume = volumeScale;
    // In non-3D mode, the preset distances are applied and the object is parented to the listener
    // at zero local offset, so it follows the listener at constant distance.
    if (disable_3D) {
      audioSource.minDistance = Audio_PlayClipAtPoint__3D_Disable__MinDistance;
      audioSource.maxDistance = Audio_PlayClipAtPoint__3D_Disable__MaxDistance;
      audio_temp.transform.parent = gp.audioListener_Tr;
      audio_temp.transform.localPosition = Vector3.zero;
    }
    audioSource.Play();

    DestroyAfterRealTime destroyAfterRealTime = audio_temp.AddComponent<DestroyAfterRealTime>();
    if (!destroyAfterRealTime) {
      Debug.LogError("GamePlay. Cant add DestroyAfterRealTime. obj = " + DebugMy.Hier(audio_temp) +
        ". [GamePlay. " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "]");
      return null;
    }
    destroyAfterRealTime.Destroy_After_RealTime(clip.length);

    return audioSource;
  }//PlayClipAtPoint
  //--- Общее воспроизведение одиночного аудио трека AudioClip. Конец ---

  public static AudioSource Audio_PlayOneShot_No3D(AudioClip clip, float volumeScale = 1.0f) {
    // Plays at the listener's position with 3D disabled; the volume is passed through unchanged.
    return Audio_PlayClipAtPoint(clip, gp.audioListener_Tr.position, disable_3D: true, volumeScale: volumeScale);
  }

  public void Audio_StopAll() {
    // Stops every AudioSource found in the scene at call time, including music and temporary
    // clips. The temporary objects are still destroyed later on their timers.
    Object[] audioSources = FindObjectsOfType(typeof(AudioSource));
    foreach (AudioSource audioSource in audioSources) {
      audioSource.Stop();
    }
  }

  //--- Plays music ---
  public void MusicSource_Play_Fade() {
    // A positive fade time only logs an error; playback starts at full volume at once.
    if (Music_Fade_In_Seconds > 0) {
      Debug.LogError("MusicSource_Play_Fade. Not done.");
    }
    musicSource.volume = 1;
    musicSource.Play();
  }

  public void MusicSource_Stop_Fade() {
    if (Music_Fade_Out_Seconds > 0) {
      Debug.LogError("MusicSource_Stop_Fade. Not done.");
    }
    musicSource.Stop();
    // Rewinding to 0 makes the next Play start from the beginning.
    musicSource.time = 0;
  }

  public void Music_Play() {
    // Repeated calls do nothing while music_Playing is set. Clearing the resume point makes the
    // keeper below start tracking from zero.
    if (music_Playing) {
      return;
    }
    music_Playing = true;
    if (!musicSource.gameObject.activeSelf) {
      musicSource.gameObject.SetActive(true);
    }
    if (!musicSource.isPlaying) {
      MusicSource_Play_Fade();
    }
    music_ContinuePlaying_LastTimeInIt = 0;
    music_MustPlay_Now = true;
  }

  public void Music_Stop() {
    music_Playing = false;
    MusicSource_Stop_Fade();
    music_MustPlay_Now = false;
  }

  /// <summary>
  /// Meant to run every frame. While music must play, it records the current time; if the source
  /// has stopped, for example through Audio_StopAll, it restarts from that time, so a stop at 42.5
  /// s resumes at 42.5 s. When music is not required, the resume point is kept at zero.
  /// </summary>
  public void Music_Continue_Playing_UpdateDo() {
    if (!musicSource.gameObject.activeSelf) {
      musicSource.gameObject.SetActive(true);
    }
    if (!music_MustPlay_Now) {
      music_ContinuePlaying_LastTimeInIt = 0;
      return;
    }
    if (musicSource.isPlaying) {
      music_ContinuePlaying_LastTimeInIt = musicSource.time;
    } else {
      musicSource.time = music_ContinuePlaying_LastTimeInIt;
      MusicSource_Play_Fade();
    }
  }
  //--- Plays music. Конец ---

  public void Sound_GlobalVolume_Set(float globalVolume_New) {
    // AudioListener.volume scales all audio globally.
    AudioListener.volume = globalVolume_New;
  }

  public void SoundsOn_Set(bool soundOn_New, bool itInitialize = false) {
    // itInitialize forces the volume to be applied even if the flag already matches, as needed on
    // the first call.
    if (!itInitialize && soundOn_New == soundOn) {
      return;
    }
    soundOn = soundOn_New;
    if (soundOn) {
      Sound_GlobalVolume_Set(Sound_Global_Value_Max);
    } else {
      Sound_GlobalVolume_Set(0);
    }
  }

  public void Sound_InitNow_Begin() {
    // Pausing the AudioListener pauses all audio sources until the End call clears it.
    AudioListener.pause = true;
  }

  public void Sound_InitNow_End() {
    AudioListener.pause = false;
  }
	
  //--- Стаистические описания ---
  bool Stats_Count_And_Save() {
    // Only saves through GamePrefs; the result is always true.
    GamePrefs.OptionsAndStats_Save();
    return true;
  }

  void Statistics_Menu_Switch(Mode modeInMenu) {
    // Fills the three record labels for the chosen mode, finding the child objects by name on each
    // call. Other modes leave the labels unchanged. Both mode buttons are then updated with a flag
    // that says which one is selected.
    menu_Panel_GameMode_Now = modeInMenu;
    switch (menu_Panel_GameMode_Now) {
      case Mode.Easy:
        ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj,
          "Highscore score number").GetComponent<GUIText>().text = "" + scores_Highest_Easy;
        ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj,
          "Highscore monsters number").GetComponent<GUIText>().text = "" + statistic_MonstersHit_Highest_Easy;
        ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj,
          "Highscore overall number").GetComponent<GUIText>().text = "" + statistic_Overall_Highest_Easy;
        break;
      case Mode.Advanced:
        ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj,
          "Highscore score number").GetComponent<GUIText>().text = "" + scores_Highest_Adva;
        ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj,
          "Highscore monsters number").GetComponent<GUIText>().text = "" + statistic_MonstersHit_Highest_Adva;
        ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj,
          "Highscore overall number").GetComponent<GUIText>().text = "" + statistic_Overall_Highest_Adva;
        break;
    }
    GUIMy.Button_HitTest_And_Update(menu_Panel_Obj, "Highscore button Easy",
      menu_Panel_GameMode_Now == Mode.Easy, this.menu_HighScores_SubPanel_Obj);
    GUIMy.Button_HitTest_And_Update(menu_Panel_Obj, "Highscore button Advanced",
      menu_Panel_GameMode_Now == Mode.Advanced, this.menu_HighScores_SubPanel_Obj);
  }
  //--- Статистическое. Конец ---

  //--- Статистические обнуления массива результатов ---
  void Statictics_ResetAll_And_Save() {
    // Clears all six per-mode records, then saves.
    scores_Highest_Easy = 0;
    statistic_MonstersHit_Highest_Easy = 0;
    statistic_Overall_Highest_Easy = 0;
    scores_Highest_Adva = 0;
    statistic_MonstersHit_Highest_Adva = 0;
    statistic_Overall_Highest_Adva = 0;
    Stats_Count_And_Save();
  }
  //--- Статистические обнуления массива результатов. Конец ---

  //--- Проверка статистики при завершении и запись результатов в массив ---
  void Statistic_Count_OnGameOver_And_Save() {
    // The flags are reset on every game over, so each is true only when this game set that record.
    statistic_Count__WasNewHighest_Local_Scores = false;
    statistic_Count__WasNewHighest_Local_MonsterHit = false;
    statistic_Count__WasNewHighest_Local_Overall = false;
    statistic_Count__Statistic_Overall = 0;
    switch (mode) {
      case Mode.Easy:
        // The record uses this game's peak score, not the final one; with a peak of 500 and a
        // current score of 420, 500 is compared.
        if (scores < scores_ThisGame_Highest) {
          scores = scores_ThisGame_Highest; //просто присвоили максимальный счет, и все
        }
        if (scores > scores_Highest_Easy) {
          scores_Highest_Easy = scores;
          statistic_Count__WasNewHighest_Local_Scores = true;
        }
        statistic_Count__WasNewHighest_Local_Scores_Highest = scores_Highest_Easy;

        if (statistic_MonstersHit > statistic_MonstersHit_Highest_Easy) {
          statistic_MonstersHit_Highest_Easy = statistic_MonstersHit;
          statistic_Count__WasNewHighest_Local_MonsterHit = true;
        }
        statistic_Count__WasNewHighest_Local_MonsterHit_Highest = statistic_MonstersHit_Highest_Easy;

        // Overall score = score + hits × Overall_Scores_For_One_Monster; for example, 500 + 12 ×
        // 10 = 620.
        statistic_Count__Statistic_Overall = scores + (statistic_MonstersHit * Overall_Scores_For_One_Monster);
        if (statistic_Count__Statistic_Overall > statistic_Overall_Highest_Easy) {
          statistic_Overall_Highest_Easy = statistic_Count__Statistic_Overall;
          statistic_Count__WasNewHighest_Local_Overall = true;
        }
        statistic_Count__WasNewHighest_Local_Overall_Highest = statistic_Overall_Highest_Easy;
        break;
      case Mode.Advanced:
        if (scores < scores_ThisGame_Highest) {
          scores = scores_ThisGame_Highest; //просто присвоили максимальный счет, и все
        }
        if (scores > scores_Highest_Adva) {
          scores_Highest_Adva = scores;
          statistic_Count__WasNewHighest_Local_Scores = true;
        }
        statistic_Count__WasNewHighest_Local_Scores_Highest = scores_Highest_Adva;

        if (statistic_MonstersHit > statistic_MonstersHit_Highest_Adva) {
          statistic_MonstersHit_Highest_Adva = statistic_MonstersHit;
          statistic_Count__WasNewHighest_Local_MonsterHit = true;
        }
        statistic_Count__WasNewHighest_Local_MonsterHit_Highest = statistic_MonstersHit_Highest_Adva;

        statistic_Count__Statistic_Overall = scores + (statistic_MonstersHit * Overall_Scores_For_One_Monster);
        if (statistic_Count__Statistic_Overall > statistic_Overall_Highest_Adva) {
          statistic_Overall_Highest_Adva = statistic_Count__Statistic_Overall;
          statistic_Count__WasNewHighest_Local_Overall = true;
        }
        statistic_Count__WasNewHighest_Local_Overall_Highest = statistic_Overall_Highest_Adva;
        break;
      // For an unknown mode no record changes and nothing is submitted, but saving and the
      // achievements call still run.
      default:
        Debug.LogError("Statistic_Count_OnGameOver_And_Save. Invalide mode = " + mode);
        break;
    }
    // Saves before submitting to leaderboards. Each mode submits score, hits and overall under its
    // own identifier pairs.
    Stats_Count_And_Save();
    switch (mode) {
      case Mode.Easy:
        LeaderBoardsEtc.LeaderBoard_SubmitScore(scores, "LunatronDrop_Easy_Distance", "LEADERBOARD_ID_EASY_DISTANCE");
        LeaderBoardsEtc.LeaderBoard_SubmitScore(statistic_MonstersHit, "LunatronDrop_Easy_Hits", "LEADERBOARD_ID_EASY_HITS");
        LeaderBoardsEtc.LeaderBoard_SubmitScore(statistic_Count__Statistic_Overall, "LunatronDrop_Easy_Overall", "LEADERBOARD_ID_EASY_OVERALL");
        break;
      case Mode.Advanced:
        LeaderBoardsEtc.LeaderBoard_SubmitScore(scores, "LunatronDrop_Advanced_Distance", "LEADERBOARD_ID_ADVANCED_DISTANCE");
        LeaderBoardsEtc.LeaderBoard_SubmitScore(statistic_MonstersHit, "LunatronDrop_Advanced_Hits", "LEADERBOARD_ID_ADVANCED_HITS");
        LeaderBoardsEtc.LeaderBoard_SubmitScore(statistic_Count__Statistic_Overall, "LunatronDrop_Advanced_Overall", "LEADERBOARD_ID_ADVANCED_OVERALL");
        break;
    }
    LeaderBoardsEtc.Achievements_Classic_Do_All(mode, scores, statistic_MonstersHit);
  }
  //--- Проверка статистики при завершении и запись результатов в массив. Конец ---
  //--- Статистические описания. Конец ---

  //--- Scores. Summarize blue shars and highscore counting---
  void Statictics_CountAndDraw() {
    // The score grows as the camera's y falls. For y = -120.7 and multiplier 2, -241.4 truncates
    // to -241 and is negated to 241, then scores_Addition2Cam is added. The peak is tracked
    // separately.
    scores = -1 * (int)(cameraTr.position.y * scores_CountBy_Multiplier_ToCameraY);
		scores += scores_Addition2Cam;
    if (scores_ThisGame_Highest < scores) {
      scores_ThisGame_Highest = scores;
    }
    monstersHit_GUIText.text = "" + statistic_MonstersHit;

    switch (world) {
      case World.Basic:
        scores_GUIText.text = "" + scores;
        break;
      case World.Parallel:
        // The Parallel world shows the distance below the peak, clamped at zero; with a peak of
        // 600 and a current score of 550, it shows 50.
        int scoresParallel = scores_ThisGame_Highest - scores;
        if (scoresParallel < 0) {
          scoresParallel = 0;
        }
        scores_GUIText.text = "" + scoresParallel;
        break;
    }
  }
  //--- The End ---

  //--- Столкновение шарика с чем-либо ---
  public void Ball_AndCollision(Collision info) {
    // Collisions are ignored while the ball is not in gameplay.
    if (!Ball_Is_InGamePlay()) {
      return;
    }
    float speedH = info.relativeVelocity.magnitude; //both x and y

    if (speedH > hero_Step_Sound_NoVolume_AtSpeed) {
      Vector3 contactPoint = info.contacts[0].point;
      Vector3 contactPoint_Line = contactPoint - ballTr.position;

      // Sound is suppressed when the velocity along an axis is nearly zero and the contact lies
      // about one radius away on that axis, which is a resting contact. The same 0.005 threshold
      // is used for both speed and distance.
      bool sound_Off_BalOnPlatfCenter_Now = false;
      float balOnPlatfCeneter_PrecissionSpeed = 0.005f; 
      if (Mathf.Abs(info.relativeVelocity.x) < balOnPlatfCeneter_PrecissionSpeed &&
        Mathf.Abs(Mathf.Abs(contactPoint_Line.x) - ball_Radius) < balOnPlatfCeneter_PrecissionSpeed) {
        sound_Off_BalOnPlatfCenter_Now = true;
      }
      if (Mathf.Abs(info.relativeVelocity.y) < balOnPlatfCeneter_PrecissionSpeed &&
        Mathf.Abs(Mathf.Abs(contactPoint_Line.y) - ball_Radius) < balOnPlatfCeneter_PrecissionSpeed) {
        sound_Off_BalOnPlatfCenter_Now = true;
      }
      if (!sound_Off_BalOnPlatfCenter_Now) {
        // Volume rises linearly from the no-volume speed to the max-volume speed and is 1 at or
        // above the max. With 1 and 5, a speed of 3 gives 0.5.
        float volume = 1;
        if (speedH < hero_Step_Sound_MaxVolume_AtSpeed) {
          volume = (speedH - hero_Step_Sound_NoVolume_AtSpeed) /
            (hero_Step_Sound_MaxVolume_AtSpeed - hero_Step_Sound_NoVolume_AtSpeed);
        }
        Audio_PlayClipAtPoint(gp.hero_Step_On_Platform_Sound, this.gameObject.transform.position,
          false, volume);
      }
    }

    // Only objects with an OneGameObj component are handled further.
    OneGameObj oneGame = (info.transform.gameObject.GetComponent(typeof(OneGameObj))) as OneGameObj;
    if (!oneGame) {
      return;
    }
    ObjType otCollisioned = oneGame.ot;
    // A hit one-time platform is swapped for a falling copy from another pool. The copy gets the
    // same position, scale and disappear-by-scale state, gravity, the ball's velocity and only the
    // z part of the ball's spin. It is moved with its children to Layer_Not_Traced_Num.
    if (otCollisioned.index == platfOneTimeType.index) {
      ObjOne oneNew = platfOneTimeFallingType.GetFree_SetUsedSetActiveTrue(true);
      // If the pool is empty, the method returns before the release, so the original platform
      // stays.
      if (!oneNew) {
        Debug.LogError("Bad and strange! Out of platfOneTimeFallingType.");
        return;
      }
      oneNew.transf.position = oneGame.gameObject.transform.position;
      oneNew.transf.localScale = oneGame.gameObject.transform.localScale;
      if (oneGame.disappearByScale_Now) {
        oneNew.oneGame.Command_Do(OneGameObj_Command.Disappear_By_Scale);
      }
			
			Rigidbody oneNewRigBody = oneNew.obj.GetComponent<Rigidbody>();
      oneNewRigBody.useGravity = true;
      oneNewRigBody.velocity = ballRig.velocity;
      Vector3 angularVelocity_2Dz = ballRig.angularVelocity;
      angularVelocity_2Dz.x = 0;
      angularVelocity_2Dz.y = 0;
      oneNewRigBody.angularVelocity = angularVelocity_2Dz;
      oneNew.obj.GetComponent<Rigidbody>().velocity = ballRig.velocity;
			ProcsUnityMy.ObjectAndChildren_ToLayer(oneNewRigBody.gameObject, Layer_Not_Traced_Num);
			Audio_PlayClipAtPoint(platformOneTime_Sound, ballTr.position, false, 1.0f);

      // Released last, after its position and scale were copied.
      otCollisioned.Release_SetActiveFalse(oneGame.one);
    }
  }
}
