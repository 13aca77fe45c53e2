using System;
using System.Reflection;

using UnityEngine;

// Per-object settings for ScreenForGame: Nx textures, jpg kept as bytes, GUI align to screen edges.
public class ScreenTweak : BaseMono
{
	public static bool	Log_Console__JPG_As_BYTES_Allow_LoadUnload;
	public static bool	Log_Device__JPG_As_BYTES_Allow_LoadUnload;

	// Nx textures
	public bool			Nx_OtherThan_0x_Off_If_TweakMy;				// Nx (not 0x) only if TweakMy of obj is for this game

	public bool			JPG_As_BYTES;								// texture is loaded from jpg bytes (TextAsset)
	public ScreenTweak_TextureFormat	JPG_As_BYTES_PreferredFormat = ScreenTweak_TextureFormat.Bits_24;
	public bool			JPG_As_BYTES_Allow_LoadUnload;				// may be under LoadUnloadTweak
	[NonSerialized]
	public bool			JPG_As_BYTES_AllreadyLoadedInNx;
	[NonSerialized]
	public string		JPG_As_BYTES_Name;

	// GUI
	public bool			screenBorders_GUI_Not;						// position not into screen borders
	public bool			invisibleForever_After_Start;				// text and texture cleared after placing

	public bool			screen_Scale_DPI;							// pixelInset zoom by DPI, not by real zoom

	public bool			log_Screen_Align;

	public bool			screen_Align_Left;
	public bool			screen_Align_Right;
	public bool			screen_Align_X_Center;
	public bool			screen_Align_Up;
	public bool			screen_Align_Down;
	public bool			screen_Align_Y_Center;

	public bool			screen_Align_DPI;							// distances to screen edges zoomed by DPI
	public bool			screen_Align_RealZoom;						// distances to screen edges zoomed by real zoom

	public bool			screen_Align_SameShift;						// shift as screen_Align_SameShift_ScrTwi was shifted
	public bool			screen_Align_SameShift_DirectSet;			// or put at its position
	public ScreenTweak	screen_Align_SameShift_ScrTwi;

	[NonSerialized]
	public bool			screen_Align_Shift_Was;
	[NonSerialized]
	public Vector3		screen_Align_Shift_Was_Vector3_Delta;

	[NonSerialized]
	public bool			nxGUI_Done;

	[NonSerialized]
	public Rect			pixelInset_Inital;							// guiTexture.pixelInset before the zoom

	[NonSerialized]
	public bool			initialized;


	/// <summary>
	/// Idempotent: only the first call stores pixelInset, so call it before any zoom changes the
	/// inset, or the stored value will already be zoomed.
	/// </summary>
	public void Initialize()
	{
		if(initialized)
			return;

		GUITexture guiTexture = GetComponent(typeof(GUITexture)) as GUITexture;
		// An object without a GUITexture keeps the default Rect in pixelInset_Inital.
		if(guiTexture)
			pixelInset_Inital = guiTexture.pixelInset;

		initialized = true;
	}


	/// <summary>
	/// Returns null when obj has no ScreenTweak and logs an error unless noError_If_NotFound is
	/// true.
	/// </summary>
	public static ScreenTweak Get(GameObject obj, bool noError_If_NotFound)
	{
		ScreenTweak res = obj.GetComponent(typeof(ScreenTweak)) as ScreenTweak;

		if(res == null)
			if(noError_If_NotFound == false)
				Debug.LogError("ScreenTweak. No component in obj = " + DebugMy.Hier(obj) + ". [ScreenTweak. " + MethodBase.GetCurrentMethod().Name + "]");

		return res;
	}
}
