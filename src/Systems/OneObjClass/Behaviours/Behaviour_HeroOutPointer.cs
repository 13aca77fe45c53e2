/*
 * Shows an off-screen indicator for an object whose box has left the camera's view. Each update
 * compares the world box from boxStrict_CheckOut with the camera box. While they overlap, any
 * pointer is hidden; otherwise Pointer_Set takes a pointer from the pool of the prefab's ObjType,
 * pins it inside the camera box on the side where the target lies, turns it toward that side and
 * scales it by how far out the target is. The pointer stays reserved while hidden and goes back to
 * the pool only on release or reset. Initialize_Do must run first to find the pool.
 */
using System.Reflection;
using UnityEngine;


public class Behaviour_HeroOutPointer : OneGameBehaviour
{
    /// <summary>
    /// Its name is used in Initialize_Do to find the pool of pointer objects.
    /// </summary>
    public GameObject pointer_Prefab_ForObjType = null;
    /// <summary>
    /// The box whose world position is tested against the camera view.
    /// </summary>
    public Behaviour_Colliders_BoxOneStrict boxStrict_CheckOut = null;



    /// <summary>
    /// Pool that pointers are reserved from; set in Initialize_Do.
    /// </summary>
    ObjType pointer_ObjType;
    /// <summary>
    /// Pointer currently reserved by this behaviour, or null; it can be inactive while still
    /// reserved.
    /// </summary>
    ObjOne pointerOne_Active;

    /// <summary>
    /// Read from the pointer when it is reserved, then reused until a new pointer is fetched.
    /// </summary>
    Behaviour_Colliders_BoxOneStrict pointer_BoxStrict;
    Behaviour_ObjectState_HeroOutPointer pointer_ObjState_Effecs;

    // Efx

    public bool scaleEfx_Is = true;
    /// <summary>
    /// The scale is the distance out times this coefficient, capped by scaleEfx_Scale_Maximum.
    /// </summary>
    public float scaleEfx_Coeff_To_Distance = 1f;
    public float scaleEfx_Scale_Maximum = 1f;

    /// <summary>
    /// A computed scale below this value hides the pointer.
    /// </summary>
    public float scaleEfx_ScaleLess_Not_Show = 0f;

    /// <summary>
    /// When true, the scale steps are written to the log on every update.
    /// </summary>
    public bool scaleEfx_Log_Is = false;



    /// <summary>
    /// Reserves a pointer if none is held, then positions, turns and scales it for a target point
    /// outside the camera box camBoxWorld.
    /// </summary>
    void Pointer_Set(Vector3 pointToProject_World, Math_NS.Box camBoxWorld)
    {
        // Pointer
        
        if(pointerOne_Active == null)
        {
            // On failure nothing is shown this frame, and the next call tries to reserve again.
            pointerOne_Active = pointer_ObjType.GetFree_SetUsedSetActiveTrue(false);
            if (pointerOne_Active == null)
            {
                Debug.LogError("Behaviour_HeroOutPointer. Cant get free in pointers ObjType. obj = " + DebugMy.Hier(gameObject)
                    + ". [Behaviour_HeroOutPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
                return;
            }


            // New

            pointer_BoxStrict = Behaviour_Colliders_BoxOneStrict.Get(pointerOne_Active.obj);
            pointer_ObjState_Effecs = Behaviour_ObjectState_HeroOutPointer.Get(pointerOne_Active.obj);
        }


        // Show

        if (pointerOne_Active.obj.activeSelf == false)
        {
            // A hidden pointer is reactivated only if the pool still marks it used; otherwise the
            // reference is dropped so the next call reserves a fresh one.
            if (pointerOne_Active.Used_Is(false) == false)
            {
                Debug.LogError("Behaviour_HeroOutPointer. pointerOne_Active persent but not used in ObjType. obj = " + DebugMy.Hier(gameObject)
                    + ". [Behaviour_HeroOutPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
                pointerOne_Active = null;
                return;
            }

            pointerOne_Active.obj.SetActive(true);
            // The state effects are reset each time the pointer reappears.
            pointer_ObjState_Effecs.Behaviour_ObjectState__Reset_Manually_Do(false);
        }




        Math_NS.Box pointBox = pointer_BoxStrict.Box_World_Get();

        Vector3 pointBoxSize = pointBox.Size();

        // Offset from the box center to the pointer's pivot; its z is zero because the center is
        // given the pointer's own z.
        Vector3 pointCenter_ToPointBoxCenter = pointerOne_Active.transf.position
                - pointBox.Center_Replace_Z(pointerOne_Active.transf.position.z);

        // Starts as the target point at the pointer's depth; any axis already inside the camera
        // box keeps the target's coordinate.
        Vector3 pointNew_Pre = pointToProject_World;
        pointNew_Pre.z = pointerOne_Active.transf.position.z;

        Vector3 pointToProject_World_Clamped = pointNew_Pre;

        bool showLe = false;
        bool showRi = false;

        bool showUp = false;
        bool showDo = false;

        // On each axis beyond the camera box, the box center goes half a box size inside that edge
        // and the clamped point goes onto the edge. For example, camera min.x -10, target x -14
        // and box width 2 give center x -9 and clamped x -10.
        if (pointNew_Pre.x < camBoxWorld.min.x)
        {
            showLe = true;
            pointNew_Pre.x = camBoxWorld.min.x + pointBoxSize.x / 2f;

            pointToProject_World_Clamped.x = camBoxWorld.min.x;
        }
        if (pointNew_Pre.x > camBoxWorld.max.x)
        {
            showRi = true;
            pointNew_Pre.x = camBoxWorld.max.x - pointBoxSize.x / 2f;

            pointToProject_World_Clamped.x = camBoxWorld.max.x;
        }

        if (pointNew_Pre.y < camBoxWorld.min.y)
        {
            showDo = true;
            pointNew_Pre.y = camBoxWorld.min.y + pointBoxSize.y / 2f;

            pointToProject_World_Clamped.y = camBoxWorld.min.y;
        }
        if (pointNew_Pre.y > camBoxWorld.max.y)
        {
            showUp = true;
            pointNew_Pre.y = camBoxWorld.max.y - pointBoxSize.y / 2f;

            pointToProject_World_Clamped.y = camBoxWorld.max.y;
        }

        // Adding the offset turns the box center back into a pivot position, so the pointer's box,
        // not its pivot, lies inside the view.
        Vector3 pointNew = pointNew_Pre + pointCenter_ToPointBoxCenter;


        // Change position (to projection side)

        pointerOne_Active.transf.position = pointNew;

        // Rotate curr

        if (showLe == true)
        {
            // The side checks run left, right, up, down, and each one overwrites the angles before
            // it, so for a corner such as left and below the down angles are the ones kept.
            pointer_ObjState_Effecs.transf_StateOf.localEulerAngles = pointer_ObjState_Effecs.eulerAngles_Le_Out;
        }
        if (showRi == true)
        {
            pointer_ObjState_Effecs.transf_StateOf.localEulerAngles = pointer_ObjState_Effecs.eulerAngles_Ri_Out;
        }
        if (showUp == true)
        {
            pointer_ObjState_Effecs.transf_StateOf.localEulerAngles = pointer_ObjState_Effecs.eulerAngles_Up_Out;
        }
        if (showDo == true)
        {
            pointer_ObjState_Effecs.transf_StateOf.localEulerAngles = pointer_ObjState_Effecs.eulerAngles_Do_Out;
        }

        
        // Zoom last

        if (scaleEfx_Is)
        {
            // Distance from the edge point to the real target. For example, 4 units out with
            // coefficient 0.5 gives scale 2, which is cut to 1 if the maximum is 1.
            float distance_Out = MathMy.Vector_Distance_X_Y(pointToProject_World_Clamped, pointToProject_World);

            float sca1 = distance_Out * scaleEfx_Coeff_To_Distance;

            if (scaleEfx_Log_Is == true)
            {
                Debug.Log("**** scaleEfx obj = " + gameObject);
                Debug.Log("     distance = " + distance_Out);
                Debug.Log("     scale before cut = " + sca1);
            }

            if (sca1 > scaleEfx_Scale_Maximum)
            {
                sca1 = scaleEfx_Scale_Maximum;
                if (scaleEfx_Log_Is == true)
                {
                    Debug.Log("         scale cut to max = " + scaleEfx_Scale_Maximum);
                }
            }



            // Below the threshold the pointer is hidden but stays reserved, and its scale is set
            // to 1.
            if (sca1 < scaleEfx_ScaleLess_Not_Show)
            {
                if (scaleEfx_Log_Is == true)
                {
                    Debug.Log("         scale less min (and set to 1) = " + scaleEfx_ScaleLess_Not_Show);
                }

                sca1 = 1;
                pointerOne_Active.obj.SetActive(false);
            }

            // The scale is written to transf_StateOf, the same transform that received the side
            // angles.
            pointer_ObjState_Effecs.transf_StateOf.localScale = new Vector3(sca1, sca1, sca1);
        }
    }

    /// <summary>
    /// Returns the pointer to the pool and forgets it; does nothing when no pointer is reserved.
    /// </summary>
    void Pointer_Release()
    {
        if (pointerOne_Active != null)
        {
            pointerOne_Active.Release_SetActiveFalse();
            pointerOne_Active = null;
        }
    }



    /// <summary>
    /// Skipped when activeMono is false. It needs boxStrict_CheckOut from the inspector and the
    /// camera behaviour reachable through GamePlay.
    /// </summary>
    public override void Update_Do(float deltaTime)
    {
        // Super

        base.Update_Do(deltaTime);
        

        if (activeMono == false)
        {
            return;
        }

        Math_NS.Box pointBoxWorld = boxStrict_CheckOut.Box_World_Get();


        Math_NS.Box camBox = GamePlay.camera_Beh_CameraMain.boxStrict_ScreenWorld.Box_World_Get();

        Math_NS.Box dummy;
        // Any intersection reported by BoxIntersect_UseBorders means the target is in view; the
        // pointer is then only deactivated and stays reserved for reuse.
        if (Math_NS.Box.BoxIntersect_UseBorders(out dummy, pointBoxWorld, camBox, true, true) == true)
        {
            if (pointerOne_Active != null)
            {
                pointerOne_Active.obj.SetActive(false);
            }
        }
        else
        {
            // The center of the target's box is the point the pointer indicates.
            Pointer_Set(pointBoxWorld.Center(), camBox);
        }
    }

    public override void SetUsedSetActiveTrue_Do()
    {
        base.SetUsedSetActiveTrue_Do();
    }

    /// <summary>
    /// After the base release, the reserved pointer also goes back to the pool.
    /// </summary>
    public override void Release_SetActiveFalse_Do()
    {
        // Super

        base.Release_SetActiveFalse_Do();

        
        Pointer_Release();
    }

    public override void Reset_Do()
    {
        // Super

        base.Reset_Do();
        
        
        // A reset also returns any reserved pointer to the pool.
        Pointer_Release();
    }

    /// <summary>
    /// Runs once. Each early return logs why and leaves the later setup undone.
    /// </summary>
    public override void Initialize_Do(OneGameObj oneGameObj_Param)
    {
        // Once

        if (initialized == true)
        {
            return;
        }


        // Super

        base.Initialize_Do(oneGameObj_Param);


        if (pointer_Prefab_ForObjType == null)
        {
            Debug.LogError("Behaviour_HeroOutPointer. !pointer_Prefab_ForObjType. obj = " + DebugMy.Hier(gameObject)
                + ". [Behaviour_HeroOutPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
            return;
        }


        // The pool is found by the prefab's name among GamePlay.typesAll.
        pointer_ObjType = GamePlay.typesAll.FindObjType(pointer_Prefab_ForObjType.name);
        if (pointer_ObjType == null)
        {
            Debug.LogError("Behaviour_HeroOutPointer. *. !pointer_ObjType. pointer_Prefab_ForObjType = '"
                + pointer_Prefab_ForObjType.name + "'. obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_HeroOutPointer. "
                + MethodInfo.GetCurrentMethod().Name + "]");
            return;
        }


        if (boxStrict_CheckOut == null)
        {
            Debug.LogError("Behaviour_HeroOutPointer. !beh_BoxStrict_CheckOut. obj = " + DebugMy.Hier(gameObject)
                + ". [Behaviour_HeroOutPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
            return;
        }
    }

    /// <summary>
    /// Component lookup that logs a missing component unless noError_If_NotFound is true.
    /// </summary>
    public static Behaviour_HeroOutPointer Get(GameObject obj, bool noError_If_NotFound = false)
    {
        Behaviour_HeroOutPointer comp = obj.GetComponent(typeof(Behaviour_HeroOutPointer)) as Behaviour_HeroOutPointer;
        if (comp == null && noError_If_NotFound == false)
        {
            Debug.LogError("Behaviour_HeroOutPointer. No component in obj = " + DebugMy.Hier(obj)
                + ". [Behaviour_HeroOutPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
        }

        return comp;
    }

}
