/*
 * Drives a set of eye child objects found under one.obj: the constructor wraps each child named
 * Eye_0 to Eye_19 in an Eye, and Update_Do, called once per frame, works out one look-at target
 * and one vertical scale for all of them. The target starts at the owner's position and can be
 * replaced by lookAt_Obj or by a point from LookAt_Point_Set, then shifted by a rigidbody
 * velocity. The scale grows with vertical speed up to a cap. Update_Do ends with Blink_Update_Do,
 * which does nothing until Blinking_On has created its timer; after that it squashes the eyes'
 * local Y scale for a short blink now and then.
 */
using UnityEngine;
using System.Collections;

public class EyesInObj
{
    public ObjOne one;

    /// <summary>
    /// Filled once by the constructor in Eye_ index order, leaving out numbers that have no
    /// matching child.
    /// </summary>
    private Eye [] eyes;

    public GameObject lookAt_Obj ;
    public bool lookAt_Point_Is ;
    public Vector3 lookAt_Point ;
    public bool lookAt_Speed;
    public float lookAt_Speed_Koeff;
    /// <summary>
    /// Must be assigned whenever lookAt_Speed is true, because Update_Do reads its velocity with no
    /// null check.
    /// </summary>
    public Rigidbody lookAt_Speed_FromRigid;

    public bool scales_By_Speed_Y;
    /// <summary>
    /// Must be assigned whenever scales_By_Speed_Y is true, because Update_Do reads its velocity
    /// with no null check.
    /// </summary>
    public Rigidbody scalesBySpeed_FromRigid;
    public bool scalesBySpeed_Only_Down;
    public float scalesBySpeed_Speed_Y_Threshold;
    public float scalesBySpeed_Speed_Y_Max_Scale;
    public float scalesBySpeed_Speed_Y_Max_Scale_AtSpeed;

    public bool blinkingIsOn;
    /// <summary>
    /// Static, so every instance shares the same blink length and blink depth.
    /// </summary>
    public static float Blink_Lasts_Time = 0.15f;
    public static float Blink_Scale_Y_Min = 0.3f;
    public BonusAppearTime_Lite blinkAppearLite;
    /// <summary>
    /// True while a blink is in progress; blink_Time counts the seconds since that blink started.
    /// </summary>
    public bool blink_Now;
    public float blink_Time;


    //------------------------------------------
    public EyesInObj(ObjOne one_Param,  GameObject lookAt_Obj_Param = null )
    {
        one = one_Param;
        lookAt_Obj = lookAt_Obj_Param;

        //---------------------------------
        ArrayList list = new ArrayList();

        // Searches for Eye_0 up to Eye_19 in turn and skips missing numbers, so Eye_0 and Eye_3
        // alone give two eyes.
        for (int i = 0; i < Eye_Max_Number; i++)
        {
            string eyeName = "Eye_"+i ;
            GameObject eye_Obj = ProcsUnityMy.Object_Find_In_Children(one.obj, eyeName, true);
            if (eye_Obj)
            {
                // Each Eye gets a reference back to this owner.
                Eye newEye = new Eye(eye_Obj, this);
                list.Add(newEye);
            }
        }//for i

        eyes = (Eye[])list.ToArray(typeof(Eye));


        //----------------0
        if (eyes == null)
        {
            Debug.LogError("Eyes_Collect. eyes=null. one="+one.obj.name);
            return;
        }

    }

    /// <summary>
    /// Exclusive upper bound on the Eye_ suffix, so a child named Eye_20 or higher is never found.
    /// </summary>
    private static int Eye_Max_Number=20;


    //-------------------------------------------
    public static int Eyes_Count_In_Obj_Slow(GameObject obj)
    {
        // Repeats the constructor's search without building Eye objects, so eyes can be counted
        // before any EyesInObj exists.
        int ret = 0;
        for (int i = 0; i < Eye_Max_Number; i++)
        {
            string eyeName = "Eye_" + i;
            GameObject eye_Obj = ProcsUnityMy.Object_Find_In_Children(obj, eyeName, true);
            if (eye_Obj)
            {
                ret++;
            }

        }//for i

        return ret;

    }//Eyes_Count_In_Obj

    //----------------------------------------
    public void LookAt_Point_Set(Vector3 lookAt_Point_Param)
    {
        // While set, the point outranks lookAt_Obj in Update_Do. Clearing only drops the flag and
        // leaves the stored point in place but unused.
        lookAt_Point_Is = true;
        lookAt_Point = lookAt_Point_Param;
    }
    //--------------------------------------
    public void LookAt_Point_Clear()
    {
        lookAt_Point_Is = false;
    }
    //--------------------------------------------------------
    public void Blinking_On(float timeMinWithout,float timeMaxWithout)
    {
        // Blinking can be switched on only once per instance; a second call logs an error and
        // leaves the running timer alone.
        if(blinkingIsOn)
        {
            Debug.LogError("Eyes. Blinking_On. Allready on. Resinitialization not done.");
            return;
        }
        if(blinkAppearLite!=null)
        {
            Debug.LogError("Eyes. Blinking_On. blinkAppearLite!=null. Strange.");
            return;
        }

        blinkingIsOn = true;
        // Both arguments go straight to the timer that decides when the next blink starts.
        blinkAppearLite = new BonusAppearTime_Lite(timeMinWithout, timeMaxWithout);
    }
    //-------------------------------------------
    public void Blink_Update_Do(bool directSet=false)
    {
        // Returns at once until Blinking_On has run, so blinkAppearLite is non-null in the rest of
        // the method.
        if (!blinkingIsOn)
        {
            return;
        }

        //------------------------------
        if (directSet)
        {
            // directSet cancels any blink in progress and restarts the wait for the next one.
            blink_Now = false;
            blinkAppearLite.Restart();

        }

        //------------------------------------------
        if(blink_Now)
        {
            // Time advances before scaling, so a blink that reaches Blink_Lasts_Time this frame
            // ends without one more scale write.
            blink_Time += Time.deltaTime;
            if(blink_Time>=Blink_Lasts_Time)
            {
                blink_Now = false;
            }
        }

        //-----------------------------------
        if (blink_Now)
        {
            float blinkProgress = blink_Time / Blink_Lasts_Time;
            if(blinkProgress>1.0f)
            {
                blinkProgress = 1.0f;
            }

            // The factor falls from 1 to 0 and back to 1 over the blink. With Blink_Lasts_Time
            // 0.15 and blink_Time 0.0375, progress is 0.25, sinKu is 0.5 and scY is 0.3 + 0.5 *
            // 0.7 = 0.65. At 0.075 s scY bottoms out at 0.3.
            float sinKu = Mathf.Abs(0.5f   - blinkProgress)  / 0.5f;


            float scY = Blink_Scale_Y_Min  
                        + sinKu * (1.0f - Blink_Scale_Y_Min);

            for (int i = 0; i < eyes.Length; i++)
            {
                // Runs after every Eye.Update_Do in the same Update_Do call, since blinking comes
                // last there; X scale is set to 1.
                MathUnityMy.Transf_LocalScale(eyes[i].eye_Obj.transform, 1.0f, scY);
            }


        }//if(blink_Now)
        //--------------------------------
        blinkAppearLite.Update();


        // When the timer is due, a new blink starts from zero and the timer restarts, so the next
        // wait counts from the start of this blink.
        if(blinkAppearLite.IsItTime())
        {
            blink_Now = true;
            blink_Time = 0.0f;
            blinkAppearLite.Restart();
        }    
    }
    //-------------------------------------
    public void Update_Do(bool directSet=false)
    {
        // Priority is the owner's position, then lookAt_Obj if set, then the stored point if set;
        // the later check wins.
        Vector3 lookAt = one.transf.position;
        if (lookAt_Obj)
        {
            lookAt = lookAt_Obj.transform.position;
        }
        if (lookAt_Point_Is)
        {
            lookAt = lookAt_Point;
        }

        if (lookAt_Speed )
        {
            // Moves the target ahead by velocity times lookAt_Speed_Koeff. With Koeff 0.5 and
            // velocity (2,0,0), the target shifts 1 unit along X.
            Vector3 speedVector = lookAt_Speed_FromRigid.velocity;
            speedVector *= lookAt_Speed_Koeff;
            lookAt += speedVector;
        }

        //--------------------------
        float scaleY = 1.0f;
 
        // Scale stays 1 when the speed is under the threshold, or when only downward motion counts
        // and the body is moving up.
        if (scales_By_Speed_Y )
        {
            bool doIt = true;
            float speedY = scalesBySpeed_FromRigid.velocity.y;

            if (scalesBySpeed_Only_Down&&(speedY > 0.0f))
            {
                doIt = false;
            }
            float  absSpeedY = Mathf.Abs(speedY);
            if (absSpeedY < scalesBySpeed_Speed_Y_Threshold)
            {
                doIt = false;
            }

            if (doIt)
            {
                // Scale grows linearly and is capped. With Max_Scale 1.5 and Max_Scale_AtSpeed 10,
                // a speed of -5 gives 1 + 0.5 * 0.5 = 1.25, and a speed of 20 gives 2.0, which is
                // clamped to 1.5.
                scaleY = 1.0f + (absSpeedY / scalesBySpeed_Speed_Y_Max_Scale_AtSpeed) * (scalesBySpeed_Speed_Y_Max_Scale-1.0f);
                if (scaleY > scalesBySpeed_Speed_Y_Max_Scale)
                {
                    scaleY=scalesBySpeed_Speed_Y_Max_Scale;
                }

            }//do it

        }//if(scales_By_Speed_Y)

        //--------------------------

        if (eyes == null)
        {
            Debug.LogError("EyesInObj. Update_Do. eyes=null. one=" + one.obj.name);
            return;
        }

        for (int i = 0; i < eyes.Length; i++)
        {
            // Every eye gets the same target and scale.
            eyes[i].Update_Do(lookAt, scaleY, directSet);
        }

        // Called even when blinking is off, in which case it returns at once.
        Blink_Update_Do(directSet);


    }//Update_Do


    /// <summary>
    /// Lets an instance sit directly in a condition, where it counts as true for any non-null
    /// reference.
    /// </summary>
    public static bool operator true(EyesInObj p)
    { if (p == null) return false; else return true; }

    public static bool operator false(EyesInObj p)
    { if (p == null) return false; else return true; }

 
    /// <summary>
    /// !x is true only when x is a null reference.
    /// </summary>
    public static bool operator !(EyesInObj p)
    { if (p != null) return false; else return true; }



}
