/*
 * Holds the state of three animation kinds on one Vector3: smooth damp toward a destination,
 * ping-pong between source and destination, and lerp over a fixed time. An optional countdown can
 * switch all of them off. A *_On method stores the parameters, raises that kind's flag and records
 * the real-time clock; the owner then calls Update_Result each frame with the current value and
 * writes back what it returns. Update_Result chooses a time step (frame delta, real-time delta
 * since the last step, a given wind time, or zero) and advances the countdown. It then applies
 * smooth damp, ping-pong and lerp in that order, so a later kind overwrites what an earlier one
 * set. Wind advances the timers without using the result.
 */
using UnityEngine;

public class AnimatorVector3
{
    // this anim not affect childred

    public bool useRealTime = false;
    /// <summary>
    /// Real-time clock at the last *_On call or the last real-time step. It is read only when
    /// useRealTime is set, to turn realtimeSinceStartup into a delta.
    /// </summary>
    public float realTime_Last = 0f;


    // SmoothDamp
    // 1.destination need to be uninstantiable (new Vector3)~!!!
    // 2.sd_curVelocity shouldn't be resetted ever
    // 3.  v0.270    !!!!
    //      realtimeSinceStartup in Unity3d >= 5.3 have 15ms accuracy on WinX64 on mono & IL2CPP
    //      realtimeSinceStartup in Unity3d < 5.3 has 1ms accuracy
    public bool smoothDamp = false;
    /// <summary>
    /// Per-axis smooth time passed to Mathf.SmoothDamp.
    /// </summary>
    public Vector3 sd_timeForEachCoordinate_Approx = new Vector3();
    public Vector3 sd_destination = new Vector3();
    /// <summary>
    /// Carried between SmoothDamp calls by ref; only SmoothDamp_On sets it back to zero.
    /// </summary>
    private Vector3 sd_curVelocity = new Vector3();

    // PingPong
    // 1.pp_source and pp_destination need to to be uninstantiable (new Vector3)~!!!
    public bool pingPong = false;
    /// <summary>
    /// Coordinate_Each runs each axis on its own with its own speed. Vector moves along the
    /// straight line from source to destination using the x speed.
    /// </summary>
    public AnimatorApply pingPong_Apply = AnimatorApply.Coordinate_Each;
    public Vector3 pp_source = new Vector3();
    public Vector3 pp_destination = new Vector3();
    public Vector3 pp_speed = new Vector3();
    /// <summary>
    /// Accumulated time; the position is derived from time multiplied by speed rather than stepped,
    /// so winding only needs to add to this.
    /// </summary>
    public float pp_timePassed = 0f;

    // Lerp
    // 1.le_source and le_destination need to to be uninstantiable (new Vector3)~!!!
    public bool lerp = false;
    public Vector3 le_source = new Vector3();
    public Vector3 le_destination = new Vector3();
    /// <summary>
    /// The lerp finishes on the step where le_timePassed reaches this value.
    /// </summary>
    public float le_inTime = 0f;
    public float le_timePassed = 0f;

    // It was first - OutBattleBonusLove, than out tank1 and out tank2
    // main class can use offByTime for own purposes.
    public bool offByTime = false;
    /// <summary>
    /// Remaining time before Update_Result switches every animation off.
    /// </summary>
    public float offByTime_CountDown = 0f;
    public bool offByTime_SetToSource_AtEnd = false;
    /// <summary>
    /// At the end, ping-pong and lerp snap to source or to destination; if both flags are set,
    /// destination wins because it is assigned second.
    /// </summary>
    public bool offByTime_setToDestination_AtEnd = false;


    public bool IsOn()
    {
        return smoothDamp || pingPong || lerp;
    }

    // All anims: smoothDamp/pingPong/lerp = false;
    public void Off()
    {
        smoothDamp = false;
        pingPong = false;
        lerp = false;
    }

    // All anims: smoothDamp/pingPong/lerp = false; AND offByTime = false;
    public void Reset_Do()
    {
        Off();
        offByTime = false;
    }

    /// <summary>
    /// Only arms the countdown, which later Update_Result steps subtract from; it starts no
    /// animation itself.
    /// </summary>
    public void OffByTime_On(float timeToWork, bool setToSource_AtEnd, bool setToDestination_AtEnd = false)
    {
        offByTime = true;
        offByTime_CountDown = timeToWork;
        offByTime_SetToSource_AtEnd = setToSource_AtEnd;
        offByTime_setToDestination_AtEnd = setToDestination_AtEnd;
    }

    // if somthing wrong? set 1 sec
    public void OffByTime_On_ByPingPongXTimes(float pingPong_X_Times, bool setToSource_AtEnd, bool setToDestination_AtEnd = false)
    {
        if (!pingPong)
        {
            Debug.LogError("OffByTime_On_ByPingPongXTimes. PingPong is off. Set time to 1");
            // Each fallback uses a one-second countdown and passes false for
            // setToDestination_AtEnd.
            OffByTime_On(1, setToSource_AtEnd, false);
            return;
        }
        // Time for X round trips on the x axis, each covering the span twice. Example: source.x 0,
        // destination.x 3 and 2 times give dist 12; with speed 4 the countdown is 3 seconds. Only
        // x is used, whatever pingPong_Apply is.
        float dist = pingPong_X_Times * 2 * Mathf.Abs(pp_destination.x - pp_source.x);
        if (dist == 0)
        {
            Debug.LogError("OffByTime_On_ByPingPongXTimes. dist=0. Set time to 1");
            OffByTime_On(1, setToSource_AtEnd, false);
            return;
        }
        if (pp_speed.x == 0)
        {
            Debug.LogError("OffByTime_On_ByPingPongXTimes. pp_speed=0. Set time to 1");
            OffByTime_On(1, setToSource_AtEnd, false);
            return;
        }
        float time = dist / pp_speed.x;
        OffByTime_On(time, setToSource_AtEnd, setToDestination_AtEnd);
    }

    // SmoothDamp first part: SmoothDamp_On
    public void SmoothDamp_On()
    {
        // The velocity is reset only here, so a fresh start does not inherit speed from an earlier
        // run.
        sd_curVelocity = Vector3.zero;
        smoothDamp = true;
        realTime_Last = Time.realtimeSinceStartup;
    }

    // SmoothDamp second part: set destination and speed
    public void SmoothDamp_On(Vector3 destination, Vector3 timeForEachCoordinate_Approx)
    {
        sd_destination = destination;
        sd_timeForEachCoordinate_Approx = timeForEachCoordinate_Approx;

        SmoothDamp_On();
    }

    public void SmoothDamp_On(Vector3 destination_Param, float timeForEachCoordinate_Approx_Param)
    {
        // Uses the same smooth time for all three axes.
        SmoothDamp_On(destination_Param, new Vector3(timeForEachCoordinate_Approx_Param, timeForEachCoordinate_Approx_Param, timeForEachCoordinate_Approx_Param));
    }



    // PingPong first part: set source and destination
    public void PingPong_On(Vector3 source, Vector3 destination, float speed, float timePassed, AnimatorApply pingPong_Apply_Param = AnimatorApply.Coordinate_Each)
    {
        pp_source = source;
        pp_destination = destination;
        // The single speed is copied to all three axes.
        pp_speed = new Vector3(speed, speed, speed);

        // A nonzero timePassed starts the motion part way through its cycle.
        pp_timePassed = timePassed;

        pingPong = true;

        pingPong_Apply = pingPong_Apply_Param;

        // Resets the real-time base so the first real-time step is not measured from an old call.
        realTime_Last = Time.realtimeSinceStartup;
    }

    public void PingPong_On(Vector3 source, Vector3 destination, float speed, AnimatorApply pingPong_Apply_Param = AnimatorApply.Coordinate_Each)
    {
        PingPong_On(source, destination, speed, 0f, pingPong_Apply_Param);
    }



    // Lerp first part: set source and destination
    public void Lerp_On(Vector3 source, Vector3 destination, float inTime, float timePassed)
    {
        le_source = source;
        le_destination = destination;
        le_inTime = inTime;

        le_timePassed = timePassed;

        lerp = true;

        realTime_Last = Time.realtimeSinceStartup;
    }

    public void Lerp_On(Vector3 source, Vector3 destination, float inTime)
    {
        Lerp_On(source, destination, inTime, 0f);
    }

    public void Lerp_On(float source, float destination, float inTime)
    {
        // The scalar form repeats each value on all three axes; AnimatorMy reads x for alpha.
        Lerp_On(new Vector3(source, source, source), new Vector3(destination, destination, destination), inTime, 0f);
    }


    /// <summary>
    /// Components that no active animation touches come back as current. An onlyWind_By_Time other
    /// than -1 replaces the time step with that amount and skips computing new positions, so only
    /// the timers advance. noStep_Just_Calculate forces a zero step, which recomputes the value at
    /// the present elapsed time.
    /// </summary>
    public Vector3 Update_Result(Vector3 current, float onlyWind_By_Time = -1, bool noStep_Just_Calculate = false)
    {
        Vector3 next = current;

        // Speed for every coordinate are _same_!!!!!

        // no need to check, if anim is on
        float deltaTimeLocal = 0;

        if (!noStep_Just_Calculate)
        {
            deltaTimeLocal = Time.deltaTime;
            if (this.useRealTime)
            {
                // Real-time delta since the last step, which does not depend on Time.timeScale.
                deltaTimeLocal = Time.realtimeSinceStartup - realTime_Last;
                realTime_Last = Time.realtimeSinceStartup;
            }

            // Wind time overrides both the frame delta and the real-time delta, although the
            // real-time base above has still moved forward.
            if (onlyWind_By_Time != -1)
            {
                deltaTimeLocal = onlyWind_By_Time;
            }
        }

        bool currentAnimEnds = false;

        if (offByTime)
        {
            offByTime_CountDown -= deltaTimeLocal;
            if (offByTime_CountDown <= 0f)
            {
                currentAnimEnds = true;

                // Clips the step to the time that was actually left. Example: with 0.1 left and a
                // step of 0.25, the countdown becomes -0.15 and the step becomes 0.1.
                deltaTimeLocal = deltaTimeLocal + offByTime_CountDown;
                // Covers a countdown that was already below zero before this step.
                if (deltaTimeLocal < 0) deltaTimeLocal = 0;
            }
        }



        if (smoothDamp)
        {
            // A wind call leaves smooth damp's value unchanged and only logs.
            if (onlyWind_By_Time == -1)
            {
                // if actions with variables go with error. check on Mathf, if it so complex binary work
                next.x = Mathf.SmoothDamp(current.x, sd_destination.x, ref sd_curVelocity.x, sd_timeForEachCoordinate_Approx.x, Mathf.Infinity, deltaTimeLocal);
                // Max speed is Infinity, and deltaTimeLocal is passed explicitly so that
                // real-time, clipped or zero steps are used.
                next.y = Mathf.SmoothDamp(current.y, sd_destination.y, ref sd_curVelocity.y, sd_timeForEachCoordinate_Approx.y, Mathf.Infinity, deltaTimeLocal);
                next.z = Mathf.SmoothDamp(current.z, sd_destination.z, ref sd_curVelocity.z, sd_timeForEachCoordinate_Approx.z, Mathf.Infinity, deltaTimeLocal);
            }
            else
            {
                Debug.LogError("Update_Result. onlyWind_By_Time. Can't use on smoothDamp.");
            }

            if (currentAnimEnds)
            {
                if (offByTime_SetToSource_AtEnd) Debug.LogError("Update_Result. offByTime_SetToSource_AtEnd. Can't use on smoothDamp.");
                if (offByTime_setToDestination_AtEnd) Debug.LogError("Update_Result. offByTime_setToDestination_AtEnd. Can't use on smoothDamp.");
            }
        }



        if (pingPong)
        {
            pp_timePassed += deltaTimeLocal;

            if (onlyWind_By_Time == -1)
            {
                switch (pingPong_Apply)
                {
                    case AnimatorApply.Coordinate_Each:

                        // When source and destination are equal on an axis, that axis is pinned to
                        // source instead of calling PingPong_AlsoNeg with a zero length.
                        if (pp_destination.x != pp_source.x) // avoid flickering
                        {
                            // The position comes from total elapsed time multiplied by speed, with
                            // the signed span (destination minus source) passed as the length.
                            next.x = pp_source.x + MathMy.PingPong_AlsoNeg(pp_timePassed * pp_speed.x, pp_destination.x - pp_source.x);
                        }
                        else
                        {
                            next.x = pp_source.x;
                        }

                        if (pp_destination.y != pp_source.y) // avoid flickering
                        {
                            next.y = pp_source.y + MathMy.PingPong_AlsoNeg(pp_timePassed * pp_speed.y, pp_destination.y - pp_source.y);
                        }
                        else
                        {
                            next.y = pp_source.y;
                        }

                        if (pp_destination.z != pp_source.z) // avoid flickering
                        {
                            next.z = pp_source.z + MathMy.PingPong_AlsoNeg(pp_timePassed * pp_speed.z, pp_destination.z - pp_source.z);
                        }
                        else
                        {
                            next.z = pp_source.z;
                        }
                        break;
                    case AnimatorApply.Vector:
                        // Vector mode keeps every axis on the line from source to destination.
                        Vector3 v3 = pp_destination - pp_source;
                        // if distance is zero, no matter test.. 
                        float distance = v3.magnitude;
                        Vector3 dir = v3.normalized;
                        float spead1 = pp_speed.x;
                        float moveDist = 0f;
                        // A zero distance keeps the value at source.
                        if (distance > 0)
                        {
                            moveDist = MathMy.PingPong_AlsoNeg(pp_timePassed * spead1, distance);
                        }
                        else
                        {
                            moveDist = 0f;
                        }
                        // calculate next target
                        next.x = pp_source.x + dir.x * moveDist;
                        next.y = pp_source.y + dir.y * moveDist;
                        next.z = pp_source.z + dir.z * moveDist;
                        break;
                    default:
                        Debug.LogError("AnimatorVector3 Update_Result. Invalide pingPong_Apply = " + pingPong_Apply + ". [AnimatorVector3. ]");
                        break;
                }
            }

            // The snap is applied after the computed value, replacing it on the final step.
            if (currentAnimEnds)
            {
                if (offByTime_SetToSource_AtEnd)
                {
                    next = pp_source;
                }
                if (offByTime_setToDestination_AtEnd)
                {
                    next = pp_destination;
                }
            }
        }




        if (lerp)
        {
            le_timePassed += deltaTimeLocal;
            // Finishing is tested before interpolating, so the last step lands exactly on
            // destination and clears lerp. An inTime of zero or below finishes on the first step.
            if (le_timePassed >= le_inTime)
            {
                next = le_destination;
                lerp = false;
            }
            else
            {
                // A wind call only advances le_timePassed and leaves next as it came in.
                if (onlyWind_By_Time == -1)
                {
                    // Example: source 0, destination 1, inTime 2 and timePassed 0.5 give 0.25.
                    next.x = Mathf.Lerp(le_source.x, le_destination.x, le_timePassed / le_inTime);
                    next.y = Mathf.Lerp(le_source.y, le_destination.y, le_timePassed / le_inTime);
                    next.z = Mathf.Lerp(le_source.z, le_destination.z, le_timePassed / le_inTime);
                }
            }

            if (currentAnimEnds)
            {
                if (offByTime_SetToSource_AtEnd)
                {
                    next = le_source;
                }
                if (offByTime_setToDestination_AtEnd)
                {
                    next = le_destination;
                }
            }
        }

        if (currentAnimEnds)
        {
            // Runs after every kind has had its chance to snap. offByTime stays true with its
            // countdown at or below zero, so an animation restarted without Reset_Do or
            // OffByTime_On ends on its first non-zero step.
            Off();
        }

        return next;
    }

    // used in pause manager
    public void Wind(float deltaTime_To_Wind)
    {
        // Advances every timer by the given time and discards the value; smooth damp only logs in
        // this case.
        Update_Result(Vector3.zero, deltaTime_To_Wind);
    }
}
