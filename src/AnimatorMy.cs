/*
 * Animates a GameObject's local scale, local position and material alpha, each through its own
 * AnimatorVector3 that holds the timing state. Each Update hands the current transform value to
 * that animator's Update_Result and writes the returned vector back. For alpha, the x of a result
 * computed from a zero vector is pushed either to this object alone or, when children are
 * affected, to the cached child Transforms through ProcsUnityMy. Awake snapshots child alphas when
 * the inspector flag asks for it and copies the real-time flag into all three animators. The on
 * flag is recomputed after each update from whether any animator still runs.
 */
using UnityEngine;

public class AnimatorMy : MonoBehaviour
{
    // for inspector Editor panel for AnimatorMy

    public bool on = false;

    // color from child must be applied too
    public bool affectChildren_4Editor = false;
    /// <summary>
    /// Only AffectChildren_Set changes this, and it sets both arrays below at the same time, so
    /// when this is false both are null.
    /// </summary>
    private bool affectChildren = false;
    /// <summary>
    /// Filled by GetComponentsInChildren with includeInactive true, so it also holds this object's
    /// own Transform and any inactive children. Index i matches childrenMaterialAlpha_Initial[i].
    /// </summary>
    private Component[] childrenCompTr;
    /// <summary>
    /// Alpha of each cached Transform at the moment AffectChildren_Set ran. It is handed to
    /// Alpha_Set_AllChildren together with each new alpha.
    /// </summary>
    private float[] childrenMaterialAlpha_Initial;



    public AnimatorVector3 localScaleAnim = new AnimatorVector3();

    public AnimatorVector3 localPositionAnim = new AnimatorVector3();

    /// <summary>
    /// Only the x component is used as the alpha value; Lerp_On(float, float, float) fills all
    /// three components with the same number.
    /// </summary>
    public AnimatorVector3 materialAlphaAnim = new AnimatorVector3();




    /// <summary>
    /// Read only in Init_Animators, that is at Awake, so changing it later has no effect unless
    /// Init_Animators runs again.
    /// </summary>
    public bool useRealtimeSinceStartup_4Editor = false;

    // just encase if broke all one day
    public bool one_RigidBody_AddDelete_If_Position = false;




    /// <summary>
    /// Called at the end of Update_Do, so on drops to false once every animator has stopped, for
    /// example after a lerp reaches its destination.
    /// </summary>
    public bool On_Recalculate()
    {
        on = localScaleAnim.IsOn() || localPositionAnim.IsOn() || materialAlphaAnim.IsOn();
        return on;
    }

    // All anims: smoothDamp/pingPong/lerp = false;
    public void Off()
    {
        localScaleAnim.Off();
        localPositionAnim.Off();
        materialAlphaAnim.Off();
        on = false;
    }

    // All anims: smoothDamp/pingPong/lerp = false; AND offByTime = false;
    public void Reset_Do()
    {
        localScaleAnim.Reset_Do();
        localPositionAnim.Reset_Do();
        materialAlphaAnim.Reset_Do();
        on = false;
    }

    public void Init_Animators()
    {
        // This only ever switches real time on; a false flag leaves each animator's useRealTime as
        // it already was.
        if (useRealtimeSinceStartup_4Editor)
        {
            localScaleAnim.useRealTime = true;
            localPositionAnim.useRealTime = true;
            materialAlphaAnim.useRealTime = true;
        }
    }

    // used after Awake
    public void AffectChildren_Set(bool affChildren_New)
    {
        // The child cache is rebuilt on every call with true, so children added after the last
        // call are only picked up by calling this again.
        affectChildren = affChildren_New;

        if (!affectChildren)
        {
            childrenCompTr = null;
            childrenMaterialAlpha_Initial = null;
            return;
        }
        
        childrenCompTr = this.gameObject.GetComponentsInChildren(typeof(Transform), true);
        childrenMaterialAlpha_Initial = new float[childrenCompTr.Length];

        for (int i = 0; i < childrenCompTr.Length; i++)
        {
            Transform t = childrenCompTr[i] as Transform;
            // Snapshot taken before any alpha animation runs on the children.
            childrenMaterialAlpha_Initial[i] = ProcsUnityMy.Alpha_Get(t.gameObject, true, true);
        }
    }

    // changes only material color alpha. keep an eye on it.
    /// <summary>
    /// Also do for all children if affectChildren
    /// </summary>
    public void materialAlphaAnim_Alpha_Set_2_Obj(float a)
    {
        // Negative alpha is clamped to 0, and values below -1 are logged as well. For example,
        // -0.3 becomes 0 silently, while -1.5 becomes 0 and logs an error. Values above 1 pass
        // through unchanged.
        if (a < 0)
        {
            if (a < -1) Debug.LogError("AnimatorMy. materialAlphaAnim_Alpha_Set_2_Obj. a<-1. Not too big? obj=" + this.gameObject.name);
            a = 0f;
        }

        if (!affectChildren)
        {
            ProcsUnityMy.Alpha_Set(this.gameObject, a);
        }
        else
        {
            ProcsUnityMy.Alpha_Set_AllChildren(this.gameObject, childrenCompTr, a, true, childrenMaterialAlpha_Initial);
        }
    }

    /// <summary>
    /// Starts the alpha lerp and writes the source alpha at once, so the object shows the start
    /// value this frame rather than waiting for the next Update.
    /// </summary>
    public void materialAlphaAnim_Lerp_On_And_Init(float source, float destination, float inTime)
    {
        materialAlphaAnim.Lerp_On(source, destination, inTime);
        materialAlphaAnim_Alpha_Set_2_Obj(source);
    }


    // used for init anim on first frame
    private void Update_Do(bool noStep_Just_Calculate = false)
    {
        if (localScaleAnim.IsOn())
        {
            // Passing -1 means no wind time, so the animator steps by the frame delta, or by zero
            // when only calculating.
            Vector3 nextLocalScale = localScaleAnim.Update_Result(this.transform.localScale, -1, noStep_Just_Calculate);
            this.transform.localScale = nextLocalScale;
            if (affectChildren)
            {
                Debug.LogError("AnimatorMy. affectChildren not done for localScaleAnim.");
                return;
            }
        }

        if (localPositionAnim.IsOn())
        {
            Vector3 nextPosition = localPositionAnim.Update_Result(this.transform.localPosition, -1, noStep_Just_Calculate);
            this.transform.localPosition = nextPosition;
            if (affectChildren)
            {
                Debug.LogError("AnimatorMy. affectChildren not done for localPositionAnim.");
                return;
            }

        }

        // It uses alpha-chanel
        if (materialAlphaAnim.IsOn())
        {
            // Smooth damp has no alpha path here; in that case the method returns before
            // On_Recalculate.
            if (materialAlphaAnim.smoothDamp)
            {
                Debug.LogError("AnimatorMy. smoothDamp not done for materialAlphaAnim.");
                return;
            }
            else
            {
                // A zero vector is passed because lerp and ping-pong build their value from their
                // stored source and destination, not from current. The x component of the result
                // is taken as alpha.
                Vector3 nextXYZ = materialAlphaAnim.Update_Result(Vector3.zero, -1, noStep_Just_Calculate);
                float materialAlpha = nextXYZ.x;

                materialAlphaAnim_Alpha_Set_2_Obj(materialAlpha);
            }

        }


        // Check on off
        On_Recalculate();
    }

    // Do pause work
    // used to start anim, not on their end
    public void Wind_As_Update()
    {
        // With true, the animators step by zero time, so the value at the current elapsed time is
        // applied without advancing it, for instance to show the first frame of an animation that
        // just started.
        Update_Do(true); // noStep_Just_Calculate 
    }

    private void Update()
    {
        Update_Do();
    }

    /// <summary>
    /// Does nothing unless one_RigidBody_AddDelete_If_Position is set. Then a running position
    /// animation gets a kinematic, gravity-free Rigidbody frozen on Z position and all rotations,
    /// added only if none exists. Without a running position animation, any existing Rigidbody is
    /// removed.
    /// </summary>
    public void LevelMy_Obj_Place_Done()
    {
        // try cope error of rigidbody
        if (one_RigidBody_AddDelete_If_Position)
        {
            Debug.LogWarning("AnimatorMy. one_RigidBody_AddDelete_If_Position is On. Why? It is done but behaviour is much more unwonted. Read the text inside C# for info.. [AnimatorMy. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            Debug.LogWarning("      obj = " + DebugMy.Hier(this.gameObject));

            // RigidBody can't be!!! added in Awake. It actualy renders objects on screen. Even in play (not only in editing or instance placing)

            //By smoothDamp, rigidBody must be.
            if (localPositionAnim.IsOn())
            {
                if (!GetComponent<Rigidbody>())
                {
                    gameObject.AddComponent(typeof(Rigidbody));
                    // Checked again after AddComponent; if the Rigidbody is still missing, the
                    // method logs and stops before setting any properties.
                    if (!GetComponent<Rigidbody>())
                    {
                        Debug.LogError("AnimatorMy. Cant add RigidBody. obj = " + DebugMy.Hier(this.gameObject) + ". [AnimatorMy. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
                        return;
                    }
                    GetComponent<Rigidbody>().useGravity = false;
                    GetComponent<Rigidbody>().isKinematic = true;
                    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ;
                }
            }
            else
            {
                if (GetComponent<Rigidbody>())
                {
                    // DestroyImmediate removes the component within this call instead of at the
                    // end of the frame.
                    DestroyImmediate(GetComponent<Rigidbody>());
                }
            }
        }
    }

    // used when obj-place instantiated
    private void Awake()
    {
        // used after Awake
        if (affectChildren_4Editor)
        {
            // Runs in Awake, so child alphas are captured before any Update changes them.
            AffectChildren_Set(true);
        }

        // Copies the real-time flag into the animators before the first Update.
        Init_Animators();
    }
}
