/*
 * Describes one object to place on a level grid: the name of what to create, its cell (ax, ay),
 * how it aligns inside that cell, and optional settings for a position shift, a bonus water setup
 * or a move to another cell. Every constructor decodes the name, stripping a leading "@@@" marker
 * and recording it in a flag. Every movement constructor goes through
 * LevelFieldObject_Fill_for_Movement. That method stores the movement settings and then calls
 * Auto_Align_Apply, which replaces any Auto_From_Movement alignment with one derived from the
 * signs of the X and Y offset. The bonus water constructor takes that path only when it gets a
 * nonzero delta.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelFieldObject {


	/// <summary>
	/// Name of what to create; once CreateThis_Name_Decode has found the marker, this holds the
	/// name without it.
	/// </summary>
	public string createThis_Name;
	public bool createThis_Name_Is_LevelAdditionObject            = false;
	/// <summary>
	/// A mutable static, so changing it changes the decoding for every instance constructed
	/// afterwards.
	/// </summary>
	public static string CreateThis_Name_Is_LevelAdditionObject_Prefix = "@@@";
	public void CreateThis_Name_Decode ()                         {
		createThis_Name_Is_LevelAdditionObject                         = false;
		if (createThis_Name != null && StrMy.Prefix_IsIn (createThis_Name, CreateThis_Name_Is_LevelAdditionObject_Prefix, true)) {
			createThis_Name_Is_LevelAdditionObject                     = true;
			// Removes exactly as many leading characters as the marker has, three for "@@@".
			createThis_Name                                            = createThis_Name.Remove (0, CreateThis_Name_Is_LevelAdditionObject_Prefix.Length);
		}
	}
	/// <summary>
	/// Grid cell of the object; constructors that take no cell leave it at (0, 0).
	/// </summary>
	public int     ax;
	public int     ay;
	/// <summary>
	/// Static placement: Auto_Align_Apply is not called here, so alignInitial keeps whatever value
	/// is passed, including an unresolved Auto_From_Movement.
	/// </summary>
	public LevelFieldObject (string createThis_Name_Param, int ax_Param               , int ay_Param              , LevelMy.AlignObj alignInitial_Param) {
		createThis_Name                                                = createThis_Name_Param;
		CreateThis_Name_Decode                                         ();
		ax                                                             = ax_Param;
		ay                                                             = ay_Param;
		alignInitial                                                   = alignInitial_Param;
	}
	/// <summary>
	/// Like the static placement, but also records a float offset and sets shiftPosition_Is; dZ is
	/// 0 unless given.
	/// </summary>
	public LevelFieldObject (string createThis_Name_Param, int ax_Param               , int ay_Param              , LevelMy.AlignObj alignInitial_Param,                     float shiftPosition_dX_Param, float shiftPosition_dY_Param, float shiftPosition_dZ_Param = 0) {
		createThis_Name                                                = createThis_Name_Param;
		CreateThis_Name_Decode                                         ();
		ax                                                             = ax_Param;
		ay                                                             = ay_Param;
		alignInitial                                                   = alignInitial_Param;
		shiftPosition_Is                                               = true;
		shiftPosition_dX                                               = shiftPosition_dX_Param;
		shiftPosition_dY                                               = shiftPosition_dY_Param;
		shiftPosition_dZ                                               = shiftPosition_dZ_Param;
	}
	public bool bonusWater_Is                                     = false;
	public float bonusWater_LifeTime                              = 0;
	public float bonusWater_UpDistance_Y                          = 0;
	public float bonusWater_AppearTime                            = 0.5f;
	public float bonusWater_DissapearTime                         = 9.0f;
	/// <summary>
	/// The field defaults to false, while the bonus water constructor defaults its parameter to
	/// true.
	/// </summary>
	public bool bottomWall_Sound_At_Get                           = false;
	/// <summary>
	/// Without a delta, ax and ay stay 0 and alignInitial stays None. With a delta it reuses the
	/// movement path from cell (0, 0), with center alignment at both ends, so no automatic
	/// alignment is worked out.
	/// </summary>
	public LevelFieldObject (string createThis_Name_Param, ObjType ot, float bonusWater_LifeTime_Param, float bonusWater_UpDistance_Y_Param, float bonusWater_AppearTime_Param = 0.5f, float bonusWater_DissapearTime_Param = 9.0f, bool bottomWall_Sound_At_Get_Param = true
	                                                                                                                                        , int delta_AX_Param = 0, int delta_AY_Param = 0, float moving_Speed_Param = 2, float moving_TimePassed_Param = 0, AnimatorApply moving_AnimatorApply_Param = AnimatorApply.Vector)
	{
		createThis_Name                                                = createThis_Name_Param;
		CreateThis_Name_Decode                                         ();
		
		
		
		
		bonusWater_Is                                                  = true;
		bonusWater_LifeTime                                            = bonusWater_LifeTime_Param;
		bonusWater_UpDistance_Y                                        = bonusWater_UpDistance_Y_Param;
		bonusWater_AppearTime                                          = bonusWater_AppearTime_Param;
		bonusWater_DissapearTime                                       = bonusWater_DissapearTime_Param;
		bottomWall_Sound_At_Get                                        = bottomWall_Sound_At_Get_Param;
		
		// One nonzero component is enough, so a delta of (0, 3) still produces movement.
		if (delta_AX_Param != 0 || delta_AY_Param != 0) {
			// Reassigns the name from the raw parameter and decodes it again, so the marker flag
			// comes out the same as from the first decode.
			LevelFieldObject_Fill_for_Movement                         (createThis_Name_Param, 0, 0, LevelMy.AlignObj.Obj_Center__To__Cell_Center,              true , delta_AX_Param, delta_AY_Param, LevelMy.AlignObj.Obj_Center__To__Cell_Center, moving_Speed_Param, moving_TimePassed_Param, moving_AnimatorApply_Param);
		}
	}
	
	/// <summary>
	/// Relative move from (0, 0); both alignments are derived from the delta.
	/// </summary>
	public LevelFieldObject (string createThis_Name_Param, int delta_AX_Param, int delta_AY_Param, float moving_Speed_Param, float moving_TimePassed_Param = 0, AnimatorApply moving_AnimatorApply_Param = AnimatorApply.Vector) {
		LevelFieldObject_Fill_for_Movement                             (createThis_Name_Param, 0, 0, LevelMy.AlignObj.Auto_From_Movement,                      true , delta_AX_Param, delta_AY_Param, LevelMy.AlignObj.Auto_From_Movement, moving_Speed_Param, moving_TimePassed_Param, moving_AnimatorApply_Param);
	}
	/// <summary>
	/// Either alignment may still be passed as Auto_From_Movement, and that one is then computed
	/// from the delta.
	/// </summary>
	public LevelFieldObject (string createThis_Name_Param, LevelMy.AlignObj alignInitial_Param, int delta_AX_Param, int delta_AY_Param, LevelMy.AlignObj moving_Align_Param, float moving_Speed_Param, float moving_TimePassed_Param = 0, AnimatorApply moving_AnimatorApply_Param = AnimatorApply.Vector) {
		LevelFieldObject_Fill_for_Movement                             (createThis_Name_Param, 0, 0, alignInitial_Param,                                        true , delta_AX_Param, delta_AY_Param, moving_Align_Param, moving_Speed_Param, moving_TimePassed_Param, moving_AnimatorApply_Param);
	}
	/// <summary>
	/// The start is (0, 0), so an absolute destination gives the same offset as a delta: dX =
	/// moving_AX - 0.
	/// </summary>
	public LevelFieldObject (string createThis_Name_Param,                                       bool destination_Is_Delta, int moving_AX_Param, int moving_AY_Param, float moving_Speed_Param, float moving_TimePassed_Param = 0, AnimatorApply moving_AnimatorApply_Param = AnimatorApply.Vector) {
		LevelFieldObject_Fill_for_Movement                             (createThis_Name_Param, 0, 0, LevelMy.AlignObj.Auto_From_Movement,                      destination_Is_Delta, moving_AX_Param, moving_AY_Param, LevelMy.AlignObj.Auto_From_Movement, moving_Speed_Param, moving_TimePassed_Param, moving_AnimatorApply_Param);
	}
	/// <summary>
	/// Same as the previous constructor, but with a start cell; an absolute destination is then
	/// turned into an offset relative to (ax, ay).
	/// </summary>
	public LevelFieldObject (string createThis_Name_Param, int ax_Param, int ay_Param  , bool destination_Is_Delta, int moving_AX_Param, int moving_AY_Param, float moving_Speed_Param, float moving_TimePassed_Param = 0, AnimatorApply moving_AnimatorApply_Param = AnimatorApply.Vector) {
		LevelFieldObject_Fill_for_Movement                             (createThis_Name_Param, ax_Param, ay_Param, LevelMy.AlignObj.Auto_From_Movement,                      destination_Is_Delta, moving_AX_Param, moving_AY_Param, LevelMy.AlignObj.Auto_From_Movement, moving_Speed_Param, moving_TimePassed_Param, moving_AnimatorApply_Param);
	}
	public LevelFieldObject (string createThis_Name_Param, int ax_Param, int ay_Param  , LevelMy.AlignObj alignInitial_Param, bool destination_Is_Delta, int moving_AX_Param, int moving_AY_Param, LevelMy.AlignObj moving_Align_Param, float moving_Speed_Param, float moving_TimePassed_Param = 0, AnimatorApply moving_AnimatorApply_Param = AnimatorApply.Vector) {
		LevelFieldObject_Fill_for_Movement                             (createThis_Name_Param, ax_Param, ay_Param, alignInitial_Param,                      destination_Is_Delta, moving_AX_Param, moving_AY_Param, moving_Align_Param, moving_Speed_Param, moving_TimePassed_Param, moving_AnimatorApply_Param);
	}
	
	/// <summary>
	/// ax and ay must be assigned before Auto_Align_Apply runs, because an absolute destination
	/// becomes an offset by subtracting them.
	/// </summary>
	private void LevelFieldObject_Fill_for_Movement (string createThis_Name_Param, int ax_Param, int ay_Param, LevelMy.AlignObj alignInitial_Param, bool destination_Is_Delta, int moving_AX_Param, int moving_AY_Param, LevelMy.AlignObj moving_Align_Param, float moving_Speed_Param, float moving_TimePassed_Param = 0, AnimatorApply moving_AnimatorApply_Param = AnimatorApply.Vector) {
		createThis_Name                                                = createThis_Name_Param;
		CreateThis_Name_Decode                                         ();
		ax                                                             = ax_Param;
		ay                                                             = ay_Param;
		alignInitial                                                   = alignInitial_Param;
		
		moving_Is                                                      = true;
		moving_Destination_Is_Delta                                    = destination_Is_Delta;
		moving_AX                                                      = moving_AX_Param;
		moving_AY                                                      = moving_AY_Param;
		moving_Align                                                   = moving_Align_Param;
		moving_Speed                                                   = moving_Speed_Param;
		moving_TimePassed                                              = moving_TimePassed_Param;
		moving_AnimatorApply                                           = moving_AnimatorApply_Param;
		
		Auto_Align_Apply                                               ();
	}
	/// <summary>
	/// Puts the object against the side of its cell opposite the direction of travel. Example: dX =
	/// -2, dY = 0 gives Obj_Ri__To__Cell_RiInside. A zero offset gives center, and a diagonal
	/// offset combines both sides.
	/// </summary>
	private LevelMy.AlignObj Auto_Align_Count_For_Initial (int dX, int dY) {
		if        (dX == 0 &&  dY == 0) {
			return LevelMy.AlignObj.Obj_Center__To__Cell_Center;
		} else if (dX != 0 &&  dY == 0) {
			if    (dX <  0) {
				return LevelMy.AlignObj.Obj_Ri__To__Cell_RiInside;
			} else                    {
				return LevelMy.AlignObj.Obj_Le__To__Cell_LeInside;
			}
		} else if (dX == 0 &&  dY != 0) {
			if    (dY <  0) {
				return LevelMy.AlignObj.Obj_Do__To__Cell_DoInside;
			} else                    {
				return LevelMy.AlignObj.Obj_Up__To__Cell_UpInside;
			}
		} else if (dX <  0 &&  dY <  0) {
			return LevelMy.AlignObj.Obj_RiDo__To__Cell_RiDoInside;
		} else if (dX >  0 &&  dY <  0) {
			return LevelMy.AlignObj.Obj_LeDo__To__Cell_LeDoInside;
		} else if (dX <  0 &&  dY >  0) {
			return LevelMy.AlignObj.Obj_RiUp__To__Cell_RiUpInside;
		} else if (dX >  0 &&  dY >  0) {
			return LevelMy.AlignObj.Obj_LeUp__To__Cell_LeUpInside;
		} else {
			Debug.LogError ("LevelFieldObject Auto_Align_Count_For_Initial. Contact PROGRAMER! Must not be here. " + "Auto align count.. " + "[LevelFieldObject. ]");
		}
		return LevelMy.AlignObj.Obj_Center__To__Cell_Center;
	}
	/// <summary>
	/// Negating the offset picks the side the object moves toward, so the same dX = -2 ends with
	/// Obj_Le__To__Cell_LeInside at the destination.
	/// </summary>
	private LevelMy.AlignObj Auto_Align_Count_For_Destination (int dX, int dY) {
		return Auto_Align_Count_For_Initial (-dX, -dY);
	}
	/// <summary>
	/// Overwrites only alignments still set to Auto_From_Movement, so once both are resolved, a
	/// repeated call changes nothing.
	/// </summary>
	public  void             Auto_Align_Apply () {
		// With no movement there is no direction to derive from; an unresolved Auto_From_Movement
		// is only logged and stays as it is.
		if (!moving_Is) {
			if (alignInitial == LevelMy.AlignObj.Auto_From_Movement) {
				Debug.LogError ("LevelFieldObject Auto_Align_Apply. " + "alignInitial is Auto_From_Movement but no movement. " + "ax = " + ax + ". ay = " + ay + ". " + "[LevelFieldObject. ]");	
				return;
			}
			if (moving_Align    == LevelMy.AlignObj.Auto_From_Movement) {
				Debug.LogError ("LevelFieldObject Auto_Align_Apply. " + "alignInitial is Auto_From_Movement but no movement. " + "ax = " + ax + ". ay = " + ay + ". " + "[LevelFieldObject. ]");	
				return;
			}
			return;
		}
		int dX = moving_AX;
		int dY = moving_AY;
		// Example: ax = 3 and an absolute moving_AX = 1 give dX = -2.
		if (!moving_Destination_Is_Delta) {
			dX -= ax;
			dY -= ay;
		}
		if (alignInitial == LevelMy.AlignObj.Auto_From_Movement) {
			alignInitial = Auto_Align_Count_For_Initial     (dX, dY);
		}
		if (moving_Align    == LevelMy.AlignObj.Auto_From_Movement) {
			moving_Align = Auto_Align_Count_For_Destination (dX, dY);
		}
	}
	
	/// <summary>
	/// Movement settings written by LevelFieldObject_Fill_for_Movement; Auto_Align_Apply checks
	/// moving_Is first.
	/// </summary>
	public bool    moving_Is                                    = false;
	public bool    moving_Destination_Is_Delta                  = false;
	public int     moving_AX                                    = 0;
	public int     moving_AY                                    = 0;
	public float   moving_TimePassed                            = 0;
	public bool    usedInCreation                               = false;
	/// <summary>
	/// Stays None until a constructor assigns it; the bonus water constructor without a delta
	/// leaves it None.
	/// </summary>
	public LevelMy.AlignObj alignInitial                        = LevelMy.AlignObj.None;
	/// <summary>
	/// Defaults to center, so a non-moving instance reaches the second error check only if this is
	/// later set to Auto_From_Movement.
	/// </summary>
	public LevelMy.AlignObj moving_Align                        = LevelMy.AlignObj.Obj_Center__To__Cell_Center;
	/// <summary>
	/// Matches the default speed in the constructors' parameter lists.
	/// </summary>
	public float   moving_Speed                                 = 2;
	
	public AnimatorApply moving_AnimatorApply                   = AnimatorApply.Vector;

	
	/// <summary>
	/// Set only by the constructor that takes shift offsets; shiftPosition_Is tells whether the
	/// three offsets were given.
	/// </summary>
	public bool    shiftPosition_Is                             = false;
	public float   shiftPosition_dX                             = 0;
	public float   shiftPosition_dY                             = 0;
	public float   shiftPosition_dZ                             = 0;
	
	
	/// <summary>
	/// Lets an instance stand alone in a condition such as if (obj), which is true exactly when it
	/// is not null.
	/// </summary>
	public static bool operator true  (LevelFieldObject p) {
		if (p == null) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// C# requires operator false to be declared together with operator true; this one returns true
	/// for any non-null instance and false for null.
	/// </summary>
	public static bool operator false (LevelFieldObject p) {
		if (p == null) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Makes !obj true only for null, so it reads as a null test.
	/// </summary>
	public static bool operator !     (LevelFieldObject p) {
		if (p == null) {
			return true;
		}
		return false;
	}
}
