/*
 * Builds the whole gameplay scene as one long coroutine. It finds scene objects by name, caches
 * cameras, ball, hero, backgrounds, GUI panels, sounds and input panels in fields of the partial
 * GamePlay class, and creates the ObjType pools for platforms, bonuses and obstacles, adding most
 * of them to typesAll. It then lays out the field grid and starts a fresh game. Each step ends
 * with LoadingProgress_Set, Init_Yield_CommonBefore and a WaitForSeconds yield, so the loading
 * screen advances across frames instead of stalling in one. The flag initializeAtStart_Now is true
 * while it runs and is reset on every exit path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GamePlay : GamePlayMono
{
	/// <summary>
	/// Runs as a Unity coroutine, so it must be started with StartCoroutine; calling it directly
	/// only builds the iterator. Six failure points log an error, reset initializeAtStart_Now and
	/// stop with yield break, leaving initialized false and the remaining setup undone. Later steps
	/// read fields set by earlier ones: cameraMain for the fuel bar alignment, hero_Obj for the
	/// monster eyes, ball_Radius and cameraPos for the boundaries. Moving a block above the one
	/// that fills its inputs breaks it.
	/// </summary>
	public IEnumerator InitializeAtStart() {
		// Raised before anything else so the in-progress state covers the whole run; each yield
		// break and the normal end set it back to false.
		initializeAtStart_Now = true;
		// Must come before the first LoadingProgress_Set call, which reports progress against what
		// this prepares.
		LoadingProgress_Init();

		///////////////////////////////////////
		float secondsToWait = Init_Yield_SecondsToWait;
		
		if (Init_Yield_Log) {
			Debug.Log("# Yeld. secondsToWait = "+secondsToWait);
		}
		
		// Two cases pick the pause. With a loading object present, the default stays unless DEBUG
		// is on, the platform is a desktop Windows or OSX player or editor, and
		// mobileEmulation_loading_YeldTime is positive. In that case the emulation time replaces
		// it, so 0.1 makes every yield wait 0.1 s. Without a loading object the scene was started
		// directly, and the separate direct-launch value is used instead.
		if (Logo_And_Launch.loading_Obj) {
			if (DEBUG) {
				if (Application.platform == RuntimePlatform.WindowsPlayer ||
				    Application.platform == RuntimePlatform.WindowsEditor ||
				    Application.platform == RuntimePlatform.OSXEditor ||
				    Application.platform == RuntimePlatform.OSXPlayer
				    ) {
					// A zero or negative emulation time leaves the default pause in place.
					if (Logo_And_Launch.script.mobileEmulation_loading_YeldTime > 0f) {
						Debug.Log("+++ Loading. Mobile emulation by mobileEmulation_loading_YeldTime: "+
						         Logo_And_Launch.script.mobileEmulation_loading_YeldTime);
						secondsToWait = Logo_And_Launch.script.mobileEmulation_loading_YeldTime;
					}
				}
			}
		}
		else {
			// Direct scene launch uses its own pause, logged only when Init_Yield_Log is set.
			secondsToWait = Init_Yield_SecondsToWait_DirectSceneLaunch;
			if (Init_Yield_Log) {
				Debug.Log("# Yeld. No loading_Obj. Using fast secondsToWait = "+secondsToWait);
			}
		}
		///////////////////////////////////////
		gp = this;
				
		// The object test uses Unity's overloaded bool, so a destroyed or absent GamePlayAdditions
		// counts as missing. That is the first hard failure, before any scene lookup has happened.
		GamePlayAdditions gpaInit = App.GPA_Get_EvenEditor();
		if (!gpaInit) {
			Debug.LogError("GamePlay. Cant ger GamePlayAdditions.");
			initializeAtStart_Now = false;
			Debug.LogError("Was errors at InitializeAtStart!");
			yield break;
		}
		
		// Called only after the null check above, and before the bypass, GUI-variable, tweak and
		// input initialisers that follow.
		gpaInit.Initialize();
		
		// These four initialisers run in a fixed order before the event queue and camera lookups;
		// InitializeAtStart_GUI_Vars_FirstOfAll is named to run ahead of the later
		// InitializeAtStart_GUI call.
		BypassAll_Initialize();
		InitializeAtStart_GUI_Vars_FirstOfAll();
		TweakMy.Bypass_Scene_All(true);
		InputMy.Initialize();
		
		// 0.02 s means 50 physics steps per second. The slow-audio flag is cleared here, and
		// nothing in this method sets it back to true.
		float FixedTimeStep_FastDevice = 0.02f;	// As by default
		float fixedTimeStep_Set = FixedTimeStep_FastDevice;
		audioDeviceIsSlow = false;
		
		// Applied before any Rigidbody, such as the ball's, is touched below.
		Time.fixedDeltaTime = fixedTimeStep_Set;
		
		// Only logs; initialisation continues normally in this build.
		if (BusinessDemo_Version) {
			Debug.LogError("GamePlay. Init. BusinessDemo_Version but NO DEMO.");
		}
		
		
		
		///////////////
		eq = new EventsQueue(EventsQueue_Size);
		
		// The main camera is looked up by its scene name. The explicit (Camera) cast throws if the
		// component is absent, and enabling it happens before the platformer decision below.
		cameraObj = ProcsUnityMy.GameObject_Find("camera. Main");
		cameraMain = (Camera)cameraObj.GetComponent(typeof(Camera));
		cameraMain.enabled = true;
		
		cameraTr = cameraObj.transform;
		
		
		
		// The platformer camera is a child of the main camera object. Its follow component is
		// fetched whatever the sub-mode is.
		platformerCameraObj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "_Platformer. Camera");
	    platformerCameraFollow = Camera_Follow.Get(platformerCameraObj);
		
		// Stored before the object's active state is changed, so it records the layout position.
		platformerCamera_Position_Initial = platformerCameraObj.transform.position;
		// In the Platformer sub-mode the main camera is switched off and cameraMain is re-pointed
		// to the platformer camera's Camera. Every later use of cameraMain in this method, such as
		// ScreenToWorldPoint for the fuel bar, then goes through the platformer camera. In other
		// sub-modes the platformer camera object is deactivated instead.
		if (gameSubIs == GameSubIs.Platformer) {
			cameraMain.enabled = false;
			platformerCameraObj.SetActive(true);
			cameraMain = (Camera)platformerCameraObj.GetComponent(typeof(Camera));
		}
		else {
			platformerCameraObj.SetActive(false);
		}
		
		// cameraPos always comes from the main camera object's transform, even in Platformer mode.
		// It is reused much later to place the boundary objects.
		Vector3 cameraPos = cameraTr.position;
		// The grid cell of the camera is cached as the starting value for cameraNet_Last.
		cameraNet_Last = Pos_2_Net(cameraPos);
		
		
		// Kept as the reference position of the main camera object.
		camera_Position_Init = cameraPos;
		
		// The manual camera helper is fetched from a named child, then Initialize_Do and Reset_Do
		// are called in that order.
		GameObject camera_ManualOneGameObj_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "camera. Manual OneGameObj");
		camera_Manual_OneGameObj = OneGameObj.Get(camera_ManualOneGameObj_Obj);
		camera_Manual_OneGameObj.Initialize_Do();
		camera_Manual_OneGameObj.Reset_Do();

		// Read from the same child object as the OneGameObj helper above.
		camera_Beh_CameraMain = Behaviour_CameraMain.Get(camera_ManualOneGameObj_Obj);
		
		
		
		// The ball is hidden with its children straight away. It stays inactive through setup and
		// is hidden again after the hero is configured.
		ball = ProcsUnityMy.GameObject_Find("ball");
		ProcsUnityMy.ObjectAndChildren_Active(ball, false);
		
		
		
		// ScreenForGame.Initialize is bracketed by the two LoadUnloadSystem calls in this order. A
		// false return aborts the whole coroutine before any GUI lookup.
		LoadUnloadSystem.Initialize_Before_ScreenForGame();
		if (!ScreenForGame.Initialize(cameraObj)) {
			Debug.LogError("Can't ScreenForGame.Initialize.");
			initializeAtStart_Now = false;
			Debug.LogError("Was errors at InitializeAtStart!");
			yield break;
		}
		LoadUnloadSystem.Initialize_After_ScreenForGame();
		
		
		
		///////////////
		debug_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Debug");
		// The panel is switched off before its three text lines are fetched and set to a dot. It
		// is shown again only if Debug_Panel_On is set.
		Panel_Off(debug_Panel_Obj, false);
		// The 'as GUIText' cast yields null rather than throwing if the component type differs,
		// and the .text write on the next line then fails.
		debug_Text_1 = ProcsUnityMy.Object_Find_In_Children(debug_Panel_Obj, "gui. Debug. Str 1").GetComponent(typeof(GUIText)) as GUIText;
		debug_Text_1.text = ".";
		debug_Text_2 = ProcsUnityMy.Object_Find_In_Children(debug_Panel_Obj, "gui. Debug. Str 2").GetComponent(typeof(GUIText)) as GUIText;
		debug_Text_2.text = ".";
		debug_Text_3 = ProcsUnityMy.Object_Find_In_Children(debug_Panel_Obj, "gui. Debug. Str 3").GetComponent(typeof(GUIText)) as GUIText;
		debug_Text_3.text = ".";
		
		if (Debug_Panel_On) {
			Panel_On(debug_Panel_Obj);
		}

		// The device-log panel is initialised while still active, then switched off.
		debugDeviceLog_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Debug. Device log");
		GUI_DebugDeviceLog_Initialize(debugDeviceLog_Panel_Obj);
		Panel_Off(debugDeviceLog_Panel_Obj, false);
		
		// The FPS text is enabled from Debug_FPS_On as it stands at this point. The DEBUG and
		// BusinessDemo_Version checks that follow can still clear the flag, which then keeps the
		// panel off.
		debugFPS_Panel = ProcsUnityMy.GameObject_Find("gui. Debug. FPS");
		debugFPS_Obj = ProcsUnityMy.Object_Find_In_Children(debugFPS_Panel, "debug. FPS");
		debugFPS_Obj.GetComponent<GUIText>().enabled = Debug_FPS_On;
		Panel_Off(debugFPS_Panel, false);
		
		if (!DEBUG) {
			Debug_FPS_On = false;
		}
		
		if (BusinessDemo_Version) {
			Debug_FPS_On = false;
		}
		
		if (Debug_FPS_On) {
			Panel_On(debugFPS_Panel);
		}
		
		if (initAtStart_Log_Phase) {
			Panel_On(debug_Panel_Obj);
			
			initAtStart_Log_ProgressText = debug_Text_1;
			initAtStart_Log_ProgressText.text = "Progress here.";
			
			initAtStart_Log_AdditionText = debug_Text_2;
			initAtStart_Log_AdditionText.text = "Addition";
			
			initAtStart_Log_PreciseText = debug_Text_3;
			initAtStart_Log_PreciseText.text = "Precise";
		}
		
		LoadingProgress_Set("ScreenForGame. Initialize", 1f, true);
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		// The first pause. WaitForSeconds runs on scaled time, so a Time.timeScale of 0 would hold
		// the coroutine here. Even a zero wait resumes on a later frame rather than in the same
		// one.
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		if (BusinessDemo_Version) {
			Debug.LogError("Levels. LevelsAll_Create. BusinessDemo_Version but NO DEMO.");
		}
		
		
		// Looked up by typesContainer_Name. When it is absent only an error is logged, and the
		// transform is read on the next line regardless.
		typesContainer_Obj = ProcsUnityMy.GameObject_Find(typesContainer_Name);
		if (!typesContainer_Obj) {
			Debug.LogError("GamePlay InitializeAtStart. !typesContainer_Obj. obj = "+DebugMy.Hier(gameObject)+". [GamePlay. ]");
		}
		typesContainer_Tr = typesContainer_Obj.transform;
		
		///////////////
		audioListener_Obj = ProcsUnityMy.GameObject_Find("audio. Listener");
		
		
		// The music source is a child named "music" under the audio listener. It is stopped before
		// Sound_InitNow_Begin, which pairs with Sound_InitNow_End at the very end of this method.
		audioListener_Tr = audioListener_Obj.transform;

		GameObject musicObj = ProcsUnityMy.Object_Find_In_Children(audioListener_Obj, "music");
		musicSource = (AudioSource)musicObj.GetComponent(typeof(AudioSource));
		
		musicSource.Stop();

		Sound_InitNow_Begin();
		
		/////////////////
		LoadingProgress_Set("camera with ScreenForGame");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		
		InitAtStart_Log_AdditionText("1");
		
		// The markers "1" and "2" bracket the call, so the addition text shows the last point
		// reached if this step hangs.
		GamePrefs.Initialize();
		
		InitAtStart_Log_AdditionText("2");
		LoadingProgress_Set("GamePrefs.Initialize", 1f, true);
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		
		///////////////
		InitAtStart_Log_AdditionText("1");
		
		// Options and stats are loaded first and the current stats reset second, with markers
		// between each call.
		GamePrefs.OptionsAndStats_Load();
		
		InitAtStart_Log_AdditionText("2");
		StatsCurrent_Reset();
		
		InitAtStart_Log_AdditionText("3");
		LoadingProgress_Set("GamePrefs.OptionsAndStats_Load", 1f, true);
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		
		
		///////////////
		if (!LanguageSwitcher.Language_Initialize_Once()) {
			Debug.LogError("Can't LanguageSwitcher.Language_Initialize_Once.");
			initializeAtStart_Now = false;
			Debug.LogError("Was errors at InitializeAtStart!");
			yield break;
		}
		
		
		LoadingProgress_Set("LanguageUpdate_Scene_All", 1f, true);
		
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		
		///////////////
		if (InternetReachability_Check_On_Start) {
			// Reachability checking starts only when the flag asks for it.
			InternetMy.InternetReachability_Start();
		}
		
		// Leaderboards default to on and are switched off only in Levels mode with
		// Plugins_Levels__GameCenter_Off set. When off, leaderBoardsEtc is left null, so any later
		// user of the field must handle null.
		leaderBoardsEtc_On = true;
		
		if ((gameIs == GameIs.Levels)) {
			if (Plugins_Levels__GameCenter_Off) {
				leaderBoardsEtc_On = false;
			}
		}
			
		if (leaderBoardsEtc_On) {
			// The component is taken from the main camera object, then the static Initialize_Once
			// is called.
			leaderBoardsEtc = LeaderBoardsEtc.Get(cameraObj);
			LeaderBoardsEtc.Initialize_Once();
		}
		else {
			leaderBoardsEtc = null;
			Debug.Log("### LeaderBoards are off");
		}

		// Skins are set up before the ball and hero, after leaderboards.
		Skins_InitializeAtStart();


		LoadingProgress_Set("Skins_InitializeAtStart");


		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		

		///////////////
		typesAll = new ObjTypesArray();
			
		// Only the ball's renderer is hidden. Its transform, rigidbody and collider stay in use as
		// the physical body behind the hero.
		if (ball.GetComponent<Renderer>()) {
			ball.GetComponent<Renderer>().enabled = false;
		}
		
		ballTr = ball.transform;
		ballRig = ball.GetComponent<Rigidbody>();
		// The world-space radius is the SphereCollider radius times the ball's lossy Y scale: 0.5
		// at scale 2 gives 1.0. The cast requires the collider to be a SphereCollider and throws
		// InvalidCastException otherwise.
		ball_Radius = ((SphereCollider)ball.GetComponent<Collider>()).radius * ballTr.lossyScale.y;
		ballScript = (Ball)ball.GetComponent(typeof(Ball));
		
		// Position, scale and layer are captured before anything moves the ball, as the starting
		// state.
		ballPos_Initial = ballTr.position;
		ballScale_Initial = ballTr.localScale;
		ballLayer_Initial = ball.layer;
		
		// With the option on, the audio listener is parented to the ball's transform, so it moves
		// with the ball from then on.
		if (AudioListener_Connect_To_Ball) {
			if (!ballTr) {
				Debug.LogError("GamePlay. No ballTr yet. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			audioListener_Tr.parent = ballTr;
			audioListener_Tr.position = Vector3.zero;
		}
		
		// A pool of exactly one object that is exempt from the fall-out check.
		heroOutPointer_Type = new ObjType("ball. Hero out pointer", 1, null	);
		heroOutPointer_Type.notCheck_FallOut = true;
		typesAll.Add(heroOutPointer_Type);
		
		// The hero pool also holds one object and is excluded from release through typesAll and
		// from the on-load used/active handling. Parallel_Present runs before the type is added,
		// and the single instance is then taken with GetFree_SetUsedSetActiveTrue.
		hero_Type = new ObjType("ball. Hero", 1, null);
		hero_Type.notReleaseWith_TypesAllArray = true;
		hero_Type.notSetUsedEtc_OnLoad = true;
		
		hero_Type.Parallel_Present();
		typesAll.Add(hero_Type);
		
		hero_One = hero_Type.GetFree_SetUsedSetActiveTrue();

		// hero_Obj and hero_Transf both refer to the object taken from the pool, not to a scene
		// object found by name.
		hero_Obj = hero_One.obj;
		hero_Transf = hero_Obj.transform;
		
		heroAnim = (AnimatorMy)hero_Obj.GetComponent(typeof(AnimatorMy));
		
		// A marker object gives the hero's starting position. After copying it, the marker is
		// hidden with its children.
		GameObject heroObjInitialShift = ProcsUnityMy.GameObject_Find("ball. Hero. For initial shift");
		hero_Transf.position = heroObjInitialShift.transform.position;
		
		ProcsUnityMy.ObjectAndChildren_Active(heroObjInitialShift, false);
		
		// Eye behaviour is configured only if the pooled hero has an EyesInObj. Both the
		// speed-based scaling and the look-at speed read the ball's rigidbody, so the eyes react
		// to ball motion rather than to the hero transform.
		if (hero_One.eyesInObj) {
			EyesInObj eyes = hero_One.eyesInObj;
			
			eyes.scales_By_Speed_Y = Hero_Eyes_Scales_By_Speed_Y;
			eyes.scalesBySpeed_FromRigid = ballRig;
			eyes.scalesBySpeed_Only_Down = Hero_EyesBySpeed_Only_Down;
			
			eyes.scalesBySpeed_Speed_Y_Threshold = Hero_EyesBySpeed_Speed_Y_Threshold;
			eyes.scalesBySpeed_Speed_Y_Max_Scale = Hero_EyesBySpeed_Speed_Y_Max_Scale;
			eyes.scalesBySpeed_Speed_Y_Max_Scale_AtSpeed = Hero_EyesBySpeed_Speed_Y_Max_Scale_AtSpeed;
			

			eyes.lookAt_Speed			= Hero_Eyes_LookAt_Speed;
			eyes.lookAt_Speed_Koeff		= Hero_Eyes_LookAt_Speed_Koeff;
			eyes.lookAt_Speed_FromRigid = ballRig;
			
			// Blinking uses a random-range pause between blinks given by the min and max settings.
			if (Hero_Eyes_Blink_On) {
				eyes.Blinking_On(Hero_Eyes_Blink_TimeWithout_Min, Hero_Eyes_Blink_TimeWithout_Max);
			}
		}
		
		// Ball and hero are hidden together. Their offset is measured after the next yield while
		// both keep their positions.
		ProcsUnityMy.ObjectAndChildren_Active(ball, false);
		ProcsUnityMy.ObjectAndChildren_Active(hero_Obj, false);
		
		LoadingProgress_Set("hero eyes");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		
		///////////////
		hero_Shift_Initial = hero_Transf.position - ballTr.position;
		heroScale_Initial = hero_Transf.localScale;
		heroAngles_Initial = hero_Transf.eulerAngles;
		
		
		
		// Each flame object is first activated with its whole subtree and then only its root is
		// switched off, so the children are left active and later toggling of the root alone shows
		// or hides the effect.
		jetPack_Flame_Obj = ProcsUnityMy.Object_Find_In_Children(hero_Obj, "jetpack flame");
		ProcsUnityMy.ObjectAndChildren_Active(jetPack_Flame_Obj, true);
		jetPack_Flame_Obj.SetActive(false);
		
		jetPack_FlameMega_Levels_Obj = ProcsUnityMy.Object_Find_In_Children(hero_Obj, "jetpack FlameMega Parent for Levels");
		ProcsUnityMy.ObjectAndChildren_Active(jetPack_FlameMega_Levels_Obj, true);
		jetPack_FlameMega_Levels_Obj.SetActive(false);

		jetPack_FlameMega_Classic_Obj = ProcsUnityMy.Object_Find_In_Children(hero_Obj, "jetpack FlameMega Parent for Classic");
		ProcsUnityMy.ObjectAndChildren_Active(jetPack_FlameMega_Classic_Obj, true);
		jetPack_FlameMega_Classic_Obj.SetActive(false);


		// Levels mode replaces the fuel maximum with the Levels value. Other modes keep whatever
		// JetPack_Fuel_Maximum already holds.
		if (gameIs == GameIs.Levels) {
			JetPack_Fuel_Maximum = JetPack_Fuel_Maximum_Levels;
		}
		
		// Ball movement is switched off before any level exists.
		Ball_Movement_Off();
		
		LoadingProgress_Set("hero over");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		///////////////

		background_Bac_Type = new ObjType("gameplay background", 1, null, true);
		// The background pool has one object and is flagged like the hero's. Its instance is
		// reparented next to the camera's "For intitial shift" marker and placed at the marker's
		// world position.
		background_Bac_Type.notReleaseWith_TypesAllArray = true;
		background_Bac_Type.notSetUsedEtc_OnLoad = true;

		background_Bac_Type.Parallel_Present();
		typesAll.Add(background_Bac_Type);
		background_Bac_Parent_One = background_Bac_Type.GetFree_SetUsedSetActiveTrue();
		
		GameObject background_Bac_Parent_Obj = background_Bac_Parent_One.obj;
		// The renderer actually used later sits in the child named "background", not in the pooled
		// root.
		background_Bac_Obj = ProcsUnityMy.Object_Find_In_Children(background_Bac_Parent_Obj, "background");
		
		GameObject backgroundObjInitShift = ProcsUnityMy.Object_Find_In_Children(cameraObj, "gameplay background. For intitial shift");
		
		background_Bac_Parent_Obj.transform.parent = backgroundObjInitShift.transform.parent;
		background_Bac_Parent_Obj.transform.position = backgroundObjInitShift.transform.position;

		// The added LoadUnloadException is set to except its children when they share a mega
		// group. The null check only logs, and the flag is written even if the component was not
		// created.
		LoadUnloadException background_Bac_LUExce = (LoadUnloadException)background_Bac_Obj.AddComponent(typeof(LoadUnloadException));
		if (!background_Bac_LUExce) {
			Debug.LogError("GamePlay. !background_Bac_LUExce. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
		}
		
		background_Bac_LUExce.except_WITH_Children_CheckSameMegaGroup = true;
		
		// The marker has served its purpose. It is hidden and handed to
		// LoadUnload_From_Obj_SlowIfTree with -1 as the second argument; the world teleport call
		// further down passes 0 there instead.
		ProcsUnityMy.ObjectAndChildren_Active(backgroundObjInitShift, false);
		LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(backgroundObjInitShift, -1, true, false, true);
		
		background_Bac_Rend = (Renderer)background_Bac_Obj.GetComponent(typeof(Renderer));
		
		// The background child is hidden until gameplay shows it.
		ProcsUnityMy.ObjectAndChildren_Active(background_Bac_Obj, false);
		
		
		
		
		// Levels mode never builds the medium background, whatever background_Med_Has held before.
		if (gameIs == GameIs.Levels) {
			background_Med_Has = false;
		}
		
		/////////	
		if (background_Med_Has) {
			// This branch mirrors the main background setup for the "background_med" child and its
			// own marker.
			background_Med_Type = new ObjType("gameplay background med", 1, null, true);
			background_Med_Type.notReleaseWith_TypesAllArray = true;
			background_Med_Type.notSetUsedEtc_OnLoad = true;
			
			background_Med_Type.Parallel_Present();
			typesAll.Add(background_Med_Type);
			background_Med_Parent_One = background_Med_Type.GetFree_SetUsedSetActiveTrue();
			
			GameObject background_Med_Parent_Obj = background_Med_Parent_One.obj;
			background_Med_Obj = ProcsUnityMy.Object_Find_In_Children(background_Med_Parent_Obj, "background_med");
			
			GameObject backgroundMedObjInitShift = ProcsUnityMy.Object_Find_In_Children(cameraObj, "gameplay background med. For intitial shift");
			
			background_Med_Parent_Obj.transform.parent = backgroundMedObjInitShift.transform.parent;
			background_Med_Parent_Obj.transform.position = backgroundMedObjInitShift.transform.position;	
			
			LoadUnloadException background_Med_LUExce = (LoadUnloadException)background_Med_Obj.AddComponent(typeof(LoadUnloadException));
			if (!background_Med_LUExce) {
				Debug.LogError("GamePlay. !background_Med_LUExce. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			
			background_Med_LUExce.except_WITH_Children_CheckSameMegaGroup = true;
			
			ProcsUnityMy.ObjectAndChildren_Active(backgroundMedObjInitShift, false);
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(backgroundMedObjInitShift, -1, true, false, true);
			
			background_Med_Rend = (Renderer)background_Med_Obj.GetComponent(typeof(Renderer));
			
			ProcsUnityMy.ObjectAndChildren_Active(background_Med_Obj, false);
		}
		else {
			// Without a medium background, its marker is still looked up, hidden and passed
			// through LoadUnload_From_Obj_SlowIfTree, so it does not stay active in the scene.
			GameObject backgroundMedObjInitShift = ProcsUnityMy.Object_Find_In_Children(cameraObj, "gameplay background med. For intitial shift");
			
			ProcsUnityMy.ObjectAndChildren_Active(backgroundMedObjInitShift, false);
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(backgroundMedObjInitShift, -1, true, false, true);
		}
		
		// Both border renderers start as null, so with scrolling off, or in Levels mode where
		// scrolling is forced off, code reading them sees null.
		background_BordersLeRi_Rend_Le = null;
		background_BordersLeRi_Rend_Ri = null;
		
		if (gameIs == GameIs.Levels) {
			background_BordersLeRi_Scroll = false;
		}
		
		// With scrolling on, a Renderer is searched for on each ScreenForGame border object and
		// its children. Missing objects or renderers are only logged, and the renderer fields may
		// stay null.
		if (background_BordersLeRi_Scroll) {
			if (!ScreenForGame.borders3d_Le_Obj) {
				Debug.LogError("GamePlay. background_BordersLeRi_Scroll. But no ScreenForGame.borders3d_Le_Obj.. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			if (!ScreenForGame.borders3d_Ri_Obj) {
				Debug.LogError("GamePlay. background_BordersLeRi_Scroll. But no ScreenForGame.borders3d_Ri_Obj.. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			
			background_BordersLeRi_Rend_Le = (Renderer)ProcsUnityMy.Component_Get_AlsoChildren(true, ScreenForGame.borders3d_Le_Obj, typeof(Renderer), false);
			
			if (!background_BordersLeRi_Rend_Le) {
				Debug.LogError("GamePlay. background_BordersLeRi_Scroll. But no Renderer inside ScreenForGame.borders3d_Le_Obj = "+DebugMy.Hier(ScreenForGame.borders3d_Le_Obj)+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			
			background_BordersLeRi_Rend_Ri = (Renderer)ProcsUnityMy.Component_Get_AlsoChildren(true, ScreenForGame.borders3d_Ri_Obj, typeof(Renderer), false);
			
			if (!background_BordersLeRi_Rend_Ri) {
				Debug.LogError("GamePlay. background_BordersLeRi_Scroll. But no Renderer inside ScreenForGame.borders3d_Ri_Obj = "+DebugMy.Hier(ScreenForGame.borders3d_Ri_Obj)+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
		}
		
		
		
		LoadingProgress_Set("backs");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		
		///////////////

		menu_Background_Parent_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "gui. Menu background");
		// The menu background holds two variants under "Background", and the one not matching the
		// build is destroyed. The Lite build removes "background" and other builds remove
		// "background lite". If the target is not found, the coroutine aborts.
		GameObject menu_Background_Background_Obj = ProcsUnityMy.Object_Find_In_Children(menu_Background_Parent_Obj, "Background");
		GameObject menu_BackToDel = null;
		
		
		// Fixing classic for other versions
		if (OLDCLASSIC_Lite_Version) {
			menu_BackToDel = ProcsUnityMy.Object_Find_In_Children(menu_Background_Background_Obj, "background");
		}
		else {
			menu_BackToDel = ProcsUnityMy.Object_Find_In_Children(menu_Background_Background_Obj, "background lite");
		}
		if (!menu_BackToDel) {
			Debug.LogError("Mainmenu. Na back to delete for Lite.");
			initializeAtStart_Now = false;
			Debug.LogError("Was errors at InitializeAtStart!");
			yield break;
		}
		// DestroyImmediate removes the object at once rather than at the end of the frame, so the
		// LoadUnloadHead reset that follows no longer sees it.
		Object.DestroyImmediate(menu_BackToDel);
		
		
		LoadUnloadHead.Get(menu_Background_Parent_Obj, false).Reset();

		// The animator is set to affect children, so animating the parent drives the whole menu
		// background.
		menu_Background_Parent_Animator = (AnimatorMy)menu_Background_Parent_Obj.GetComponent(typeof(AnimatorMy));
		menu_Background_Parent_Animator.AffectChildren_Set(true);
		
		
		// Classic uses one animated object and clears the second reference, while Levels fills
		// both. For any other gameIs value neither field is assigned here.
		if (gameIs == GameIs.Classic) {
			menu_Background_ObjWithAnimation = ProcsUnityMy.Object_Find_In_Children(menu_Background_Parent_Obj, "main_menu_big_animation");
			menu_Background_ObjWithAnimation_2 = null;
		}
		if (gameIs == GameIs.Levels) {
			menu_Background_ObjWithAnimation = ProcsUnityMy.Object_Find_In_Children(menu_Background_Parent_Obj, "main_menu-RELOAD");
			menu_Background_ObjWithAnimation_2 = ProcsUnityMy.Object_Find_In_Children(menu_Background_Parent_Obj, "main_menu-background");
		}
		
		
		// The menu background is built while active and hidden only at the end of the step.
		ProcsUnityMy.ObjectAndChildren_Active(menu_Background_Parent_Obj, false);
		
		
		LoadingProgress_Set("menu_Background_Parent_Obj");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		
		///////////////
		if (gameIs == GameIs.Levels) {
			levelCompleteGame_Background_Parent_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "gui. Game Complete background");

			levelCompleteGame_Background_Parent_Animator = (AnimatorMy)levelCompleteGame_Background_Parent_Obj.GetComponent(typeof(AnimatorMy));
			levelCompleteGame_Background_Parent_Animator.AffectChildren_Set(true);
			
			GameObject levelCompleteGame_Background_ObjWithAnimation_ParentObj = ProcsUnityMy.Object_Find_In_Children(levelCompleteGame_Background_Parent_Obj, "background anim parent");
			// The Animation is taken from the first child of each parent (GetChild(0)), and the
			// child's GameObject is stored. The parent must therefore have at least one child, or
			// GetChild throws.
			Animation levelCompleteGame_Background_ObjWithAnimation_ParentObj_Anim = (Animation)levelCompleteGame_Background_ObjWithAnimation_ParentObj.transform.GetChild(0).gameObject.GetComponent(typeof(Animation));
			if (!levelCompleteGame_Background_ObjWithAnimation_ParentObj_Anim) {
				Debug.LogError("GamePlay. No inimation in  levelCompleteGame_Background_ObjWithAnimation_ParentObj= "+DebugMy.Hier(levelCompleteGame_Background_ObjWithAnimation_ParentObj)+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			levelCompleteGame_Background_ObjWithAnimation = levelCompleteGame_Background_ObjWithAnimation_ParentObj_Anim.gameObject;
			
			
			GameObject levelCompleteGame_Background_ObjWithAnimation_2_ParentObj = ProcsUnityMy.Object_Find_In_Children(levelCompleteGame_Background_Parent_Obj, "background back parent");
			Animation levelCompleteGame_Background_ObjWithAnimation_2_ParentObj_Anim = (Animation)levelCompleteGame_Background_ObjWithAnimation_2_ParentObj.transform.GetChild(0).gameObject.GetComponent(typeof(Animation));
			if (!levelCompleteGame_Background_ObjWithAnimation_2_ParentObj_Anim) {
				Debug.LogError("GamePlay. No inimation in  levelCompleteGame_Background_ObjWithAnimation_2_ParentObj= "+DebugMy.Hier(levelCompleteGame_Background_ObjWithAnimation_2_ParentObj)+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			levelCompleteGame_Background_ObjWithAnimation_2 = levelCompleteGame_Background_ObjWithAnimation_2_ParentObj_Anim.gameObject;
			
			
			ProcsUnityMy.ObjectAndChildren_Active(levelCompleteGame_Background_Parent_Obj, false);
			
			
			LoadingProgress_Set("levelCompleteGame_Background_Parent_Obj");

			///////////////////////////////////
			Init_Yield_CommonBefore();
			yield return new WaitForSeconds(secondsToWait);
		}
		
		
		
		///////////////
		if (gameIs == GameIs.Levels) {
			// Built the same way as the game-complete background, with the same "background anim
			// parent" and "background back parent" layout. It adds a music child and a crystal
			// display group.
			levelFinished_Background_Parent_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "gui. Level Finished background");

			levelFinished_Background_Parent_Animator = (AnimatorMy)levelFinished_Background_Parent_Obj.GetComponent(typeof(AnimatorMy));
			levelFinished_Background_Parent_Animator.AffectChildren_Set(true);
			
			GameObject levelFinished_Background_ObjWithAnimation_ParentObj = ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_Parent_Obj, "background anim parent");
			Animation levelFinished_Background_ObjWithAnimation_ParentObj_Anim = (Animation)levelFinished_Background_ObjWithAnimation_ParentObj.transform.GetChild(0).gameObject.GetComponent(typeof(Animation));
			if (!levelFinished_Background_ObjWithAnimation_ParentObj_Anim) {
				Debug.LogError("GamePlay. No inimation in  levelFinished_Background_ObjWithAnimation_ParentObj= "+DebugMy.Hier(levelFinished_Background_ObjWithAnimation_ParentObj)+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			levelFinished_Background_ObjWithAnimation = levelFinished_Background_ObjWithAnimation_ParentObj_Anim.gameObject;
			
			
			GameObject levelFinished_Background_ObjWithAnimation_2_ParentObj = ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_Parent_Obj, "background back parent");
			Animation levelFinished_Background_ObjWithAnimation_2_ParentObj_Anim = (Animation)levelFinished_Background_ObjWithAnimation_2_ParentObj.transform.GetChild(0).gameObject.GetComponent(typeof(Animation));
			if (!levelFinished_Background_ObjWithAnimation_2_ParentObj_Anim) {
				Debug.LogError("GamePlay. No inimation in  levelFinished_Background_ObjWithAnimation_2_ParentObj= "+DebugMy.Hier(levelFinished_Background_ObjWithAnimation_2_ParentObj)+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			levelFinished_Background_ObjWithAnimation_2 = levelFinished_Background_ObjWithAnimation_2_ParentObj_Anim.gameObject;
			
			
			ProcsUnityMy.ObjectAndChildren_Active(levelFinished_Background_Parent_Obj, false);
			
			
			levelFinished_Background_Music_Obj = ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_Parent_Obj, "music");
			// Only logs when the music child has no AudioSource; the object reference is kept
			// either way.
			if (!levelFinished_Background_Music_Obj.GetComponent<AudioSource>()) {
				Debug.LogError("GamePlay. levelFinished_Background_Music_Obj no audio. obj = "+DebugMy.Hier(levelFinished_Background_Music_Obj)+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
			}
			
			
			levelFinished_Background_CrystalsMain_Obj = ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_Parent_Obj, "Background crystals collected");
			
			
			// Six crystal displays are looked up and initialised in a fixed order: 0, 1, 2, 3,
			// huge, tutorial. Code indexing this ArrayList relies on that order.
			levelFinished_Background_Crystals_ArrayList_OneGame = new System.Collections.ArrayList();
			
			levelFinished_Background_Crystals_0_One = OneGameObj.Get(ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_CrystalsMain_Obj, "cristals 0 parent"));
			levelFinished_Background_Crystals_0_One.Initialize_Do();
			levelFinished_Background_Crystals_ArrayList_OneGame.Add(levelFinished_Background_Crystals_0_One);
			
			levelFinished_Background_Crystals_1_One = OneGameObj.Get(ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_CrystalsMain_Obj, "cristals 1 parent"));
			levelFinished_Background_Crystals_1_One.Initialize_Do();
			levelFinished_Background_Crystals_ArrayList_OneGame.Add(levelFinished_Background_Crystals_1_One);
			
			levelFinished_Background_Crystals_2_One = OneGameObj.Get(ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_CrystalsMain_Obj, "cristals 2 parent"));
			levelFinished_Background_Crystals_2_One.Initialize_Do();
			levelFinished_Background_Crystals_ArrayList_OneGame.Add(levelFinished_Background_Crystals_2_One);
			
			levelFinished_Background_Crystals_3_One = OneGameObj.Get(ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_CrystalsMain_Obj, "cristals 3 parent"));
			levelFinished_Background_Crystals_3_One.Initialize_Do();
			levelFinished_Background_Crystals_ArrayList_OneGame.Add(levelFinished_Background_Crystals_3_One);
			
			levelFinished_Background_Crystals_Huge_One = OneGameObj.Get(ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_CrystalsMain_Obj, "cristals huge parent"));
			levelFinished_Background_Crystals_Huge_One.Initialize_Do();
			levelFinished_Background_Crystals_ArrayList_OneGame.Add(levelFinished_Background_Crystals_Huge_One);

			levelFinished_Background_Crystals_Tutorial_One = OneGameObj.Get(ProcsUnityMy.Object_Find_In_Children(levelFinished_Background_CrystalsMain_Obj, "cristals tutorial parent"));
			levelFinished_Background_Crystals_Tutorial_One.Initialize_Do();
			levelFinished_Background_Crystals_ArrayList_OneGame.Add(levelFinished_Background_Crystals_Tutorial_One);
			
			// No crystal display is active after setup.
			levelFinished_Background_Crystals_ActiveNow_One = null;
			
			LoadingProgress_Set("levelFinished_Background_Parent_Obj");

			///////////////////////////////////
			Init_Yield_CommonBefore();
			yield return new WaitForSeconds(secondsToWait);
		}
		
		
		
		///////////////
		fuelBar_Parent_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "fuel bar");
		// The fuel bar's animator drives its children. The bar is hidden only in the Platformer
		// sub-mode; otherwise fuelBar_Invisible is reset to false.
		fuelBar_Parent_Animator = (AnimatorMy)fuelBar_Parent_Obj.GetComponent(typeof(AnimatorMy));
		fuelBar_Parent_Animator.AffectChildren_Set(true);
		
		fuelBar_Invisible = false;
		if (gameSubIs == GameSubIs.Platformer) {
			fuelBar_Invisible = true;
		}
		
		
		// The fill object, its transform and its renderer are cached, since these are what change
		// as fuel changes.
		fuelBar_Obj = ProcsUnityMy.Object_Find_In_Children(fuelBar_Parent_Obj, "fuel");
		fuelBar_Transf = fuelBar_Obj.transform;
		fuelBar_Rend = (Renderer)fuelBar_Obj.GetComponent(typeof(Renderer));
		
		///////
		gamePlay_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. GamePlay panel");
		// The gameplay panel's animator is set to affect children before the panel is switched
		// off.
		gamePlay_Panel_Animator = (AnimatorMy)gamePlay_Panel_Obj.GetComponent(typeof(AnimatorMy));
		gamePlay_Panel_Animator.AffectChildren_Set(true);
		Panel_Off(gamePlay_Panel_Obj, false);


		gamePlay_Background_At_Camera_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "gui gameplay background texture");
		// The current alpha of the camera background texture is read and stored before its object
		// is deactivated below.
		gamePlay_Background_At_Camera_A = ProcsUnityMy.Alpha_Get(gamePlay_Background_At_Camera_Obj, false, true);
		gamePlay_Background_At_Camera_Animator = (AnimatorMy)gamePlay_Background_At_Camera_Obj.GetComponent(typeof(AnimatorMy));
		gamePlay_Background_At_Camera_Animator.AffectChildren_Set(true);
		
		gamePlay_DebugContainer_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "debug Contaner");
		
		Panel_Off(gamePlay_Panel_Obj, false); // for another roll in GamePause
		
		// The camera background and the fuel bar are both hidden at the end of the step.
		ProcsUnityMy.ObjectAndChildren_Active(gamePlay_Background_At_Camera_Obj, false);
		ProcsUnityMy.ObjectAndChildren_Active(fuelBar_Parent_Obj, false);
		
		
		LoadingProgress_Set("gamePlay_Panel_Obj");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		/////
		tutorial_BackGround_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "tutorial background");

		// The tutorial exit is instantiated from Resources at the prefab's own position with
		// identity rotation. It must be attached with GameObject_To_ScreenForGame, and a false
		// return aborts the coroutine. On success it is renamed and hidden.
		GameObject tutorialExitRes = (GameObject)ProcsUnityMy.Resources_Load("tutorial Exit");
		tutorial_Exit_Obj = (GameObject)Object.Instantiate(tutorialExitRes, tutorialExitRes.transform.position, Quaternion.identity);
		if (!ScreenForGame.GameObject_To_ScreenForGame(tutorial_Exit_Obj)) {
			Debug.LogError("Can't Renderer_To_ScreenForGame in tutorial_Exit_Obj.");
			initializeAtStart_Now = false;
			Debug.LogError("Was errors at InitializeAtStart!");
			yield break;
		}
		else {
			tutorial_Exit_Obj.name = "tutorial exit (auto created)";
		}
		ProcsUnityMy.ObjectAndChildren_Active(tutorial_Exit_Obj, false);
		
		
		// The fuel hint lives under the tutorial background found at the start of this step. A
		// missing animator is only logged.
		tutorial_Fuel_Hint_Obj = ProcsUnityMy.Object_Find_In_Children(tutorial_BackGround_Obj, "tutorial fuel hint");
		tutorial_Fuel_Hint_Animator = (AnimatorMy)tutorial_Fuel_Hint_Obj.GetComponent(typeof(AnimatorMy));
		if (!tutorial_Fuel_Hint_Animator) {
			Debug.LogError("tutorial_Fuel_Hint_Animator");
		}
		
		// Both tutorial hint panels are found by name and switched off without further setup.
		tutorial_Part_0_Hints = ProcsUnityMy.GameObject_Find("gui. Tutorial. Part 0 hints panel");
		Panel_Off(tutorial_Part_0_Hints, false);
		
		tutorial_Part_1_Hints = ProcsUnityMy.GameObject_Find("gui. Tutorial. Part 1 hints panel");
		Panel_Off(tutorial_Part_1_Hints, false);
		
		
		LoadingProgress_Set("tutorial classic");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		// reload
		GameObject fuelBarAlignObj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Fuel Bar (from camera) - 1 pixel for Align");
		// The marker's x and y are treated as 0–1 screen fractions and scaled to pixels. A marker
		// at (0.1, 0.9) on a 1024×768 screen becomes pixel (102.4, 691.2). Its z passes unchanged
		// as the camera distance for ScreenToWorldPoint, and the result's z is then replaced by
		// the fuel bar's existing z.
		Vector3 fuelBarAlign_Pixel_Coord = fuelBarAlignObj.transform.position;
		// The screen size is only valid after ScreenForGame.Initialize has run earlier in this
		// method; when it has not, the error is logged and the conversion still proceeds.
		if (!ScreenForGame.Screen_WidthHeight_Initialized) {
			Debug.LogError("GamePlay. !ScreenForGame.Screen_WidthHeight_Initialized. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
		}
		fuelBarAlign_Pixel_Coord.x = fuelBarAlign_Pixel_Coord.x * ScreenForGame.Screen_Width;
		fuelBarAlign_Pixel_Coord.y = fuelBarAlign_Pixel_Coord.y * ScreenForGame.Screen_Height;
		Vector3 fuelBar_World_Coord = cameraMain.ScreenToWorldPoint(fuelBarAlign_Pixel_Coord);
		fuelBar_World_Coord.z = fuelBar_Parent_Obj.transform.position.z;
		fuelBar_Parent_Obj.transform.position = fuelBar_World_Coord;	
		
		
		///////////////
		///////////////
		///////////////
		InitializeAtStart_Reload_1();
		// The three reload stages run in order, each followed by its own pause. Static levels are
		// filled between stage 2 and stage 3.
		LoadingProgress_Set("InitializeAtStart_Reload 1");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		InitializeAtStart_Reload_2();
		LoadingProgress_Set("InitializeAtStart_Reload 2");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		

		/////////////////
		System.Collections.ArrayList tempLevelsList = new System.Collections.ArrayList();
		// The static level data is split into LevelsAll_FillArrayList__TotalParts chunks, with a
		// yield after each. A large level set therefore spreads over several frames, and progress
		// counts 0 up to the part total minus one.
		LoadingProgress_PartSize_New("InitializeAtStart_Reload 3. Static levels", Levels.LevelsAll_FillArrayList__TotalParts);
		
		for (int levI = 0; levI < Levels.LevelsAll_FillArrayList__TotalParts; levI++) {
			Levels.LevelsAll_FillArrayList(tempLevelsList, levI);
			LoadingProgress_Set("InitializeAtStart_Reload 3. Static levels", levI);
			
			///////////////////////////////////
			Init_Yield_CommonBefore();
			yield return new WaitForSeconds(secondsToWait);
		}
		
		InitializeAtStart_Reload_3();
		
		LoadingProgress_Set("InitializeAtStart_Reload 3");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		///////////////
		
		bottomWall_TheWall_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "bottomWall (bonus)");
		// Any sound on the bottom wall is stopped at once, before its pool type is built.
		if (bottomWall_TheWall_Obj.GetComponent<AudioSource>()) {
			bottomWall_TheWall_Obj.GetComponent<AudioSource>().Stop();
		}

		// GameIs_Var is given two candidates and picks between them. The appear time draws on a
		// named constant or 0.5, and the disappear time on 2 or 9 seconds.
		BottomWall_AppearTime_Default = GameIs_Var(BottomWall_AppearTime_Default_Const_Classic, 0.5f);
		BottomWall_DissapearTime_Default = GameIs_Var(2f, 9f);
		
		// The world teleport is hidden and passed through LoadUnload_From_Obj_SlowIfTree with 0 as
		// the second argument, unlike the -1 used for the background markers.
		worldTeleport_Obj = ProcsUnityMy.GameObject_Find("world teleport");
		ProcsUnityMy.ObjectAndChildren_Active(worldTeleport_Obj, false);
		LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(worldTeleport_Obj, 0, true, false, true);
		
		// The world-switch animation object is hidden after its animator is cached; a missing
		// animator is only logged.
		worldSwitchAnim_Obj = ProcsUnityMy.GameObject_Find("world switch animation");
		worldSwitchAnim_Animator = (AnimatorMy)worldSwitchAnim_Obj.GetComponent(typeof(AnimatorMy));
		if (!worldSwitchAnim_Animator) {
			Debug.LogError("No worldSwitchAnim_Animator");
		}
		ProcsUnityMy.ObjectAndChildren_Active(worldSwitchAnim_Obj, false);
		
		// Four world-switch effects get identical handling: Parallel On, Parallel Off, Basic On,
		// Basic Off. Each is checked for being active before it is hidden, then its Animation is
		// located among the children.
		worldSwitchFx_Parallel_On_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "world switch Parallel On");
		if (worldSwitchFx_Parallel_On_Obj.activeSelf)
		{
			Debug.LogError("GamePlay. Object is active but with sound. Will be heard on init with logo_launch: "+worldSwitchFx_Parallel_On_Obj.name);
		}
		ProcsUnityMy.ObjectAndChildren_Active(worldSwitchFx_Parallel_On_Obj, false);
		
		worldSwitchFx_Parallel_On_Anim = ProcsUnityMy.Animation_Find_In_Children(worldSwitchFx_Parallel_On_Obj, true,false);
		
		
		worldSwitchFx_Parallel_Off_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "world switch Parallel Off");
		if (worldSwitchFx_Parallel_Off_Obj.activeSelf)
		{
			Debug.LogError("GamePlay. Object is active but with sound. Will be heard on init with logo_launch: "+worldSwitchFx_Parallel_Off_Obj.name);
		}
		ProcsUnityMy.ObjectAndChildren_Active(worldSwitchFx_Parallel_Off_Obj, false);
		
		worldSwitchFx_Parallel_Off_Anim = ProcsUnityMy.Animation_Find_In_Children(worldSwitchFx_Parallel_Off_Obj, true,false);
		
		
		worldSwitchFx_Basic_On_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "world switch Basic On");
		if (worldSwitchFx_Basic_On_Obj.activeSelf)
		{
			Debug.LogError("GamePlay. Object is active but with sound. Will be heard on init with logo_launch: "+worldSwitchFx_Basic_On_Obj.name);
		}
		ProcsUnityMy.ObjectAndChildren_Active(worldSwitchFx_Basic_On_Obj, false);
		
		worldSwitchFx_Basic_On_Anim = ProcsUnityMy.Animation_Find_In_Children(worldSwitchFx_Basic_On_Obj, true,false);
		
		
		worldSwitchFx_Basic_Off_Obj = ProcsUnityMy.Object_Find_In_Children(cameraObj, "world switch Basic Off");
		if (worldSwitchFx_Basic_Off_Obj.activeSelf)
		{
			Debug.LogError("GamePlay. Object is active but with sound. Will be heard on init with logo_launch: "+worldSwitchFx_Basic_Off_Obj.name);
		}
		ProcsUnityMy.ObjectAndChildren_Active(worldSwitchFx_Basic_Off_Obj, false);
		
		worldSwitchFx_Basic_Off_Anim = ProcsUnityMy.Animation_Find_In_Children(worldSwitchFx_Basic_Off_Obj, true,false);
		
		
		LoadingProgress_Set("world_fx");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		
		///////////////
		hero_Step_On_Platform_Sound = (AudioClip)ProcsUnityMy.Resources_Load("hero_step_on_platform");
		hero_Die_Sound = (AudioClip)ProcsUnityMy.Resources_Load("hero_die");
		hero_WaterIn_Sound = (AudioClip)ProcsUnityMy.Resources_Load("hero_water");
		
		GameObject jetPack_Work_Snd_Obj = ProcsUnityMy.Object_Find_In_Children(hero_Obj, "jetpack Work Sound");
		// The jetpack work sound is always taken. The no-fuel and low-fuel sources are stored only
		// when present and enabled; otherwise the fields stay null, and code playing them must
		// check.
		jetPack_Work_Audio = jetPack_Work_Snd_Obj.GetComponent<AudioSource>();
		
		GameObject jetPack_NoFuel_Snd_Obj = ProcsUnityMy.Object_Find_In_Children(hero_Obj, "jetpack NoFuel Sound");
		jetPack_NoFuel_Audio = null;
		if (jetPack_NoFuel_Snd_Obj.GetComponent<AudioSource>() && jetPack_NoFuel_Snd_Obj.GetComponent<AudioSource>().enabled) {
			jetPack_NoFuel_Audio = jetPack_NoFuel_Snd_Obj.GetComponent<AudioSource>();
		}
		
		GameObject jetPack_FuelLow_Snd_Obj = ProcsUnityMy.Object_Find_In_Children(hero_Obj, "jetpack Fuel Low Sound");
		jetPack_FuelLow_Audio = null;
		if (jetPack_FuelLow_Snd_Obj.GetComponent<AudioSource>() && jetPack_FuelLow_Snd_Obj.GetComponent<AudioSource>().enabled) {
			jetPack_FuelLow_Audio = jetPack_FuelLow_Snd_Obj.GetComponent<AudioSource>();
		}
		
		///
		platformBreaking_Sound = (AudioClip)ProcsUnityMy.Resources_Load("platform_breakable_break");
		platformOneTime_Sound = (AudioClip)ProcsUnityMy.Resources_Load("platform_ice_break");
		
		bonusSlow_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_blue_slow");
		bonusBlowAllPlatf_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_yellow_out_of_blocks");
		bonusBottomWall_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_green_helpwall");
		bonusStar_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_star");
		bonusCrystal_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_crystal");
		bonusCrystal_AllCollected_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_crystal_collected_all");
		bonusCrystalHuge_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_crystal_huge");
		bonusFuel_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_fuel");
		bonusKey_On_Sound = (AudioClip)ProcsUnityMy.Resources_Load("bonus_key");
		
		monster_Die_Sound = (AudioClip)ProcsUnityMy.Resources_Load("enemy_die");

		obstaclePinball_Sound = (AudioClip)ProcsUnityMy.Resources_Load("pinball");
		obstaclePin_Appear_Sound = (AudioClip)ProcsUnityMy.Resources_Load("spike_approaching");

		worldTeleport_Sound = (AudioClip)ProcsUnityMy.Resources_Load("rainbow-end");
		
		LoadingProgress_Set("sounds");
		
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
			
		ShopItems_Init_Once(); // need to get priceTextGUITextComponent
		// Runs after ShopItems_Init_Once; the existing note there gives the reason for the order.
		InitializeAtStart_GUI();

		LoadingProgress_Set("InitializeAtStart_GUI", 1f, true);
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		///////////////
		
		RecommendationConditions_Init_LoadPrefs__After_Shop();

		///////////////
		
		inputTouch_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Input panel. Touches");
		// Each input panel is switched off first and its Transforms are collected afterwards.
		// GetComponentsInChildren with includeInactive true still returns the children of inactive
		// objects.
		Panel_Off(inputTouch_Panel_Obj, false);
		inputTouch_ChildrenTrComp = inputTouch_Panel_Obj.GetComponentsInChildren(typeof(Transform), true);
		
		inputTouch_LRNear_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Input panel. Touches LR-Near");
		Panel_Off(inputTouch_LRNear_Panel_Obj, false);
		inputTouch_LRNear_ChildrenTrComp = inputTouch_LRNear_Panel_Obj.GetComponentsInChildren(typeof(Transform), true);
		
		inputTilt_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Input panel. Tilt");
		Panel_Off(inputTilt_Panel_Obj, false);
		inputTilt_ChildrenTrComp = inputTilt_Panel_Obj.GetComponentsInChildren(typeof(Transform), true);

		// The "Up" object and the info background are cached separately from the tilt panel's full
		// Transform list.
		inputTilt_Up_Obj = ProcsUnityMy.Object_Find_In_Children(inputTilt_Panel_Obj, "Up");
		
		inputTilt_Info_Obj = ProcsUnityMy.Object_Find_In_Children(inputTilt_Panel_Obj, "Info. Background");
		inputTilt_Info_ChildrenTrComp = inputTilt_Info_Obj.GetComponentsInChildren(typeof(Transform), true);
		
		// The initial input type is applied after the touch and tilt panels are cached but before
		// the slider and button panels are looked up.
		RealTime_Input_Set_Type(InputType_Initial, InputType_Touch_Initial);
		
		
		/////
		inputSlider_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Input panel. Slider");
		
		// Right-handed and left-handed sliders have the same six named parts. The touch zone, its
		// maximum, two fly zones, the background and the joystick, which alone also gets a
		// GUI_Element.
		inputSlider_Righthanded_SliderZone_Obj			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "rightHanded - Slider Zone_To_Touch");
		inputSlider_Righthanded_SliderZoneMax_Obj		= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "rightHanded - Slider Zone_To_Touch_Max");
		inputSlider_Righthanded_FlyZone_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "rightHanded - Slider Zone_To_Fly");
		inputSlider_Righthanded_FlyZone2_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "rightHanded - Slider Zone_To_Fly_2");
		inputSlider_Righthanded_Background_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "rightHanded - Slider Background");
		inputSlider_Righthanded_Joystick_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "rightHanded - Slider Joystick");
		inputSlider_Righthanded_Joystick_Elem = GUI_Element.Get(inputSlider_Righthanded_Joystick_Obj, false);

		inputSlider_Lefthanded_SliderZone_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "leftHanded - Slider Zone_To_Touch");
		inputSlider_Lefthanded_SliderZoneMax_Obj		= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "leftHanded - Slider Zone_To_Touch_Max");
		inputSlider_Lefthanded_FlyZone_Obj 				= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "leftHanded - Slider Zone_To_Fly");
		inputSlider_Lefthanded_FlyZone2_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "leftHanded - Slider Zone_To_Fly_2");
		inputSlider_Lefthanded_Background_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "leftHanded - Slider Background");
		inputSlider_Lefthanded_Joystick_Obj 			= ProcsUnityMy.Object_Find_In_Children(inputSlider_Panel_Obj, "leftHanded - Slider Joystick");
		inputSlider_Lefthanded_Joystick_Elem = GUI_Element.Get(inputSlider_Lefthanded_Joystick_Obj, false);
		
		// The slider panel is hidden only after all twelve parts are found.
		Panel_Off(inputSlider_Panel_Obj, false);

		inputButtonsPhones_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Input panel. Buttons");
		Panel_Off(inputButtonsPhones_Panel_Obj, false);
		
		inputButtonsTablet_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Input panel. Buttons Tablets");
		Panel_Off(inputButtonsTablet_Panel_Obj, false);
		
		RealTime_Input_Buttons_Panel_SwitchByBool(); // need for "inputButtons_Up_Obj.GetComponent<GUITexture>().pixelInset"
		
		LoadingProgress_Set("inputButtons");
		
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		
		///////////////
		GameObject scores_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Scores");
		// Only the score text is required. If it is missing the coroutine aborts, while the
		// monster counter, icons and pause parts are cached without checks.
		scores_GUIText = scores_Obj.GetComponent<GUIText>();
		if (!scores_GUIText) {
			Debug.LogError("No scores_GUIText");
			initializeAtStart_Now = false;
			Debug.LogError("Was errors at InitializeAtStart!");
			yield break;
		}
		GameObject monstersHit_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Monsters");
		monstersHit_GUIText = monstersHit_Obj.GetComponent<GUIText>();
		monstersHit_Icon_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Monsters icon");

		GameObject pauseButton_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Pause");
		// The pause button is split into "usu" and "act" children, both cached.
		pauseButton_Usu_Obj = ProcsUnityMy.Object_Find_In_Children(pauseButton_Obj, "usu");
		pauseButton_Act_Obj = ProcsUnityMy.Object_Find_In_Children(pauseButton_Obj, "act");

		// Three fuel icons are cached: normal, off and unlimited.
		jetPack_Fuel_Icon_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Fuel icon");
		jetPack_Fuel_Off_Icon_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Fuel Off icon");
		jetPack_Unlimited_Icon_Obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Jetpack Unlimited icon");
		
		LoadingProgress_Set("scores");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		GameObject boundaryRes = (GameObject)ProcsUnityMy.Resources_Load("boundary");
		// Two depth walls are placed on either side of the play plane at cameraPos.z +
		// screenInWorld_Offset.z. The gap is 2% larger than the ball radius plus half the wall's
		// thickness. With camera z -10, offset z 10, radius 0.5 and thickness 1, the walls sit at
		// z -1.01 and +1.01.
		GameObject baundary = (GameObject)GameObject.Instantiate(boundaryRes, new Vector3(0,0,0), Quaternion.identity);
		baundary.name = "baundary. Forward (auto created)";
		Transform boundTr = baundary.transform;
		// The wall is parented to the camera before lossyScale is read, so the thickness includes
		// any camera scale; the position is then set in world space.
		boundTr.parent = cameraTr;
		Vector3 boundPos = Vector3.zero;
		boundPos.z = cameraPos.z + screenInWorld_Offset.z - (ball_Radius*1.02f) - (boundTr.lossyScale.z/2);
		boundTr.position = boundPos;
		///
		baundary = (GameObject)GameObject.Instantiate(boundaryRes, new Vector3(0,0,0), Quaternion.identity);
		baundary.name = "baundary. Backward (auto created)";
		boundTr = baundary.transform;
		boundTr.parent = cameraTr;
		boundPos = Vector3.zero;
		boundPos.z = cameraPos.z + screenInWorld_Offset.z + (ball_Radius*1.02f) + (boundTr.lossyScale.z/2);
		boundTr.position = boundPos;
		
		// The side walls sit half a screen plus half a platform from the camera. A screen width of
		// 10 and platform width of 2 place them 6 units left and right of the camera x. World y
		// stays 0.
		GameObject boundPlayField_Res = (GameObject)ProcsUnityMy.Resources_Load("boundary playfield");
		baundary = (GameObject)GameObject.Instantiate(boundPlayField_Res, new Vector3(0,0,0), Quaternion.identity);
		baundary.name = "baundary playfield. Left (auto created)";
		boundTr = baundary.transform;
		boundTr.parent = cameraTr;
		boundPos = Vector3.zero;
		boundPos.x = cameraPos.x - (screenInWorld_Size.x/2) - (platform_Size.x/2);
		boundPos.z = cameraPos.z + screenInWorld_Offset.z;
		boundTr.position = boundPos;
		
		boundaryPlayFiled_Left_Obj = baundary;
		
		///
		baundary = (GameObject)GameObject.Instantiate(boundPlayField_Res, new Vector3(0,0,0), Quaternion.identity);
		baundary.name = "baundary playfield. Right (auto created)";
		boundTr = baundary.transform;
		boundTr.parent = cameraTr;
		boundPos = Vector3.zero;
		boundPos.x = cameraPos.x + (screenInWorld_Size.x/2) + (platform_Size.x/2);
		boundPos.z = cameraPos.z + screenInWorld_Offset.z;
		boundTr.position = boundPos;
		
		boundaryPlayFiled_Right_Obj = baundary;
		
		///
		GameObject boundPlayField_LevelUp_Res = (GameObject)ProcsUnityMy.Resources_Load("boundary playfield Level Up");
		// The Levels top wall is instantiated at the prefab's own position and then moved. Its y
		// is half the screen height up, less half a platform: camera y 0, height 16 and platform
		// height 1 give 7.5.
		baundary = (GameObject)GameObject.Instantiate(boundPlayField_LevelUp_Res);
		baundary.name = "baundary playfield. Levels. Up (auto created)";
		boundTr = baundary.transform;
		boundTr.parent = cameraTr;
		boundPos = Vector3.zero;
		boundPos.y = cameraPos.y + (screenInWorld_Size.y/2);
		boundPos.y = boundPos.y - (platform_Size.y/2); 
		boundPos.z = cameraPos.z + screenInWorld_Offset.z;
		boundTr.position = boundPos;
		
		boundaryPlayFiled_Levels_Up_Obj = baundary;
		
		// Only the Platformer sub-mode deactivates all three playfield walls and sets the all-off
		// flag. Other modes leave the walls active and the flag unchanged.
		if (gameSubIs == GameSubIs.Platformer) {
			boundaryPlayFiled_All_Off = true;
			boundaryPlayFiled_Left_Obj.SetActive(!boundaryPlayFiled_All_Off);
			boundaryPlayFiled_Right_Obj.SetActive(!boundaryPlayFiled_All_Off);
			boundaryPlayFiled_Levels_Up_Obj.SetActive(!boundaryPlayFiled_All_Off);
		}
		
		
		LoadingProgress_Set("boundaries set");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		
		platfUsualType = new ObjType("platform. Usual", GameIs_Var(field_Fill_PlatformAmount, field_Fill_PlatformAmount));
		// Parallel_Present runs first. The usual platform is the only type here that also gets
		// OneGameObj_Initialize_Specifics_Of_ObjType.
		platfUsualType.Parallel_Present();
		platfUsualType.OneGameObj_Initialize_Specifics_Of_ObjType();
		typesAll.Add(platfUsualType);
		
		LoadingProgress_Set("platform. Usual");

		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		platf_AsUsual_Type_List = new System.Collections.ArrayList();
		
		// Eight decorative platform types share one amount and are built the same way, each kept
		// in its own field. They are added to typesAll together only after all eight exist.
		ObjType platf_AsUsualType = null;
		platf_AsUsualType = new ObjType("platform. Flower Grass", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_FlowerGrass_Type = platf_AsUsualType;
		
		
		platf_AsUsualType = new ObjType("platform. Mushroom Grass", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_MushroomGrass_Type = platf_AsUsualType;
		
		
		platf_AsUsualType = new ObjType("platform. Valve", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_Valve_Type = platf_AsUsualType;
		
		platf_AsUsualType = new ObjType("platform. Valve Grass", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_ValveGrass_Type = platf_AsUsualType;
		
		platf_AsUsualType = new ObjType("platform. Ventos", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_VentosType = platf_AsUsualType;
		
		platf_AsUsualType = new ObjType("platform. Ventos Grass", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_VentosGrass_Type = platf_AsUsualType;
		
		platf_AsUsualType = new ObjType("platform. Worm", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_Worm_Type = platf_AsUsualType;
		
		platf_AsUsualType = new ObjType("platform. Worm Grass", GameIs_Var(platf_AsUsual_Amount, platf_AsUsual_Amount));
		platf_AsUsualType.Parallel_Present();
		platf_AsUsual_Type_List.Add(platf_AsUsualType);
		platf_AsUsual_WormGrass_Type = platf_AsUsualType;
		
		
		foreach (ObjType otAsUsu in platf_AsUsual_Type_List) {
			typesAll.Add(otAsUsu);
		}
		
		
		// The eight types are split into two lists with no overlap. The five grass variants go to
		// the grass list; plain Valve, Ventos and Worm go to the under list. Flower and Mushroom
		// exist only as grass variants.
		platf_Classic_AsUsual_Grass_Type_List = new System.Collections.ArrayList();
		platf_Classic_AsUsual_Grass_Type_List.Add(platf_AsUsual_FlowerGrass_Type);
		platf_Classic_AsUsual_Grass_Type_List.Add(platf_AsUsual_MushroomGrass_Type);
		platf_Classic_AsUsual_Grass_Type_List.Add(platf_AsUsual_ValveGrass_Type);
		platf_Classic_AsUsual_Grass_Type_List.Add(platf_AsUsual_VentosGrass_Type);
		platf_Classic_AsUsual_Grass_Type_List.Add(platf_AsUsual_WormGrass_Type);
		
		platf_Classic_AsUsual_Under_Type_List = new System.Collections.ArrayList();
		platf_Classic_AsUsual_Under_Type_List.Add(platf_AsUsual_Valve_Type);
		platf_Classic_AsUsual_Under_Type_List.Add(platf_AsUsual_VentosType);
		platf_Classic_AsUsual_Under_Type_List.Add(platf_AsUsual_Worm_Type);
		
		
		LoadingProgress_Set("platforms animated");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		// Breaking, one-time and one-time-falling platforms are marked hero_CanThrough. The two
		// one-time types share one count computed once.
		platfBreakingType = new ObjType("platform. Breaking", GameIs_Var(field_Fill_PlatformAmount/2, field_Fill_PlatformAmount));
		platfBreakingType.Parallel_Present();
		platfBreakingType.hero_CanThrough = true;
		typesAll.Add(platfBreakingType);
		
		LoadingProgress_Set("platform. Breaking");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		int platfOneTimeType_Count = GameIs_Var(field_Fill_PlatformAmount/2, field_Fill_PlatformAmount);
		platfOneTimeType = new ObjType("platform. OneTime", platfOneTimeType_Count);
		platfOneTimeType.Parallel_Present();
		platfOneTimeType.hero_CanThrough = true;
		typesAll.Add(platfOneTimeType);
		
		LoadingProgress_Set("platform. OneTime");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		

		///////////////
		platfOneTimeFallingType = new ObjType("platform. OneTime falling", platfOneTimeType_Count);
		platfOneTimeFallingType.Parallel_Present();
		platfOneTimeFallingType.hero_CanThrough = true;
		typesAll.Add(platfOneTimeFallingType); 

		LoadingProgress_Set("platform. OneTime falling");
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		///////////////
		platfNarrowType = new ObjType("platform. Narrow", GameIs_Var((int)((fallOut_Size_Net.y + 8)*beltNarrow_Amount_Appear_Max*2), field_Fill_PlatformAmount));
		platfNarrowType.Parallel_Present();
		typesAll.Add(platfNarrowType);
		
		LoadingProgress_Set("platform. Narrow");

		
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		bonusSlow_Type = new ObjType("bonus. Slow", GameIs_Var(10, levels_Bonuses_Create_Amount));
		bonusSlow_Type.hero_CanThrough = true;
		typesAll.Add(bonusSlow_Type);
		
		bonusBlowAllPlatf_Type = new ObjType("bonus. BlowAllPtatf", GameIs_Var(5, levels_Bonuses_Create_Amount));
		bonusBlowAllPlatf_Type.hero_CanThrough = true;
		typesAll.Add(bonusBlowAllPlatf_Type);

		bonusbottomWall_Type = new ObjType("bonus. BottomWall", GameIs_Var(1, levels_Bonuses_Create_Amount));
		bonusbottomWall_Type.hero_CanThrough = true;
		typesAll.Add(bonusbottomWall_Type);
		
		bonusStar_Type = new ObjType("bonus. Star", GameIs_Var(12, levels_Bonuses_Create_Amount));
		bonusStar_Type.hero_CanThrough = true;
		typesAll.Add(bonusStar_Type);
		
		bonusCrystal_Type = new ObjType("bonus. Crystal", GameIs_Var(3, 5));
		bonusCrystal_Type.hero_CanThrough = true;
		typesAll.Add(bonusCrystal_Type);
		
		bonusCrystalHuge_Type = new ObjType("bonus. Crystal Huge", GameIs_Var(1, 2));
		bonusCrystalHuge_Type.hero_CanThrough = true;
		typesAll.Add(bonusCrystalHuge_Type);
		
		bonusFuel_Type = new ObjType("bonus. Fuel", GameIs_Var(3, levels_Bonuses_Create_Amount));
		bonusFuel_Type.hero_CanThrough = true;
		typesAll.Add(bonusFuel_Type);
		
		bonusKey_Type = new ObjType("bonus. Key", GameIs_Var(3, levels_Bonuses_Create_Amount));
		bonusKey_Type.hero_CanThrough = true;
		typesAll.Add(bonusKey_Type);
		
		LoadingProgress_Set("bonuses");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		

		///////////////
		obstacleHoleInTheUniverse_Type = new ObjType("obstacle. HoleInTheUniverse", GameIs_Var(7, levels_OtherObstacles_Create_Amount));
		obstacleHoleInTheUniverse_Type.Parallel_Present();
		obstacleHoleInTheUniverse_Type.audio_Off_ForSlowDevice = true;
		typesAll.Add(obstacleHoleInTheUniverse_Type);
		
		LoadingProgress_Set("obstacle. HoleInTheUniverse");

		///////////////
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		///////////////
		obstaclePinball_Type = new ObjType("obstacle. Pinball", GameIs_Var(8, levels_OtherObstacles_Create_Amount));
		typesAll.Add(obstaclePinball_Type);
		
		LoadingProgress_Set("obstacle. Pinball");
		
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		
		///////////////
		System.Collections.ArrayList obstaclePropeller_PreArr = new System.Collections.ArrayList();
			
		// Right and left propellers push along +X and -X and go into obstaclePropeller_Arr2Launch.
		// The up (+Y) and down (-Y) Level variants are added to typesAll but never to that array.
		obstaclePropeller_Ri_Type = new ObjType("obstacle. Propeller Ri", GameIs_Var(7, levels_Propeller_Each_Create_Amount));
		obstaclePropeller_Ri_Type.propellerDirection = new Vector3(1,0,0);
		obstaclePropeller_Ri_Type.audio_Off_ForSlowDevice = true;
		obstaclePropeller_Ri_Type.hero_CanThrough = true;
		typesAll.Add(obstaclePropeller_Ri_Type);
		obstaclePropeller_PreArr.Add(obstaclePropeller_Ri_Type);
		
		obstaclePropeller_Le_Type = new ObjType("obstacle. Propeller Le", GameIs_Var(7, levels_Propeller_Each_Create_Amount));
		obstaclePropeller_Le_Type.propellerDirection = new Vector3(-1,0,0);
		obstaclePropeller_Le_Type.audio_Off_ForSlowDevice = true;
		obstaclePropeller_Le_Type.hero_CanThrough = true;
		typesAll.Add(obstaclePropeller_Le_Type);
		obstaclePropeller_PreArr.Add(obstaclePropeller_Le_Type);

		obstaclePropeller_Arr2Launch = (ObjType[])obstaclePropeller_PreArr.ToArray(typeof(ObjType));
		
		///
		obstaclePropeller_LevelUp_Type = new ObjType("obstacle. Propeller. Level. Up", GameIs_Var(7, levels_Propeller_Each_Create_Amount));
		obstaclePropeller_LevelUp_Type.propellerDirection = new Vector3(0,1,0);
		obstaclePropeller_LevelUp_Type.audio_Off_ForSlowDevice = true;
		obstaclePropeller_LevelUp_Type.hero_CanThrough = true;
		typesAll.Add(obstaclePropeller_LevelUp_Type);
	
		obstaclePropeller_LevelDo_Type = new ObjType("obstacle. Propeller. Level. Do", GameIs_Var(7, levels_Propeller_Each_Create_Amount));
		obstaclePropeller_LevelDo_Type.propellerDirection = new Vector3(0,-1,0);
		obstaclePropeller_LevelDo_Type.audio_Off_ForSlowDevice = true;
		obstaclePropeller_LevelDo_Type.hero_CanThrough = true;
		typesAll.Add(obstaclePropeller_LevelDo_Type);
		
		LoadingProgress_Set("obstacle. Propellers");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		bottomWall_TheWall_Animator = (AnimatorMy)bottomWall_TheWall_Obj.GetComponent(typeof(AnimatorMy));
		bottomWall_localPos_Initial = bottomWall_TheWall_Obj.transform.localPosition;
		
		
		
		bottomWall_AnimatedWater_Obj = ProcsUnityMy.Object_Find_In_Children(bottomWall_TheWall_Obj, "water");
		// The water animation is forced to loop only when the object has an Animation.
		if (bottomWall_AnimatedWater_Obj.GetComponent<Animation>()) {
			bottomWall_AnimatedWater_Obj.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}
		
		bottomWall_AmbientSound_Obj = ProcsUnityMy.Object_Find_In_Children(bottomWall_TheWall_Obj, "sound_ambient. Object");
		bottomWall_Water_Bubbles_Obj = ProcsUnityMy.Object_Find_In_Children(bottomWall_TheWall_Obj, "bubbles parent");
		bottomWall_Water_WaterFramesParent_Obj = ProcsUnityMy.Object_Find_In_Children(bottomWall_TheWall_Obj, "water 25 scenes parent");
		bottomWall_Water_WaterFramesInChildren = (FramesInChildren)bottomWall_Water_WaterFramesParent_Obj.GetComponent(typeof(FramesInChildren));
		// The water frame sequence is initialised once here, before the wall is wrapped in a pool
		// type.
		bottomWall_Water_WaterFramesInChildren.InitializeAtStart();
		
		GameObject[] bottomWallTheWall_Type_ReadyArray = new GameObject[1]; 
		bottomWallTheWall_Type_ReadyArray[0] = bottomWall_TheWall_Obj;
		
		// Count -1 plus a one-element array wraps the existing scene wall as this type's object.
		// It gets the same exclusion flags as the hero and backgrounds.
		bottomWallTheWall_Type = new ObjType("bottomWall (bonus)", -1, bottomWallTheWall_Type_ReadyArray);
		bottomWallTheWall_Type.notReleaseWith_TypesAllArray = true;
		bottomWallTheWall_Type.notSetUsedEtc_OnLoad = true;
		
		bottomWallTheWall_Type.Parallel_Present();
		typesAll.Add(bottomWallTheWall_Type);
		
		///////////////
		obstaclePin_Type = new ObjType("obstacle. Pin", GameIs_Var(((int)fallOut_Size_Net.y+8)*2 +10, levels_Pins_Each_Create_Amount));
		typesAll.Add(obstaclePin_Type);
		
		LoadingProgress_Set("obstacle. Pin");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		

		///////////////
		obstaclePin_LevelDo_Type = new ObjType("obstacle. Pin. Level. Do", GameIs_Var(20, levels_Pins_Each_Create_Amount));
		typesAll.Add(obstaclePin_LevelDo_Type);
		
		LoadingProgress_Set("obstacle. Pin Do");


		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		///////////////
		obstaclePin_LevelLe_Type = new ObjType("obstacle. Pin. Level. Le", GameIs_Var(20, levels_Pins_Each_Create_Amount));
		typesAll.Add(obstaclePin_LevelLe_Type);
		
		LoadingProgress_Set("obstacle. Pin Le");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		///////////////
		obstaclePin_LevelRi_Type = new ObjType("obstacle. Pin. Level. Ri", GameIs_Var(20, levels_Pins_Each_Create_Amount));
		typesAll.Add(obstaclePin_LevelRi_Type); 
		
		LoadingProgress_Set("obstacle. Pin Ri");


		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		

		
		///////////////
		System.Collections.ArrayList obstacMonster_PreArr = new System.Collections.ArrayList();
		// Nine monster types by default. A Lite or BusinessDemo Classic count can lower this, but
		// one above 9 is logged and clamped to 9. Both checks may apply in sequence: Lite 5 then
		// BusinessDemo 7 clamps the demo count to 5, and 5 types are built.
		int monstersCount = 9;

		if (OLDCLASSIC_Lite_Version) {
			if (monstersCount < OLDCLASSIC_Lite_Monsters_Count) {
				Debug.LogError("monstersCount < Lite_Monsters_Count");
				OLDCLASSIC_Lite_Monsters_Count = monstersCount;
			}
			monstersCount = OLDCLASSIC_Lite_Monsters_Count;
		}
		
		if (BusinessDemo_Version && (gameIs == GameIs.Classic)) {
			if (monstersCount < BusinessDemo_ClassicGame_Monsters_Count) {
				Debug.LogError("monstersCount < BusinessDemo_Monsters_Count");
				BusinessDemo_ClassicGame_Monsters_Count = monstersCount;
			}
			monstersCount = BusinessDemo_ClassicGame_Monsters_Count;
		}
		
		LoadingProgress_PartSize_New("obstacle. Monsters", monstersCount);
		
		// Types are named Monster_1 to Monster_N inclusive, with one progress step and yield per
		// type. Each gets Parallel_Present, slow-device audio off and conditional hero
		// pass-through.
		for (int omI=1; omI<=monstersCount; omI++) {
			ObjType obstacleMonster_Type = new ObjType("obstacle. Monster_"+omI, GameIs_Var(3, levels_Monsters_Create_Amount));
			obstacleMonster_Type.Parallel_Present();
			obstacleMonster_Type.audio_Off_ForSlowDevice = true;
			obstacleMonster_Type.hero_CanThroughWithConditions = true;
			typesAll.Add(obstacleMonster_Type);
			
			// only for eyes
			if (obstacleMonster_Type.eyesCount > 0) {
				// When the type reports eyes, every pooled instance looks at hero_Obj, which must
				// already exist. Each instance is assumed to carry an EyesInObj. Blinking uses the
				// monster min/max settings.
				for (int oneMonI = 0; oneMonI < obstacleMonster_Type.oneArr.Length; oneMonI++) {
					ObjOne oneMon = obstacleMonster_Type.oneArr[oneMonI];
					
					oneMon.eyesInObj.lookAt_Obj = hero_Obj;
					
					if (Monsters_Eyes_Blink_On) {
						oneMon.eyesInObj.Blinking_On(Monsters_Eyes_Blink_TimeWithout_Min, Monsters_Eyes_Blink_TimeWithout_Max);
					}
				}
			}
			
			obstacMonster_PreArr.Add(obstacleMonster_Type);
			
			LoadingProgress_Set("obstacle. Monsters", omI);

			///////////////////////////////////
			Init_Yield_CommonBefore();
			yield return new WaitForSeconds(secondsToWait);

		}
		
		// Holds the monsters in creation order, Monster_1 first.
		obstacleMonsters_Arr2Launch = (ObjType[])obstacMonster_PreArr.ToArray(typeof(ObjType));

		
		///////////////
		if (DEBUG && Debug_Marks_UseIs) {
			debugMarkerNet1_Type = new ObjType("debug. Marker_Net_1", 
        		(int)((screenInWorld_Size_Net.x+1) * (fallOut_Size_Net.y+1)));
			typesAll.Add(debugMarkerNet1_Type);
		}
		
		
		///////
		field_InWorld_Size = new Vector3(screenInWorld_Size.x, screenInWorld_Size.y, 0);
		// The field is centred on the origin, so its start offset is minus half its size: 10 × 16
		// gives (-5, -8, 0).
		field_StartInWorld_Offset = new Vector3(-field_InWorld_Size.x/2, -field_InWorld_Size.y/2, 0);
		field_StartInWorld_OffsetNet = Pos_2_Net(field_StartInWorld_Offset);
		
		// Columns are the rounded screen width over platform width: 10 / 1.25 gives 8. Field_SizeY
		// and FieldLineNewIndex come from fields.
		field_SizeX = Mathf.RoundToInt(field_InWorld_Size.x / platform_Size.x);
		field = new Field(field_SizeX, Field_SizeY, FieldLineNewIndex);
		
		// The visible area floors to whole cells, and its start centres it in the field.
		// Mathf.RoundToInt rounds .5 to the even integer, so 9 columns with 8 visible give (9-8)/2
		// = 0.5, which becomes 0.
		field_OnlyVisible_Size_Net = new Vector3(Mathf.FloorToInt(screenInWorld_Size.x / platform_Size.x), 
		                                         Mathf.FloorToInt(screenInWorld_Size.y / platform_Size.y), 
		                                         0);
		field_OnlyVisible_Start_Net = new Vector3(Mathf.RoundToInt((field_SizeX - field_OnlyVisible_Size_Net.x)/2), 
		                                          Mathf.RoundToInt((Field_SizeY - field_OnlyVisible_Size_Net.y)/2), 
		                                          0);
		LoadingProgress_Set("field_InWorld");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		
		///////////////
		RealTime_OptionsInputSelection_Reset();
		LoadingProgress_Set("RealTime_OptionsInputSelection_Reset");

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		///////////////		
		GamePrefs.LevelsComplete_Load_Init();
		LoadingProgress_Set("GamePrefs.LevelsComplete", 1f, true);

		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);

		///////////////
		LoadUnloadSystem.Initialize_Finally();
		StarsRecording_Initialize();
		
		// The maximum global volume is applied and written to both the Unity log and the device
		// log, then the current sound on/off state is applied.
		Sound_GlobalVolume_Set(Sound_Global_Value_Max);
		Debug.Log("* Sound. Global max (0..1) = "+Sound_Global_Value_Max);
		DebugDeviceLog.Log("* Sound. Global max (0..1) = "+Sound_Global_Value_Max);
		SoundsOn_Set(soundOn, true);
		
		// Setting the highest score to -1 keeps it below any score of 0 or more.
		scores = 0;
		scores_Addition2Cam = 0;
		scores_ThisGame_Highest = -1;
		
		// initialized is set just before Replay_NewGame, then the field is cleared and replay
		// switched off, in that order.
		initialized = true;
		
		Replay_NewGame(true, false);
		
		Game_Clear_Field(false);
		
		Replay_Total_Off();
		
		// The unused-assets request is made only when the default real zoom exceeds 1. The launch
		// runs in every case and is tagged with this method's name.
		if (ScreenForGame.screenForGame_Default_RealZoom > 1f) {
			ResourcesLoadUnload.Request_UnloadUnusedAssets();
		}
		ResourcesLoadUnload.Launch_UnloadUnusedAssets("InitializeAtStart");
		LoadingProgress_Set("UnloadUnusedAssets");
		
		
		///////////////////////////////////
		Init_Yield_CommonBefore();
		yield return new WaitForSeconds(secondsToWait);
		
		
		
		
		///////////////
		bool nonDefaultTextures_Can = false;
		// nonDefaultTextures_Can is false at this point, so whenever non-default resources exist
		// at zoom exactly 1 the note is always written. It goes to the error text in DEBUG builds
		// and to the device log.
		if (ScreenForGame.nonDefaultResourcesCount > 0 && ScreenForGame.screenForGame_Default_RealZoom == 1f) {
			if (!nonDefaultTextures_Can) {
				if (DEBUG) {
					menu_ErrorOnce_Obj.GetComponent<GUIText>().text += "* Was nonDefRes! ";
				}
				DebugDeviceLog.Log("* Was nonDefRes! ");
			}
		}
		
		// Marks loading complete. No yield follows, so the rest runs in this same frame.
		LoadingProgress_Finally();
		
		///////////////////////////////////
		Sound_InitNow_End();
		
		// The event queue's time is reset only after the last yield, once loading is done.
		eq.Reinit_Time();
		
		// A value of -1 opens the menu panel directly without animation. Any other value opens the
		// fake loading panel instead.
		if (FakeLoadingPanel_AutoClose_After_Frames == -1) {
			GUI_Panel_On(menu_Panel_Obj, GUI_Anim.No);
		}
		else {
			GUI_Panel_On_DoNow(fakeLoading_Panel_Obj, 0,0);
		}
		
		// Cleared here only on the successful path; every earlier exit clears it next to its own
		// yield break.
		initializeAtStart_Now = false;
		
		yield break;
	}
}
