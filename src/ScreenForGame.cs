/*
 * Fits a fixed 320x480 reference layout into the real screen. Initialize measures the screen and
 * derives a uniform zoom, screenForGame_Default_RealZoom, that fits the reference size. It records
 * the letterboxed game area as a 0..1 rect, shows border objects over the unused strips, and picks
 * a texture-name prefix for the zoom. It then walks scene objects and reloads each Renderer
 * texture under the prefixed resource name, with a low-memory filter that can fall back to smaller
 * variants. The GUIPanel methods scale GUITexture insets and GUIText fonts by that zoom, then move
 * elements into the game rect or align them to real screen edges. All state is static, so
 * Initialize must run before the texture and GUI methods read the zoom, prefixes and rect.
 */
using System.Reflection;

using UnityEngine;

using System.Collections;

public class ScreenForGame : MonoBehaviour
{
	/// <summary>
	/// Chooses between the 3D border objects found under the scene container and the four
	/// instantiated GUITexture border objects; Borders_Active_Set and Initialize switch only the
	/// chosen set.
	/// </summary>
	private static bool	Borders_Use_3D = true;
	/// <summary>
	/// Whether borders show during loading, menu and gameplay; the Borders_Do_* methods pass these
	/// as the active flag.
	/// </summary>
	private static bool	Borders_In_Loading_On;
	private static bool	Borders_In_Menu_On;
	private static bool	Borders_In_GamePlay_On = true;
	/// <summary>
	/// Hides the Up and Do borders during gameplay; Initialize overwrites it from the Classic or
	/// Levels variant through GamePlay.GameIs_Var.
	/// </summary>
	public static bool	Borders_In_GamePlay_Hide_UpDo;
	private static bool	Borders_In_GamePlay_Hide_UpDo_Classic;
	private static bool	Borders_In_GamePlay_Hide_UpDo_Levels;

	/// <summary>
	/// Counts names that already carried a known zoom prefix when passed to
	/// ResourceName_To_ScreenForGame.
	/// </summary>
	public static int	nonDefaultResourcesCount;

	/// <summary>
	/// Reference layout size. The game area keeps this aspect, and the layout zoom is real pixels
	/// divided by the limiting side of it.
	/// </summary>
	public static float ScreenForGame_Default_Width		= 320;
	public static float ScreenForGame_Default_Height	= 480;
	public static float WebPleer_ScreenForGame_Default_Width = 420;
	public static float WebPleer_ScreenForGame_Default_Height= 630;
	/// <summary>
	/// Reference DPI. An emulated or Unity-reported DPI is divided by it to get
	/// screenForGame_DPI_RealZoom, so 320 gives 2.
	/// </summary>
	public static float	ScreenForGame_Default_DPI		= 160;
	public static bool	ScreenForGame_Unity_DPI_Use___DefaultPlatform = false;
	public static bool	ScreenForGame_Unity_DPI_Use___Standalone = false;
	public static bool	ScreenForGame_Unity_DPI_Use___iOS = false;
	public static bool	ScreenForGame_Unity_DPI_Use___Android = false;

	/// <summary>
	/// When true, the DPI zoom starts from the layout zoom before an emulated or reported DPI
	/// replaces it.
	/// </summary>
	private static bool ScreenForGame_UNKNOWN_DPI_RealZoom_From_ScreenZoom = true;

	public static float screenForGame_DPI_RealZoom;
	public static float ScreenForGame_EMULATE_DPI	= 0;
	/// <summary>
	/// Factor from reference pixels to real pixels, set in Initialize from whichever screen side
	/// limits the fit.
	/// </summary>
	public static float screenForGame_Default_RealZoom;

	/// <summary>
	/// Active texture prefix chosen in Initialize; empty means the unprefixed base textures.
	/// </summary>
	public static string screenForGame_Texture_Zoom_Prefix = string.Empty;
	/// <summary>
	/// Fallback prefix, set to the 2x variant when 4x is chosen and 4x is optional.
	/// </summary>
	public static string screenForGame_Texture_Zoom_Prefix_Secondary = string.Empty;
	public static string Texture_Zoom_Prefix_0x = "0x_";
	public static string Texture_Zoom_Prefix_2x = "2x_";
	public static string Texture_Zoom_Prefix_4x = "4x_";
	/// <summary>
	/// Known prefixes in the order ResourceName_Get_CurrentNxPrefix and
	/// ResourceName_To_ScreenForGame test them; the first one a name starts with wins. The index
	/// fields below point into this array: 0 for 0x_, 2 for 2x_ and 3 for 4x_.
	/// </summary>
	public static string[] screenForGame_Texture_Zoom_Prefix_Variants = new string[]{
															Texture_Zoom_Prefix_0x,"1_5x_",Texture_Zoom_Prefix_2x,Texture_Zoom_Prefix_4x};
	private static int screenForGame_Texture_Zoom_Prefix_Variants_0x_Index = 0;
	/// <summary>
	/// Static initializers run in text order, so the array above already exists when this reads its
	/// entry at index 0.
	/// </summary>
	public static string screenForGame_Texture_Zoom_Prefix_0x_String = 
																screenForGame_Texture_Zoom_Prefix_Variants
																	[ screenForGame_Texture_Zoom_Prefix_Variants_0x_Index ];
	private static int screenForGame_Texture_Zoom_Prefix_Variants_2x_Index = 2;
	private static int screenForGame_Texture_Zoom_Prefix_Variants_4x_Index = 3;
	/// <summary>
	/// When true, choosing the 4x prefix also sets the secondary prefix to 2x.
	/// </summary>
	private static bool ScreenForGame_Texture_4x_Optional = true;
	public static bool Textures_4x_Debug	=	false;
	public static bool Textures_NX_Off_Debug	=	false;

	public static float screenForGame_Width;
	public static float screenForGame_Height;

	/// <summary>
	/// Game area as a fraction of the real screen, or (0,0,1,1) when the aspects match;
	/// Pos_01_To_ScreenForGame maps 0..1 positions into it.
	/// </summary>
	public static Rect			screenForGame_RectInReal_01;

	private static GameObject	bordLeft;
	private static GameObject	bordRight;
	private static GameObject	bordUp;
	private static GameObject	bordDown;
	
	/// <summary>
	/// Set in Initialize when the game area leaves a gap on that side; Borders_Active_Set shows a
	/// border only where its flag is set.
	/// </summary>
	public static bool			bordersAny_Le_Need;
	public static bool			bordersAny_Ri_Need;
	public static bool			bordersAny_Up_Need;
	public static bool			bordersAny_Do_Need;
	
	private static GameObject	borders3d_Container_Obj;
	private static OneGameObj	borders3d_Container_OneGameObj;
	public static GameObject	borders3d_Le_Obj;
	public static GameObject	borders3d_Ri_Obj;
	public static GameObject	borders3d_Up_Obj;
	public static GameObject	borders3d_Do_Obj;
	
	/// <summary>
	/// When set, Initialize shrinks Screen_Width or Screen_Height to the aspect below and centres
	/// the result, which narrows the Screen_X/Y Min..Max bounds.
	/// </summary>
	public static bool			Emulate_ScreenForGame_Aspect_Do;
	public static float			Emulate_ScreenForGame_Aspect		=0.25f;
	/// <summary>
	/// Usable screen in pixels: the full screen unless aspect emulation is on. Edge alignment
	/// positions against these bounds.
	/// </summary>
	public static bool			Screen_WidthHeight_Initialized	= false;
	public static float			Screen_Width;
	public static float			Screen_Height;
	public static float			Screen_X_Min = 0;
	public static float			Screen_X_Max;
	public static float			Screen_Y_Min = 0;
	public static float			Screen_Y_Max;

	/// <summary>
	/// Shows each border only if Initialize marked its side as needed and active is true; hideUpDo
	/// additionally suppresses the Up and Do borders. In 3D mode the container's OneGameObj is
	/// reset first, then each border object and its children are toggled.
	/// </summary>
	public static void		Borders_Active_Set(bool active, bool hideUpDo=false)
	{
		if (Borders_Use_3D)
		{
			borders3d_Container_OneGameObj.Reset_Do();

			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Le_Obj, bordersAny_Le_Need && active);
			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Ri_Obj, bordersAny_Ri_Need && active);
			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Up_Obj, bordersAny_Up_Need && active && !hideUpDo);
			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Do_Obj, bordersAny_Do_Need && active && !hideUpDo);
		}else
		{
			bordLeft.SetActive(bordersAny_Le_Need && active);
			bordRight.SetActive(bordersAny_Ri_Need && active);
			bordUp.SetActive(bordersAny_Up_Need && active && !hideUpDo);
			bordDown.SetActive(bordersAny_Do_Need && active && !hideUpDo);
		}
	}
	/// <summary>
	/// Applies the loading-phase border setting; Initialize calls it once during first setup.
	/// </summary>
	public static void		Borders_Do_Loading_On()
	{
		Borders_Active_Set(Borders_In_Loading_On);
	}
	public static void		Borders_Do_Menu_On()
	{
		Borders_Active_Set(Borders_In_Menu_On);
	}

	/// <summary>
	/// Gameplay borders also use the hide-Up/Do flag that Initialize derived for the current game
	/// type.
	/// </summary>
	public static void		Borders_Do_GamePlay_On()
	{
		Borders_Active_Set(Borders_In_GamePlay_On, Borders_In_GamePlay_Hide_UpDo);
	}

	/// <summary>
	/// Set only after a non-loading Initialize succeeds; any later non-loading call is then
	/// rejected.
	/// </summary>
	public static bool		initialized = false;
	/// <summary>
	/// Low-memory modes chosen in LowMemory_Initialize from device RAM. Each threshold is in
	/// megabytes, and 0 turns that mode off for the platform.
	/// </summary>
	public static bool textures_2x_LowMemory_On = false;
	//0 = no LowMemory
	static int LowMemory_2x_Threshold_Mb_iOS		= 0;
	static int LowMemory_2x_Threshold_Mb_Android	= 300;
	static int LowMemory_2x_Threshold_Mb_WP8		= 600;
	public static bool Textures_2x_LowMemory_On__Debug	=	false;
	public static bool textures_4x_LowMemory_On = false;
	static int LowMemory_4x_Threshold_Mb_iOS		= 0;
	static int LowMemory_4x_Threshold_Mb_Android	= 600;
	static int LowMemory_4x_Threshold_Mb_WP8		= 800;
	public static bool Textures_4x_LowMemory_On__Debug	=	false;

	/// <summary>
	/// Base names, without prefix, that may still load higher-resolution variants under low memory;
	/// LowMemory_Filter_Nx_Generate compares names exactly against this list.
	/// </summary>
	public static string[]	lunatronClaLev_LowMemory_TexutresCANNx_1x_Arr = {
					"menu_big_texture",
					"menu_titlenameclassic",
					"menu_big_texture_reloaded",
					"menu_titlename",
					"ico_classic_promo_72x72",
					"ico_reloaded_promo_72x72",
					"ico_reloadedlite_promo_72x72",
					"levelcomplete",
					"booktutorial",
					"gamecomplete_crystals",
					"gamecomplete",
					//Classic game textures
					"demo_final_hero",
					"lev_fuel_bar_line",
					"lev_fuel_bar",
					"interface_icon_jetpack",
					"interface_icon_jetpackUnlimited",
					"ico_monsters",
					"lev_interface_button_pause_pas",
					"ico_starcollector",
					"coolskin_std",
					"coolskin_std_x",
					"megacrystal",
					"propeller",
					"ship_broken",
					"ship_novel",
					//Levels textures
					"512x256_world_desert",
					"512x256_world_doodle",
					"512x256_world_ice",
					"512x256_world_lava",
					"512x256_world_outworld",
					"512x256_world_std",
					"512x256_world_std_x"
				};
	/// <summary>
	/// Makes LowMemory_Initialize run its detection once; later calls return immediately.
	/// </summary>
	public static bool lowMemory_Initialized	=	false;

	/// <summary>
	/// Second result of ResourceName_Get_CurrentNxPrefix: the prefixed name to load, or null. Each
	/// call overwrites it, so callers must read it right after the call.
	/// </summary>
	public static string ResourceName_Get_CurrentNxPrefix__RETURN__MakeName_With_Prefix_Name = null;
	public static System.Type[]	GameObject_To_ScreenForGame__TypesWithTextures_Array = new System.Type[] {
																	typeof(Renderer),
																	typeof(GUITexture)
																};

	public ScreenForGame()
	{
	}

	/// <summary>
	/// Sets up screen metrics, game rect, borders, texture prefixes and DPI zoom, then swaps
	/// textures on all renderers. With itLoading false it runs once and also creates the border
	/// objects. With itLoading true it can run again and recomputes metrics without creating
	/// borders. Returns false on a repeated first call, a missing border resource or a failed
	/// texture swap.
	/// </summary>
	public static bool		Initialize(GameObject cameraObj, bool itLoading = false)
	{
		if (!itLoading)
		{
			if (initialized)
			{
				Debug.LogError("ScreenForGame. Second time and not itLoding.."
					+ " [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return false;
			}
		}

		// MoveAssets is set up before any resource is loaded here, because later loads consult
		// MoveAssets.Name_Is_Removed.
		MoveAssets.MoveAssets_Initialize_Once();


		// Starts from the full Unity screen; aspect emulation below may narrow it.
		Screen_Width	= Screen.width;
		Screen_Height	= Screen.height;

		Screen_X_Min	= 0;
		Screen_X_Max	= Screen_Width;

		Screen_Y_Min	= 0;
		Screen_Y_Max	= Screen_Height;

		Screen_WidthHeight_Initialized = true;

		if (Emulate_ScreenForGame_Aspect_Do)
		{
			Debug.LogError("  NOT DONE");
			Debug.LogError("  Stop at point where ALL GUI and other requires ScreanTweak/etc");
			Debug.LogError("       EVEN just CENTERED - WHICH ARE JUST SCALING in normal mode");

      		// Trims the side that is too long for the target aspect. For example, a 640x960 screen
      		// with aspect 0.25 gives arWas 0.667 > 0.25, so the width becomes 960*0.25 = 240, and
      		// X_Min = (640-240)/2 = 200 with X_Max = 440.
      		float arWas = Screen_Width/Screen_Height;

      		if (Screen_Width < Screen_Height)
      		{
      			if (arWas > Emulate_ScreenForGame_Aspect)
      			{
      				Screen_Width = Screen_Height * Emulate_ScreenForGame_Aspect;
      			}
      			else
      			{
      				Screen_Height = Screen_Width / Emulate_ScreenForGame_Aspect;
      			}
      		}else
      		{
      			if (arWas > Emulate_ScreenForGame_Aspect)
      			{
      				Screen_Height = Screen_Width / Emulate_ScreenForGame_Aspect;
      			}
      			else
      			{
      				Screen_Width = Screen_Height * Emulate_ScreenForGame_Aspect;
      			}
      		}

      		// Centres the emulated area inside the real screen; the Min/Max bounds stay in
      		// real-screen pixels.
      		Screen_X_Min = (Screen.width - Screen_Width) / 2;
      		Screen_X_Max = Screen.width - Screen_X_Min;

      		Screen_Y_Min = (Screen.height - Screen_Height) / 2;
      		Screen_Y_Max = Screen.height - Screen_Y_Min;

      		Debug.Log("--- Emulating aspect: " + Emulate_ScreenForGame_Aspect);
      		Debug.Log("    Was resolution: " + Screen.width + " x " + Screen.height);
      		Debug.Log("                    was aspect: " + arWas);
      		Debug.Log("    Now resolution: " + Screen_Width + " x " + Screen_Height);
      		Debug.Log("                    now aspect: " + Screen_Width / Screen_Height);
      		Debug.Log("                    ");
      		Debug.Log("       * Screen_X_Min = " + Screen_X_Min);
      		Debug.Log("         Screen_X_Max = " + Screen_X_Max);
      		Debug.Log("       * Screen_Y_Min = " + Screen_Y_Min);
      		Debug.Log("         Screen_Y_Max = " + Screen_Y_Max);
		}


		if(!itLoading)
		{ 
			// One border prefab is loaded and cloned four times; each clone starts hidden and is
			// shown later by this method or by Borders_Active_Set.
			GameObject gameO_Left	= ProcsUnityMy.Resources_Load("gui. Border of ScreenForGame", false, ScreenTweak_TextureFormat.Bits_24) as GameObject;
			if(!gameO_Left)
			{
				Debug.LogError("Can't load 'gui. Border of ScreenForGame'");
				return false;
			}
			bordLeft = (GameObject)Instantiate(gameO_Left,gameO_Left.transform.position,Quaternion.identity);
			bordLeft.name = bordLeft.name + ". bordLeft (auto)";
		
			bordRight = (GameObject)Instantiate(gameO_Left,gameO_Left.transform.position,Quaternion.identity);
			bordRight.name = bordRight.name + ". bordRight (auto)";
		
			bordUp = (GameObject)Instantiate(gameO_Left,gameO_Left.transform.position,Quaternion.identity);
			bordUp.name = bordUp.name + ". bordUp (auto)";
		
			bordDown = (GameObject)Instantiate(gameO_Left,gameO_Left.transform.position,Quaternion.identity);
			bordDown.name = bordDown.name + ". bordDown (auto)";

			bordLeft.SetActive(false);
			bordRight.SetActive(false);
			bordUp.SetActive(false);
			bordDown.SetActive(false);
		}

		// The fit uses the possibly emulated size, so aspect emulation also changes the zoom.
		float		now_w	= Screen_Width;
		float		now_h	= Screen_Height;
		float		ar		= now_w/now_h;
		// Reference aspect is 320/480 = 0.667; comparing ar with it picks which side the game area
		// fills.
		float		def_ar	= ScreenForGame_Default_Width / ScreenForGame_Default_Height;

		screenForGame_Default_RealZoom = 1;

		float		left	= 0;
		float		top		= 0;


		if(!itLoading)
		{
			// Finds the 3D border container and its four named children in the scene and hides
			// them. The OneGameObj is initialized here so that Borders_Active_Set can reset it
			// later.
			borders3d_Container_Obj = ProcsUnityMy.GameObject_Find("screenForGame. Borders 3D", false);

			borders3d_Container_OneGameObj	= OneGameObj.Get(borders3d_Container_Obj, false);
			borders3d_Container_OneGameObj.Initialize_Do();

			borders3d_Le_Obj = ProcsUnityMy.Object_Find_In_Children(borders3d_Container_Obj, "border 3D. Le", false);
			borders3d_Ri_Obj = ProcsUnityMy.Object_Find_In_Children(borders3d_Container_Obj, "border 3D. Ri", false);
			borders3d_Up_Obj = ProcsUnityMy.Object_Find_In_Children(borders3d_Container_Obj, "border 3D. Up", false);
			borders3d_Do_Obj = ProcsUnityMy.Object_Find_In_Children(borders3d_Container_Obj, "border 3D. Do", false);

			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Le_Obj,false);
			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Ri_Obj,false);
			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Up_Obj,false);
			ProcsUnityMy.ObjectAndChildren_Active(borders3d_Do_Obj,false);

		}// not first
		// Full screen by default; the branches below shrink it on one axis only.
		screenForGame_RectInReal_01 = new Rect(0,0,1,1);

		// Exact float equality. When the aspects match, zoom is width over 320, so 640x960 gives
		// 2, and no border flags are set.
		if(ar == def_ar)
		{
			screenForGame_Default_RealZoom = now_w / ScreenForGame_Default_Width;
			screenForGame_Width		= now_w;
			screenForGame_Height	= now_h;
		}
		// Screen is wider than the reference, so height limits the fit. For 1024x768, zoom is
		// 768/480 = 1.6, game width is 512 and each side gap is 256. The rect then spans x
		// 0.25..0.75, and borders are needed on both sides.
		if(ar > def_ar)
		{
			screenForGame_Default_RealZoom = now_h / ScreenForGame_Default_Height;
			screenForGame_Width		= screenForGame_Default_RealZoom * ScreenForGame_Default_Width;
			screenForGame_Height	= now_h;

			left = (now_w - screenForGame_Width) / 2;
			screenForGame_RectInReal_01.xMin = left / now_w;
			screenForGame_RectInReal_01.xMax = 1f - screenForGame_RectInReal_01.xMin;

			// GUITexture border inset covering a side gap, one pixel larger on each axis; the
			// right clone is then moved to the rect's right edge.
			Rect	sizeX = new Rect(0,0,left+1,now_h+1);
			
			bordersAny_Le_Need = true;
			bordersAny_Ri_Need = true;

			if(!itLoading)
			{
				if (Borders_Use_3D)
				{
					ProcsUnityMy.ObjectAndChildren_Active(borders3d_Le_Obj, true);
					ProcsUnityMy.ObjectAndChildren_Active(borders3d_Ri_Obj, true);
				}else
				{
					bordLeft.SetActive(true);
					bordLeft.GetComponent<GUITexture>().pixelInset = sizeX;
					bordRight.SetActive(true);
					bordRight.GetComponent<GUITexture>().pixelInset = sizeX;
					MathUnityMy.Pos_X_Set(bordRight.transform, screenForGame_RectInReal_01.xMax);
				}
			}// not first
		}
		// Screen is taller than the reference, so width limits the fit. For 720x1600, zoom is
		// 720/320 = 2.25, game height is 1080 and the top gap is 260. The rect then spans y
		// 0.1625..0.8375, and Up and Do borders are needed.
		if(ar < def_ar)
		{
			ScreenForGame.screenForGame_Default_RealZoom = now_w / ScreenForGame_Default_Width;
			screenForGame_Width		= now_w;
			screenForGame_Height	= screenForGame_Default_RealZoom * ScreenForGame_Default_Height;

			top = (now_h - screenForGame_Height) / 2;
			screenForGame_RectInReal_01.yMin = top / now_h;
			screenForGame_RectInReal_01.yMax = 1f - screenForGame_RectInReal_01.yMin;

			Rect	sizeY = new Rect(0,0,now_w+1,top+1);

			bordersAny_Up_Need = true;
			bordersAny_Do_Need = true;
			
			if(!itLoading)
			{
				if (Borders_Use_3D)
				{
					ProcsUnityMy.ObjectAndChildren_Active(borders3d_Up_Obj, true);
					ProcsUnityMy.ObjectAndChildren_Active(borders3d_Do_Obj, true);
				} else
				{
					bordDown.SetActive(true);
					bordDown.GetComponent<GUITexture>().pixelInset = sizeY;
					bordUp.SetActive(true);
					bordUp.GetComponent<GUITexture>().pixelInset = sizeY;
					MathUnityMy.Pos_Y_Set(bordUp.transform, screenForGame_RectInReal_01.yMax);
				}
			} // not first

				// Rescales the orthographic camera by screen height over reference height, divided
				// by the zoom; for 720x1600 that is (1600/480)/2.25 ≈ 1.48. The size is multiplied
				// rather than set, so the result depends on its value before this call.
				cameraObj.		GetComponent<Camera>().
			orthographicSize	*= (now_h / ScreenForGame_Default_Height) / screenForGame_Default_RealZoom; 
		}
		if(!itLoading)
		{
			Borders_Do_Loading_On();
		}




		// Outside debug builds, the 4x and no-prefix debug switches are forced off.
		if(!GamePlay.DEBUG)
		{
			Textures_4x_Debug	= false;
			Textures_NX_Off_Debug	= false;
		}

		// Prefixes are recomputed from scratch on every call, including loading calls.
		screenForGame_Texture_Zoom_Prefix		= string.Empty;
		screenForGame_Texture_Zoom_Prefix_Secondary	= string.Empty;
		
		//Default ZoomPrefix 
		bool nxOn = true;
		if(Textures_NX_Off_Debug)
		{
			nxOn = false;
			Debug.Log("* ScreenForGame. Textures NX debug off.");
		}
		// Low-memory detection runs before prefixes are chosen. It runs only once, so loading
		// calls reuse the first result.
		LowMemory_Initialize();
		if(textures_2x_LowMemory_On)
		{
			Debug.Log("* ScreenForGame. Textures 2X on low memory.");
		}
		if(textures_4x_LowMemory_On)
		{
			Debug.Log("* ScreenForGame. Textures 4X on low memory.");
		}
		// Prefix by zoom: above 1 selects 2x_, and above 2.3 (or with the 4x debug switch) selects
		// 4x_ with 2x_ as secondary. So zoom 2.25 gives 2x_, zoom 2.5 gives 4x_, and zoom 1 keeps
		// the empty prefix.
		if(nxOn)
		{
			if(screenForGame_Default_RealZoom > 1)
			{
				 screenForGame_Texture_Zoom_Prefix = 
				 	screenForGame_Texture_Zoom_Prefix_Variants[screenForGame_Texture_Zoom_Prefix_Variants_2x_Index];
			};
		
			if(screenForGame_Default_RealZoom > 2.3 || Textures_4x_Debug)
			{
				Debug.Log("+ Screen: 4x");
				screenForGame_Texture_Zoom_Prefix = 
					screenForGame_Texture_Zoom_Prefix_Variants[screenForGame_Texture_Zoom_Prefix_Variants_4x_Index];
				if(ScreenForGame_Texture_4x_Optional)
				{
					screenForGame_Texture_Zoom_Prefix_Secondary = 
						screenForGame_Texture_Zoom_Prefix_Variants[screenForGame_Texture_Zoom_Prefix_Variants_2x_Index];
				}
			};
		}// nxOn

		// DPI zoom starts at 1, or at the layout zoom when the UNKNOWN flag is set. An emulated
		// DPI takes precedence over a Unity-reported one, which is read only when the
		// DefaultPlatform flag is on. Zero values leave the earlier result.
		screenForGame_DPI_RealZoom =1;
		if(ScreenForGame_UNKNOWN_DPI_RealZoom_From_ScreenZoom)
		{
			screenForGame_DPI_RealZoom = screenForGame_Default_RealZoom;
		}
		float		dpiFromUnity = 0;
		bool itIfCurrentPlatformBased = false;
		if(!itIfCurrentPlatformBased && ScreenForGame_Unity_DPI_Use___DefaultPlatform)
		{
			dpiFromUnity = (float)Screen.dpi;
		}

		if(ScreenForGame_EMULATE_DPI > 0)
		{
		    screenForGame_DPI_RealZoom = ScreenForGame_EMULATE_DPI / ScreenForGame_Default_DPI;
		    if(!itLoading)
			    Debug.Log("!! ScreenForGame_EMULATE_DPI used = " + ScreenForGame_EMULATE_DPI);
		}
		else if (dpiFromUnity > 0)
		{
		    screenForGame_DPI_RealZoom		= dpiFromUnity / ScreenForGame_Default_DPI;
		}

		// The texture swap reads the prefix chosen above, so it must come after the prefix step.
		if(!Initialize_All_Renderers_To_ScreenForGame(itLoading))
		{
			Debug.LogError("Unable to Initialize_All_Renderers_To_ScreenForGame.");
			return false;
		}

		// Picks the Classic or Levels hide setting for the current game type.
		Borders_In_GamePlay_Hide_UpDo	= GamePlay.GameIs_Var
		(
			Borders_In_GamePlay_Hide_UpDo_Classic,
			Borders_In_GamePlay_Hide_UpDo_Levels
		);

		if(!itLoading)
		{
			initialized = true;
		}

		return true;
	}



	/// <summary>
	/// Builds the resource name to load from a base name and a requested prefix. Without low
	/// memory, or for 0x_, it concatenates them; an empty or one-character prefix yields the bare
	/// name. Under 2x low memory, listed names get 2x_ and others get none. Under 4x low memory,
	/// listed names keep 2x_ or otherwise get 4x_, and unlisted 2x_ or 4x_ requests get 2x_. For
	/// example, under 4x low memory, ship_broken with 4x_ gives 4x_ship_broken. Other combinations
	/// log an error and return prefix plus name.
	/// </summary>
	public static string 	LowMemory_Filter_Nx_Generate(string name_1x_NoPref, string Nx_Prefix)
	{

		if(!textures_2x_LowMemory_On && !textures_4x_LowMemory_On)
		{
			return Nx_Prefix + name_1x_NoPref;
		}

		if(Nx_Prefix == Texture_Zoom_Prefix_0x)
		{
			return Nx_Prefix + name_1x_NoPref;
		}

		if(Nx_Prefix.Length < 2)
		{
			return name_1x_NoPref;
		}

		bool itCanUseNx = false;

		for(int i=0, iMax = (lunatronClaLev_LowMemory_TexutresCANNx_1x_Arr.Length); i<iMax; i++)
		{
			if(lunatronClaLev_LowMemory_TexutresCANNx_1x_Arr[i] == name_1x_NoPref)
			{
				itCanUseNx = true;
				break;
			}
		}

		if(textures_2x_LowMemory_On)
		{
			if(itCanUseNx)
			{
				return Texture_Zoom_Prefix_2x + name_1x_NoPref;
			}else
			{
				return name_1x_NoPref;//that 0x (no pref at all)
			}
		}

		if(textures_4x_LowMemory_On)
		{
			if(itCanUseNx)
			{
				if(Nx_Prefix == Texture_Zoom_Prefix_2x)
				{
					return Texture_Zoom_Prefix_2x + name_1x_NoPref;
				}else
				{
					return Texture_Zoom_Prefix_4x + name_1x_NoPref;
				}

			}else
			{
				if(Nx_Prefix == Texture_Zoom_Prefix_2x)
				{
					return Texture_Zoom_Prefix_2x + name_1x_NoPref;
				}
				if(Nx_Prefix == Texture_Zoom_Prefix_4x)
				{
					return Texture_Zoom_Prefix_2x + name_1x_NoPref;
				}

			}
		}//4x_Low_Mem

		Debug.LogError("LowMemory_Filter_Nx_Generate. Unknonw combination of Nx_Prefix and lowers");
		Debug.LogError("     Nx_Prefix = " + Nx_Prefix);
		Debug.LogError("     name_1x_NoPref = " + name_1x_NoPref);
		Debug.LogError("     textures_2x_LowMemory_On = " + textures_2x_LowMemory_On );
		Debug.LogError("     textures_4x_LowMemory_On = " + textures_4x_LowMemory_On );
		Debug.LogError("Returning what requested: " + Nx_Prefix + name_1x_NoPref);

		return Nx_Prefix + name_1x_NoPref;
	}


	/// <summary>
	/// Reads device RAM in MB and picks the iOS, Android or WP8 thresholds; other platforms keep 0,
	/// which disables both modes. RAM below the 2x threshold turns on 2x low memory, and the 4x
	/// threshold is checked only if that is off. For example, Android with 512 MB is not below 300
	/// but is below 600, so 4x low memory is on. Debug switches can then force either mode on, even
	/// both.
	/// </summary>
	public static void		LowMemory_Initialize()
	{
		if(lowMemory_Initialized)
		{
			return;
		}
		
		textures_2x_LowMemory_On = false;
		textures_4x_LowMemory_On = false;

		int		systemMemorySize = SystemInfo.systemMemorySize;
		Debug.Log("ScreenForGame. RAM = " + systemMemorySize);
		DebugDeviceLog.Log("ScreenForGame. RAM = " + systemMemorySize);

		int por2x = 0, por4x = 0;

		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			por2x = LowMemory_2x_Threshold_Mb_iOS;
			por4x = LowMemory_4x_Threshold_Mb_iOS;
		}
		if(Application.platform == RuntimePlatform.Android)
		{
			por2x = LowMemory_2x_Threshold_Mb_Android;
			por4x = LowMemory_4x_Threshold_Mb_Android;
		}
		if(Application.platform == RuntimePlatform.WP8Player)
		{
			por2x = LowMemory_2x_Threshold_Mb_WP8;
			por4x = LowMemory_4x_Threshold_Mb_WP8;
		}
		
		if(por2x > 0)
		{
			if(systemMemorySize < por2x)
			{
				textures_2x_LowMemory_On	=	true;
				Debug.Log("ScreenForGame. LowMemory. 2x-low. " + Application.platform +" on. RAM = " + systemMemorySize
				          +". Threshold = " + por2x);
				DebugDeviceLog.Log("ScreenForGame. LowMemory. 2x-low. " + Application.platform +" on. RAM = " + systemMemorySize
				          +". Threshold = " + por2x);
			}
		}
		
		if(!textures_2x_LowMemory_On)
		{
			if(por4x > 0)
			{
				if(systemMemorySize < por4x)
				{
					textures_4x_LowMemory_On	=	true;
					Debug.Log("ScreenForGame. LowMemory. 4x-low. " + Application.platform +" on. RAM = " + systemMemorySize
					          +". Threshold = " + por4x);
					DebugDeviceLog.Log("ScreenForGame. LowMemory. 4x-low. " + Application.platform +" on. RAM = " + systemMemorySize
					          +". Threshold = " + por4x);
				}
			}
		}//!textures_2x_LowMemory_On
		
		if(GamePlay.DEBUG && Textures_2x_LowMemory_On__Debug)
		{
			textures_2x_LowMemory_On = true;
			Debug.Log("ScreenForGame. LowMemory. 2x-low. Debug on.");
			DebugDeviceLog.Log("ScreenForGame. LowMemory. 2x-low. Debug on.");
		}
		
		if(GamePlay.DEBUG && Textures_4x_LowMemory_On__Debug)
		{
			textures_4x_LowMemory_On = true;
			Debug.Log("ScreenForGame. LowMemory. 4x-low. Debug on.");
			DebugDeviceLog.Log("ScreenForGame. LowMemory. 4x-low. Debug on.");
		}
		
		lowMemory_Initialized = true;
	}// LowMemory_Initialize


	/// <summary>
	/// Returns the first known prefix that currentName starts with and is longer than, or an empty
	/// string. When makeName_With_Prefix is given, it strips that prefix and stores the
	/// low-memory-filtered name for the requested prefix in the static RETURN field. For example,
	/// "2x_menu_big_texture" with "4x_" and no low memory returns "2x_" and stores
	/// "4x_menu_big_texture".
	/// </summary>
	public static string	ResourceName_Get_CurrentNxPrefix(string currentName, string makeName_With_Prefix = null)
	{
		ResourceName_Get_CurrentNxPrefix__RETURN__MakeName_With_Prefix_Name = null;

		string		prefixFound = string.Empty;
		foreach(string prefix in screenForGame_Texture_Zoom_Prefix_Variants)
		{
			// IndexOf limited to the first prefix.Length characters matches only at the start; the
			// length check excludes a name equal to a bare prefix.
			if(currentName.Length > prefix.Length && currentName.IndexOf(prefix, 0, prefix.Length) != -1)
			{
				prefixFound = prefix;
				break;
			}
		}

		if(makeName_With_Prefix != null)
		{
			ResourceName_Get_CurrentNxPrefix__RETURN__MakeName_With_Prefix_Name = LowMemory_Filter_Nx_Generate(
				currentName.Substring(prefixFound.Length, currentName.Length - prefixFound.Length),
				makeName_With_Prefix);
		}

		return prefixFound;
	}


	/// <summary>
	/// Strips at most one known prefix and counts it in nonDefaultResourcesCount, then applies the
	/// low-memory filter with the target prefix. Text names only log a warning and return the
	/// stripped name. For example, "2x_booktutorial" with an empty target and no low memory gives
	/// "booktutorial".
	/// </summary>
	public static string	ResourceName_To_ScreenForGame(string textureZoom_Prefix, string currentName, bool itText = false)
	{
		string		now_Name = currentName;
		foreach(string prefix in screenForGame_Texture_Zoom_Prefix_Variants)
		{
			if(now_Name.Length > prefix.Length && now_Name.IndexOf(prefix, 0, prefix.Length) != -1)
			{
				nonDefaultResourcesCount++;
				now_Name = now_Name.Substring(prefix.Length, now_Name.Length - prefix.Length);
				break;
			}
		}

		if(itText)
		{
			Debug.LogWarning("ScreenForGame. ResourceName_To_ScreenForGame. Text is anoher way allredy. Why itText==true?");
		}else
		{
			now_Name = LowMemory_Filter_Nx_Generate(now_Name, textureZoom_Prefix);
		}

		return now_Name;
	}


	/// <summary>
	/// Uses the prefix chosen by Initialize.
	/// </summary>
	public static string	ResourceName_To_ScreenForGame(string currentName, bool itText = false)
	{
		return ResourceName_To_ScreenForGame(screenForGame_Texture_Zoom_Prefix, currentName, itText);
	}


	/// <summary>
	/// Gathers the Renderer's shared-material main texture and the GUITexture texture, so at most
	/// two entries; an entry that is not a Texture2D becomes null in the result.
	/// </summary>
	public static Texture2D[]	GameObject_To_ScreenForGame_One_CollectTextures(GameObject obj)
	{
		ArrayList	textures = new ArrayList();

		if((bool)obj.GetComponent<Renderer>()
			&& (bool)obj.GetComponent<Renderer>().sharedMaterial
			&& (bool)obj.GetComponent<Renderer>().sharedMaterial.mainTexture)
		{
			textures.Add(obj.GetComponent<Renderer>().sharedMaterial.mainTexture);
		}

		if((bool)obj.GetComponent<GUITexture>() && (bool)obj.GetComponent<GUITexture>().texture)
		{
			textures.Add(obj.GetComponent<GUITexture>().texture);
		}

		Texture2D[]	result = new Texture2D[textures.Count];
		for(int i=0; i<textures.Count; i++)
		{
			result[i] = textures[i] as Texture2D;
		}
		return result;
	}


	/// <summary>
	/// Reloads the textures of one object under the requested prefix. Returns true when nothing
	/// needs doing or the swap worked, and false on a missing texture or an inconsistent tweak
	/// setup. GUITexture textures are swapped only when the flag asks for it.
	/// </summary>
	private static bool	GameObject_To_ScreenForGame_One_Final(GameObject obj, string textureZoom_Prefix,
		bool guiTexture_Also_EditorOrLoadUnload, bool loadUnloadTweak_Then_Skip = false)
	{
		// With loadUnloadTweak_Then_Skip, objects listed in a parent LoadUnloadTweak's finder are
		// left alone. The exception is when its head unloads only when disabled by TweakMy and is
		// not yet disabled.
		if(loadUnloadTweak_Then_Skip)
		{
			LoadUnloadTweak luTweak = ProcsUnityMy.Component_Get_InParents_CBR(obj, typeof(LoadUnloadTweak), true) as LoadUnloadTweak;
			if((bool)luTweak)
			{
				if(!luTweak.finder_Obj_WithTypesForNx)
				{
					Debug.LogError("ScreenForGame. Found LoadUnloadTweak in parents but it not iniitalized. luTweak = "
						+ DebugMy.Hier(luTweak) + ". obj for Nx = " + DebugMy.Hier(obj)
						+ ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
					return false;
				}

				if(luTweak.finder_Obj_WithTypesForNx.IndexOf_GameObject(obj) >= 0)
				{
					bool notSkip = false;
					if(luTweak.head.onlyUnload_If_DisabledBy_TweakMy && !luTweak.head.onlyUnload_TweakMy_Disabled)
					{
						notSkip = true;
					}
					if(!notSkip)
					{
						return true;
					}
				}
			}
		}

		// A ScreenTweak can keep the object on its current textures for any prefix other than 0x_
		// when its TweakMy does not match the current game.
		ScreenTweak		scrTwi = ScreenTweak.Get(obj, true);
		if((bool)scrTwi && scrTwi.Nx_OtherThan_0x_Off_If_TweakMy
			&& textureZoom_Prefix != screenForGame_Texture_Zoom_Prefix_0x_String)
		{
			TweakMy		twi = TweakMy.Get(obj, false);
			if(!(bool)twi)
			{
				Debug.LogError("ScreenForGame. !twi for Nx_OtherThan_0x_Off_If_TweakMy. obj = " + DebugMy.Hier(obj)
					+ ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return false;
			}
			if(!twi.GameIs_This(default(TweakMy.Params), false, true, false))
			{
				return true;
			}
		}

		if((bool)obj.GetComponent<Renderer>() && (bool)obj.GetComponent<Renderer>().sharedMaterial)
		{
			if((bool)obj.GetComponent<Renderer>().sharedMaterial.mainTexture)
			{
				// JPG_As_BYTES objects remember their first texture name in the ScreenTweak. Later
				// passes start from that stored name instead of the loaded texture's name, and a
				// successful load stores the new name.
				string		orig	= obj.GetComponent<Renderer>().sharedMaterial.mainTexture.name;
				bool		asBytes	= false;
				ScreenTweak_TextureFormat	textureFormat = ScreenTweak_TextureFormat.Bits_24;
				if((bool)scrTwi && scrTwi.JPG_As_BYTES)
				{
					asBytes			= scrTwi.JPG_As_BYTES;
					textureFormat	= scrTwi.JPG_As_BYTES_PreferredFormat;
					if(scrTwi.JPG_As_BYTES_AllreadyLoadedInNx)
					{
						orig = scrTwi.JPG_As_BYTES_Name;
					}else
					{
						scrTwi.JPG_As_BYTES_AllreadyLoadedInNx = true;
						scrTwi.JPG_As_BYTES_Name = orig;
					}
				}

				// Loads only when the name's current prefix differs from the requested one; the
				// name to load comes from the static field the call just set. Names that
				// MoveAssets reports as removed are skipped.
				if(ResourceName_Get_CurrentNxPrefix(orig, textureZoom_Prefix) != textureZoom_Prefix)
				{
					string		name_With_Prefix = ResourceName_Get_CurrentNxPrefix__RETURN__MakeName_With_Prefix_Name;
					if(!MoveAssets.Name_Is_Removed(name_With_Prefix))
					{
						Texture	t = ProcsUnityMy.Resources_Load(name_With_Prefix, asBytes, textureFormat) as Texture;
						if(!(bool)t)
						{
							Debug.LogError("GameObject_To_ScreenForGame. Can't load texture = "
								+ name_With_Prefix + ". Obj=" + DebugMy.Hier(obj)
								+ ". Check - if there is other resource with same name.");
							return false;
						}
						// Byte-loaded textures go into the renderer's own material instance; other
						// textures replace the shared material's texture, which every renderer
						// using that material sees.
						if(asBytes)
						{
							obj.GetComponent<Renderer>().material.mainTexture = t;
							scrTwi.JPG_As_BYTES_Name = name_With_Prefix;
						}else
						{
							obj.GetComponent<Renderer>().sharedMaterial.mainTexture = t;
						}
					}
				}
			}else
			{
				Debug.LogWarning("GameObject_To_ScreenForGame. No mainTexture in obj.renderer.sharedMaterial. obj = " + DebugMy.Hier(obj));
			}
		}//renderer

		if(guiTexture_Also_EditorOrLoadUnload && (bool)obj.GetComponent<GUITexture>())
		{
			if((bool)obj.GetComponent<GUITexture>().texture)
			{
				string		orig	= obj.GetComponent<GUITexture>().texture.name;
				if(ResourceName_Get_CurrentNxPrefix(orig, textureZoom_Prefix) != textureZoom_Prefix)
				{
					string		name_With_Prefix = ResourceName_Get_CurrentNxPrefix__RETURN__MakeName_With_Prefix_Name;
					if(!MoveAssets.Name_Is_Removed(name_With_Prefix))
					{
						Texture	t = ProcsUnityMy.Resources_Load(name_With_Prefix, false, ScreenTweak_TextureFormat.Bits_24) as Texture;
						if(!(bool)t)
						{
							Debug.LogError("GameObject_To_ScreenForGame. Can't load texture = "
								+ name_With_Prefix + ". Obj=" + DebugMy.Hier(obj)
								+ ". Check - if there is other resource with same name.");
							return false;
						}
						obj.GetComponent<GUITexture>().texture = t;
					}
				}
			}else
			{
				Debug.LogWarning("GameObject_To_ScreenForGame. No texture in guiTexture. obj = " + DebugMy.Hier(obj));
			}
		}

		return true;
	}


	/// <summary>
	/// Applies the single-object swap to obj alone with selfOnly, or otherwise to obj and every
	/// descendant, inactive ones included, stopping at the first failure.
	/// </summary>
	public static bool	GameObject_To_ScreenForGame(GameObject obj, string textureZoom_Prefix,
		bool guiTexture_Also_EditorOrLoadUnload, bool selfOnly = false, bool loadUnloadTweak_Then_Skip = false)
	{
		if(selfOnly)
		{
			return GameObject_To_ScreenForGame_One_Final(obj, textureZoom_Prefix,
				guiTexture_Also_EditorOrLoadUnload, loadUnloadTweak_Then_Skip);
		}

		Component[] children = obj.GetComponentsInChildren(typeof(Transform), true);
		if(children == null)
		{
			return true;
		}

		foreach(Transform transf in children)
		{
			if(!GameObject_To_ScreenForGame_One_Final(transf.gameObject, textureZoom_Prefix,
				guiTexture_Also_EditorOrLoadUnload, loadUnloadTweak_Then_Skip))
				return false;
		}
		return true;
	}


	/// <summary>
	/// Convenience overload: current prefix, no GUITexture swap, all descendants and no
	/// LoadUnloadTweak skipping.
	/// </summary>
	public static bool	GameObject_To_ScreenForGame(GameObject obj)
	{
		return GameObject_To_ScreenForGame(obj, screenForGame_Texture_Zoom_Prefix, false, false, false);
	}


	/// <summary>
	/// A loading call walks all top visible objects without LoadUnloadTweak skipping. Otherwise it
	/// walks LoadUnloadSystem's top transforms, which must already exist, and skips
	/// LoadUnloadTweak-managed objects. GUITexture textures are not swapped here; the GUIPanel
	/// methods load those.
	/// </summary>
	public static bool	Initialize_All_Renderers_To_ScreenForGame(bool itLoading = false)
	{
		ArrayList	topTransforms = null;
		bool		loadUnloadTweak_Then_Skip = true;
		if(itLoading)
		{
			topTransforms = ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs();
			loadUnloadTweak_Then_Skip = false;
		}else
		{
			if(LoadUnloadSystem.topTransforms_List == null)
			{
				Debug.LogError("Initialize_All_Renderers_To_ScreenForGame. No LoadUnloadSystem.topTransforms_List. Initialized?");
				return false;
			}
			topTransforms = LoadUnloadSystem.topTransforms_List;
		}

		foreach(Transform transf in topTransforms)
		{
			if(!GameObject_To_ScreenForGame(transf.gameObject, screenForGame_Texture_Zoom_Prefix, false, false, loadUnloadTweak_Then_Skip))
			{
				Debug.LogError("Initialize_All_Renderers_To_ScreenForGame. Can't GameObject_To_ScreenForGame Obj=" + transf.gameObject.name);
				if((bool)transf.gameObject.transform.parent)
				{
					Debug.LogError("        Parent = " + transf.gameObject.transform.parent.name);
				}
				return false;
			}
		}
		return true;
	}


	/// <summary>
	/// Positions a GUI object given in 0..1 reference coordinates. ScreenTweak alignment takes over
	/// when it applies; otherwise the position is mapped into the game rect, unless
	/// screenBorders_GUI_Not keeps it unchanged. For example, with the rect at x 0.25..0.75, x 1
	/// becomes 1*0.5 + 0.25 = 0.75.
	/// </summary>
	public static void	Pos_01_To_ScreenForGame(GameObject objAsPanel, bool itGUIPanel, GameObject obj)
	{
		Vector3 pos = obj.transform.position;

		
		ScreenTweak		scrTwi = ScreenTweak.Get(obj, true);
		bool			screenBorders_GUI_Not = false;

		if((bool)scrTwi)
		{
			screenBorders_GUI_Not	= scrTwi.screenBorders_GUI_Not;
		}

		bool scrTwi_AlignDo = false;
		if((bool)scrTwi)
		{
			scrTwi_AlignDo	= Pos_01_To_ScreenForGame_AlignDo(objAsPanel, itGUIPanel, scrTwi, obj);
		}

if(!scrTwi_AlignDo)
{
	if(screenForGame_RectInReal_01.width != 1)
	{
		if(screenBorders_GUI_Not)
		{
		}else
		{
			pos.x = pos.x * screenForGame_RectInReal_01.width + screenForGame_RectInReal_01.xMin;
		}
	}

	if(screenForGame_RectInReal_01.height != 1)
	{
		if(screenBorders_GUI_Not)
		{
		}else
		{
			pos.y = pos.y * screenForGame_RectInReal_01.height + screenForGame_RectInReal_01.yMin;
		}
	}
	obj.transform.position = pos;
}//not..._AlignDo


		// invisibleForever_After_Start blanks the object's text and texture after it has been
		// positioned.
		if((bool)scrTwi)
		{
			if(scrTwi.invisibleForever_After_Start)
			{
				if((bool)obj.GetComponent<GUIText>())
				{
					obj.GetComponent<GUIText>().text = string.Empty;
				}
				if((bool)obj.GetComponent<GUITexture>())
				{
					obj.GetComponent<GUITexture>().texture = null;
				}
			}
		}
	}// Pos_01_To_ScreenForGame 


	/// <summary>
	/// Moves obj so that its distance to a screen edge or centre, measured in the 320x480 layout,
	/// is kept on the real screen, optionally scaled by DPI or layout zoom. Returns true only when
	/// an alignment or same-shift set the position; false makes the caller fall back to game-rect
	/// mapping. The applied delta is recorded on the ScreenTweak for same-shift followers.
	/// </summary>
	public static bool	Pos_01_To_ScreenForGame_AlignDo(GameObject objAsPanel, bool itGUIPanel,
		ScreenTweak scrTwi, GameObject obj)
	{
		bool wasAnyAlign = false;
		if(!scrTwi)
		{
			Debug.LogError("ScreenForGame. !scrTwi. obj = " + DebugMy.Hier(obj)
				+ ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
			return wasAnyAlign;
		}

		if(scrTwi.log_Screen_Align)
		{
			Debug.Log("--------- Screen Align: " + DebugMy.Hier(obj));
		}
		bool itIs_ScrTwi_Align = false;
		itIs_ScrTwi_Align = scrTwi.screen_Align_Left;
		itIs_ScrTwi_Align = scrTwi.screen_Align_Right || itIs_ScrTwi_Align;
		itIs_ScrTwi_Align = scrTwi.screen_Align_X_Center || itIs_ScrTwi_Align;

		itIs_ScrTwi_Align = scrTwi.screen_Align_Up || itIs_ScrTwi_Align;
		itIs_ScrTwi_Align = scrTwi.screen_Align_Down || itIs_ScrTwi_Align;
		itIs_ScrTwi_Align = scrTwi.screen_Align_Y_Center || itIs_ScrTwi_Align;

		// Same-shift copies another ScreenTweak's result. It must not be combined with other
		// alignment flags, and its source must already be shifted, which GUIPanel_To_ScreenForGame
		// arranges by running same-shift objects in a second pass. DirectSet copies the source's x
		// and y but keeps obj's z; otherwise the source's delta is added.
		if(scrTwi.screen_Align_SameShift)
		{
			if(itIs_ScrTwi_Align)
			{
				Debug.LogError("ScreenForGame. screen_Align_SameShift,"
					+ " but also Le-Ri-etc align. Not right. obj = " + DebugMy.Hier(obj)
					+ ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return false;
			}

			if(!scrTwi.screen_Align_SameShift_ScrTwi)
			{
				Debug.LogError("ScreenForGame. screen_Align_SameShift,"
					+ " but no screen_Align_SameShift_ScrTwi. Not right. obj = " + DebugMy.Hier(obj)
					+ ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return false;
			}

			if(!scrTwi.screen_Align_SameShift_ScrTwi.screen_Align_Shift_Was)
			{
				Debug.LogError("ScreenForGame. screen_Align_SameShift,"
					+ " but scrTwi.screen_Align_SameShift_ScrTwi not shifted yet. Not right."
					+ " scrTwi.screen_Align_SameShift_ScrTwi = "
					+ DebugMy.Hier(scrTwi.screen_Align_SameShift_ScrTwi)
					+ ". obj = " + DebugMy.Hier(obj)
					+ ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return false;
			}

			if(scrTwi.screen_Align_SameShift_DirectSet)
			{
				Vector3 direct = scrTwi.screen_Align_SameShift_ScrTwi.transform.position;
				direct.z = obj.transform.position.z;
				obj.transform.position = direct;
				if(scrTwi.log_Screen_Align)
				{
					Debug.Log("       screen_Align_SameShift.  Direct set.");
				}
			}else
			{
				scrTwi.screen_Align_Shift_Was = true;
				scrTwi.screen_Align_Shift_Was_Vector3_Delta =
					scrTwi.screen_Align_SameShift_ScrTwi.screen_Align_Shift_Was_Vector3_Delta;
				obj.transform.position += scrTwi.screen_Align_Shift_Was_Vector3_Delta;
				if(scrTwi.log_Screen_Align)
				{
					Debug.Log("       screen_Align_SameShift.  Delta = "
						+ StrMy.Vector3_ToString(scrTwi.screen_Align_Shift_Was_Vector3_Delta));
				}
			}
			return true;
		}

		if(itIs_ScrTwi_Align == false)
		{
			if(scrTwi.log_Screen_Align)
			{
				Debug.Log("       No screen_Align_Xxx set. Just exit.");
			}
			return wasAnyAlign;
		}

		// The rect comes from obj's own GUITexture, or from the GUITexture on its GUI_Element's
		// act child. r is the current, already zoomed inset, and r_Initial is the inset recorded
		// before scaling.
		Rect r = new Rect();
		Rect r_Initial = new Rect();
		if((bool)obj.GetComponent<GUITexture>())
		{
			r = obj.GetComponent<GUITexture>().pixelInset;
			r_Initial = scrTwi.pixelInset_Inital;
		}else
		{
			GUI_Element guiEle = GUI_Element.Get(obj, false);
			if(!(bool)guiEle)
			{
				Debug.LogError("ScreenForGame. No guiTexture and no GUI_Element. obj = "
					+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return wasAnyAlign;
			}
			
			GameObject	actObj  = guiEle.act;

			if(!(bool)actObj)
			{
				actObj = ProcsUnityMy.Object_Find_In_Children(obj, "act", true);
				if(!(bool)actObj)
				{
					Debug.LogError("ScreenForGame. No guiTexture and !guiEle.act. obj = "
						+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
					return wasAnyAlign;
				}
			}

			if(!(bool)actObj.GetComponent<GUITexture>())
			{
				Debug.LogError("ScreenForGame. No guiTexture and !guiEle.act.guiTexture. obj = "
					+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return wasAnyAlign;
			}
			
			ScreenTweak		scrTwi_Act = ScreenTweak.Get(actObj, true);
			if(!(bool)scrTwi_Act)
			{
				Debug.LogError("ScreenForGame. No ScreenTweak in 'act' of guiEle. obj = "
					+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
				return wasAnyAlign;
			}

			// The act child must be scaled first so that r holds zoomed pixels; it is processed
			// here if it is not done yet.
			if(!scrTwi_Act.nxGUI_Done)
			{
				GUIPanel_To_ScreenForGame_OneElement(objAsPanel, itGUIPanel, scrTwi_Act.transform);
				if(!scrTwi_Act.nxGUI_Done)
				{
					Debug.LogError("ScreenForGame. ScreenTweak in 'act' of guiEle and NOT nxGUI_Done. Why?"
						+ " May be need write more source code to. obj = "
						+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
					return wasAnyAlign;
				}
			}

			r = actObj.GetComponent<GUITexture>().pixelInset;
			r_Initial = scrTwi_Act.pixelInset_Inital;

			if(scrTwi.log_Screen_Align)
			{
				Debug.Log("     Rect from 'act': " + DebugMy.Hier(actObj));
			}
		}

		if(scrTwi.log_Screen_Align)
		{
			Debug.Log("     *** Rect");
			Debug.Log("         r_Initial = " + r_Initial);
			Debug.Log("         now_R = " + r);
		}

		// The alignment math assumes an inset centred on the position, such as width 32 with xMin
		// -16.
		if(r_Initial.xMin != -(r_Initial.width / 2))
		{
			Debug.LogError("ScreenForGame. texture not centered in. obj = "
				+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
			return wasAnyAlign;
		}

		if(r_Initial.yMin != -(r_Initial.height / 2))
		{
			Debug.LogError("ScreenForGame. texture not centered in. obj = "
				+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
			return wasAnyAlign;
		}

		// Converts the 0..1 position to reference pixels and measures the gaps to each edge and to
		// the centre. For example, x 0.1 gives 32 px, and with inset xMin -16 the left gap is 16.
		Vector3 pos_Initial = obj.transform.position;
		pos_Initial.x *= ScreenForGame_Default_Width;
		pos_Initial.y *= ScreenForGame_Default_Height;

		float pixAbs_Left_Init	= pos_Initial.x + r_Initial.xMin;
		float pixAbs_Right_Init	= ScreenForGame_Default_Width - (pos_Initial.x + r_Initial.xMax);
		float pixAbs_X_Center_Init = ScreenForGame_Default_Width/2 - pos_Initial.x;

		float pixAbs_Up_Init	= ScreenForGame_Default_Height - (pos_Initial.y + r_Initial.yMax);
		float pixAbs_Down_Init	= pos_Initial.y + r_Initial.yMin;
		float pixAbs_Y_Center_Init = ScreenForGame_Default_Height/2 - pos_Initial.y;

		if(scrTwi.log_Screen_Align)
		{
			Debug.Log("     *** pixCenter_Initial = " + pos_Initial);
			Debug.Log("           pixAbs_Left_Init = " + pixAbs_Left_Init);
			Debug.Log("           pixAbs_Right_Init = " + pixAbs_Right_Init);
			Debug.Log("           pixAbs_Up_Init = " + pixAbs_Up_Init);
			Debug.Log("           pixAbs_Down_Init = " + pixAbs_Down_Init);
		}

		// dpiZoom multiplies the reference gaps; with both flags the two zooms multiply, and with
		// neither it stays 1.
		float dpiZoom = 1;
		if(scrTwi.screen_Align_DPI)
		{
			dpiZoom *= screenForGame_DPI_RealZoom;
		}
		if(scrTwi.screen_Align_RealZoom)
		{
			dpiZoom *= screenForGame_Default_RealZoom;
		}
		if(scrTwi.log_Screen_Align)
		{
			Debug.Log("     *** dpiZoom + realzoom = " + dpiZoom);
			Debug.Log("            screen_Align_DPI = " + scrTwi.screen_Align_DPI);
			Debug.Log("                ScreenForGame.screenForGame_DPI_RealZoom = " + screenForGame_DPI_RealZoom);
			Debug.Log("            screen_Align_RealZoom = " + scrTwi.screen_Align_RealZoom);
			Debug.Log("                ScreenForGame.screenForGame_Default_RealZoom = " + screenForGame_Default_RealZoom);
		}
		Vector3 pos_Init_Mult_NxParams = pos_Initial;
		pos_Init_Mult_NxParams.x *= dpiZoom;
		pos_Init_Mult_NxParams.y *= dpiZoom;

		Vector3 now_PixCenter = pos_Init_Mult_NxParams;
		
		// Each flag replaces the coordinate it controls, so if several flags on one axis are set,
		// the last in order wins. For example, Left with gap 16, dpiZoom 2 and zoomed width 64
		// gives 0 + 2*16 + 32 = 64 px.
		if(scrTwi.screen_Align_Left)
		{
			now_PixCenter.x = Screen_X_Min + (dpiZoom * pixAbs_Left_Init + r.width/2);
			wasAnyAlign = true;
		}
		if(scrTwi.screen_Align_Right)
		{
			now_PixCenter.x = Screen_X_Max - (dpiZoom * pixAbs_Right_Init + r.width/2);
			wasAnyAlign = true;
		}
		if(scrTwi.screen_Align_X_Center)
		{
			// Centre alignment uses the real screen centre, not the emulated bounds.
			now_PixCenter.x = Screen.width/2f - dpiZoom * pixAbs_X_Center_Init;
			wasAnyAlign = true;
		}

		if(scrTwi.screen_Align_Up)
		{
			now_PixCenter.y = Screen_Y_Max - (dpiZoom * pixAbs_Up_Init + r.height/2);
			wasAnyAlign = true;
		}
		if(scrTwi.screen_Align_Down)
		{
			now_PixCenter.y = Screen_Y_Min + (dpiZoom * pixAbs_Down_Init + r.height/2);
			wasAnyAlign = true;
		}
		if(scrTwi.screen_Align_Y_Center)
		{
			now_PixCenter.y = Screen.height/2f - dpiZoom * pixAbs_Y_Center_Init;
			wasAnyAlign = true;
		}

		if(scrTwi.screen_Align_DPI && !wasAnyAlign)
		{
			Debug.LogError("ScreenForGame. scrTwi.screen_Align_DPI but was no wasAnyAlign. obj = "
				+ DebugMy.Hier(obj) + ". [ScreenForGame. " + MethodBase.GetCurrentMethod().Name + "]");
			return wasAnyAlign;
		}

		if(scrTwi.log_Screen_Align)
		{
			Debug.Log("     *** now_PixCenter = " + now_PixCenter);
		}

		if(wasAnyAlign)
		{
			// Converts back to 0..1 over the usable size, so 64 px on a 1024-wide screen gives
			// 0.0625; the delta from the old position is stored for same-shift followers.
			Vector3 now_01 = now_PixCenter;
			now_01.x /= Screen_Width;
			now_01.y /= Screen_Height;

			scrTwi.screen_Align_Shift_Was = true;
			scrTwi.screen_Align_Shift_Was_Vector3_Delta = now_01 - obj.transform.position;
			if(scrTwi.log_Screen_Align)
			{
				Debug.Log("     *** screen_Align_Shift_Was_Vector3_Delta = "
					+ StrMy.Vector3_ToString(scrTwi.screen_Align_Shift_Was_Vector3_Delta));
				Debug.Log("            pos (now) = " + StrMy.Vector3_ToString(now_01));
				Debug.Log("            obj.transform.position (was) = "
					+ StrMy.Vector3_ToString(obj.transform.position));
			}
			obj.transform.position = now_01;
		}

		return wasAnyAlign;
	}//Pos_01_To_ScreenForGame_AlignDo


	/// <summary>
	/// Scales one GUI object to the real screen once. A GUITexture inset is multiplied by the
	/// layout zoom, or by the DPI zoom with screen_Scale_DPI, and its texture is reloaded under the
	/// current prefix. A dynamic GUIText font size and pixel offset are multiplied by the layout
	/// zoom, then the object is positioned. nxGUI_Done on the ScreenTweak marks completion; any
	/// early return leaves it unset, so a later call processes the object again.
	/// </summary>
	public static void	GUIPanel_To_ScreenForGame_OneElement(GameObject objAsPanel, bool itGUIPanel,
		Transform transf)
	{
		GameObject	panelObj = objAsPanel;

		TweakMy		tm		= TweakMy.Get(transf.gameObject, true);
		ScreenTweak scrTwi	= ScreenTweak.Get(transf.gameObject, true);
		if((bool)scrTwi)
		{
			scrTwi.Initialize();
		}

		if((bool)scrTwi)
		{
			if(scrTwi.nxGUI_Done)
			{
				return;
			}
		}

		bool	childrenOf_Guv_Panel	= false;

		bool	itGUIElement			= false;

		bool	itSub_To_GUIPanel		= false;
		// Children of a GUI_Element that has standard children, other than direct panel children,
		// are scaled here but not positioned.
		if((bool)transf.parent)
		if(transf.parent != panelObj.transform)
		{
			GUI_Element guiElement_Of_Parent	=	transf.parent.GetComponent(typeof(GUI_Element)) as GUI_Element;

			if((bool)guiElement_Of_Parent)
			{
				guiElement_Of_Parent.Initialize();
				if(guiElement_Of_Parent.has_Standard_Children)
				{
					childrenOf_Guv_Panel	= true;
				}
			}
		}

		if((bool)tm)
		{
			if(tm.guiPanel_Sub_Panel)
			{
				itSub_To_GUIPanel	= true;
			}
		}

		GUITexture	guiTexture		= transf.gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		if((bool)guiTexture)
		{
			itGUIElement = true;
			
			if(itGUIPanel)
			if(transf.gameObject == panelObj)
			{
				Debug.LogError("GUI_Element. Initialize_As_Panel_Try. guiTexture in main panel. OK? obj="
					+ DebugMy.Hier(panelObj));
				return;
			}
			
			if(itSub_To_GUIPanel)
			if(transf.gameObject == panelObj)
			{
				Debug.LogError("GUI_Element. Initialize_As_Panel_Try. guiTexture in subPanel. OK? obj="
					+ DebugMy.Hier(panelObj));
				return;
			}
			
			bool itGuiTexture_Uncentered = false;
			if((bool)tm)
			{
				itGuiTexture_Uncentered = tm.guiTexture_Uncentered;
			}

			// Unless the TweakMy marks it uncentred, the inset must be centred on the position,
			// because scaling each edge about zero keeps it centred.
			if(!itGuiTexture_Uncentered)
			{
				
				if(guiTexture.pixelInset.xMin * -1 != guiTexture.pixelInset.width / 2)
				{
					Debug.LogError("GUI_Element. Initialize_As_Panel_Try. guiTexture is not centered by X. obj="
						+ DebugMy.Hier(guiTexture));
					return;
				}
				if(guiTexture.pixelInset.yMin * -1 != guiTexture.pixelInset.height / 2)
				{
					Debug.LogError("GUI_Element. Initialize_As_Panel_Try. guiTexture is not centered by Y. obj="
						+ DebugMy.Hier(guiTexture));
					return;
				}
			}

			float zoom = screenForGame_Default_RealZoom;
			if((bool)scrTwi)
			{
				if(scrTwi.screen_Scale_DPI)
				{
					zoom = screenForGame_DPI_RealZoom;
				}
			}
			// Scaling every edge keeps a centred inset centred: (-16,-16,32,32) at zoom 1.5
			// becomes (-24,-24,48,48).
			Rect pixelInsetRect	 = guiTexture.pixelInset;
			pixelInsetRect.xMin	*= zoom;
			pixelInsetRect.xMax	*= zoom;
			pixelInsetRect.yMin	*= zoom;
			pixelInsetRect.yMax	*= zoom;
			guiTexture.pixelInset = pixelInsetRect;

			if((bool)guiTexture.texture)
			{
				string	now_Name		= ResourceName_To_ScreenForGame(guiTexture.texture.name);

				if(!MoveAssets.Name_Is_Removed(now_Name))
				{
					Texture t		= ProcsUnityMy.Resources_Load(now_Name, false, ScreenTweak_TextureFormat.Bits_24) as Texture;
					if(!(bool)t)
					{
						Debug.LogError("GUI_Element. Initialize_As_Panel_Try. Can't load texture = "
							+ now_Name + ". Obj=" + guiTexture.gameObject.name
							+ ". Check - if there is other resource with same name.");
						if((bool)guiTexture.gameObject.transform.parent)
						{
							Debug.LogError("        Parent = " + guiTexture.gameObject.transform.parent.name);
						}

						return;
					}
					guiTexture.texture = t;
				}//not removed
			}//need
		}//guiTexture

		guiTexture						= null;
		GUIText		guiText				= transf.gameObject.GetComponent(typeof(GUIText)) as GUIText;
		if((bool)guiText)
		{
			itGUIElement = true;
            if(itGUIPanel)
			if(transf.gameObject == panelObj)
			{
				Debug.LogError("GUI_Element. Initialize_As_Panel_Try. guiText in main panel. OK? obj="
					+ DebugMy.Hier(panelObj));
				return;
			}
			
			if(itSub_To_GUIPanel)
			if(transf.gameObject == panelObj)
			{
				Debug.LogError("GUI_Element. Initialize_As_Panel_Try. guiText in subPanel. OK? obj="
					+ DebugMy.Hier(panelObj));
				return;
			}

			if((bool)guiText.font)
			{
				bool isDynamicFont = true;
				isDynamicFont = guiText.font.dynamic;
				if(isDynamicFont)
				{
					// Dynamic font sizes are floored, so 13 at zoom 1.5 becomes 19; a
					// LanguageSwitcher on the object receives the same zoom.
					float fontSize = guiText.fontSize * screenForGame_Default_RealZoom;
					guiText.fontSize = Mathf.FloorToInt(fontSize);

					LanguageSwitcher langS	= LanguageSwitcher.Get(guiText.gameObject, true);
					if((bool)langS)
					{
						langS.Nx_Upply(screenForGame_Default_RealZoom);
					}

				}else
				{
					Debug.LogError("GUI_Element Initialize_As_Panel_Try. Static font found. It deprecated. obj = "
						+ DebugMy.Hier(panelObj) + ". [GUI_Element. ]");

					Debug.LogError("NOT DONE FOR THIS LanguageSwitch NOT DONE FOR THIS");

					
					// Static fonts are reloaded by name. ResourceName_To_ScreenForGame is told
					// this is text, so it only strips a known prefix and applies no new one.
					string		now_Name		= ResourceName_To_ScreenForGame(guiText.font.name, true);
					Font	f				= ProcsUnityMy.Resources_Load(now_Name, false, ScreenTweak_TextureFormat.Bits_24) as Font;
					if(!(bool)f)
					{
						Debug.LogError("GUI_Element. Initialize_As_Panel_Try. Can't load font = "
							+ now_Name + ". Obj=" + guiText.gameObject.name
							+ ". Check - if there is other resource with same name.");
						if((bool)guiText.gameObject.transform.parent)
						{
							Debug.LogError("        Parent = " + guiText.gameObject.transform.parent.name);
						}

						return;
					}
					
					guiText.font = f;
					guiText.material = f.material;
					
					GUIText_Color txColor = transf.gameObject.
																			GetComponent(typeof(GUIText_Color)) as GUIText_Color;
					if((bool)txColor)
					{
						txColor.Color_Update();
					}
				}//static -> load
			}

			// Pixel offsets always use the layout zoom, even when the texture inset used the DPI
			// zoom.
			Vector2	zoomedPixelOffset	 = guiText.pixelOffset;
			zoomedPixelOffset.x	*= screenForGame_Default_RealZoom;
			zoomedPixelOffset.y	*= screenForGame_Default_RealZoom;
			guiText.pixelOffset = zoomedPixelOffset;

		}

		// Panel roots are not moved and must sit at x,y 0, and sub-panels are not moved either.
		// Other objects in panels, and standalone GUI elements, are positioned unless a parent
		// with standard children handles them.
		if(itGUIPanel || itSub_To_GUIPanel)
		{
			if(transf.gameObject == panelObj || itSub_To_GUIPanel)
			{
				if(!itSub_To_GUIPanel)
				{
					if(transf.position.x != 0 || transf.position.y != 0)
					{
						Debug.LogError("GUI_Element. Initialize_As_Panel_Try. Panel (x,y) position is not zero."
						+ " OK? transf.position.x = " + transf.position.x 
						+ ". transf.position.y = " + transf.position.y 
						+ ". obj=" + DebugMy.Hier(panelObj));
						return;
					}
				}
				
			}else if(!childrenOf_Guv_Panel)
			{
				Pos_01_To_ScreenForGame(objAsPanel, itGUIPanel, transf.gameObject);
			}
		}else if(itGUIElement)
		{
			if(!childrenOf_Guv_Panel)
			Pos_01_To_ScreenForGame(objAsPanel, itGUIPanel, transf.gameObject);
		}

		if((bool)scrTwi)
		{
			scrTwi.nxGUI_Done = true;
		}
	}//GUIPanel_To_ScreenForGame_OneElement()


	/// <summary>
	/// Processes every object under a panel, the panel itself included; the panel must be a root or
	/// a child of GamePlay.cameraTr. Objects without same-shift run first, so when the second pass
	/// handles same-shift objects, sources inside this panel have already stored their shift.
	/// </summary>
	public static void	GUIPanel_To_ScreenForGame(GameObject objAsPanel, bool itGUIPanel)
	{
		GameObject	panelObj = objAsPanel;
		
		if(panelObj.transform.parent)
		if(panelObj.transform.parent != GamePlay.cameraTr)
		{
			Debug.LogError("GUI_Element. Initialize_As_Panel_Try. panel with parent. name="
				+ panelObj.name + ". Parent = " + panelObj.transform.parent.name);
			return;
		}
		
		Component[] foos = panelObj.GetComponentsInChildren(typeof(Transform),true);
		
		if (foos == null)
		{
			Debug.LogError("GUI_Element. Initialize_As_Panel_Try. No children found in: "
				+ panelObj.name);
			return;
		}
		
		foreach(Transform transf in foos)
		{
			ScreenTweak	scrTwi	= ScreenTweak.Get(transf.gameObject, true);
			if((bool)scrTwi)
			if(scrTwi.screen_Align_SameShift)
			{
				continue;
			}
			GUIPanel_To_ScreenForGame_OneElement(objAsPanel, itGUIPanel, transf);
		}
		foreach(Transform transf in foos)
		{
			ScreenTweak	scrTwi	= ScreenTweak.Get(transf.gameObject, true);
			if(!(bool)scrTwi)
			{
				continue;
			}
			if(!scrTwi.screen_Align_SameShift)
			{
				continue;
			}
			GUIPanel_To_ScreenForGame_OneElement(objAsPanel, itGUIPanel, transf);
		}
	}//GUIPanel_To_ScreenForGame()
}
