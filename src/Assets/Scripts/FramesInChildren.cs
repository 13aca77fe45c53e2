/*
 * Plays a flipbook animation by showing one descendant object at a time. Awake collects every
 * Transform under the object, inactive ones included. Play activates the object and its first
 * frame, and Update advances a timer and swaps which frame is active. Stop freezes on the current
 * frame. Stop_And_Hide also deactivates the object and the frame it shows, then resets lastFrame
 * to -1 so the next Play starts clean.
 */
using UnityEngine;

//------------------------------------------------------------

[System.Serializable]
public class FramesInChildren : MonoBehaviour
{
    public float FramesPerSecond = 25.0f; // This holds our framerate.

    /// <summary>
    /// Every Transform under this object, inactive ones included; the object's own Transform comes
    /// first, so frames sit at index 1 and up.
    /// </summary>
    private Component [] frames_TransfComp;
    /// <summary>
    /// Frame count without the object itself; Update uses it as a modulus, so it must be at least
    /// 1.
    /// </summary>
    private int framesCount_MinusParent;
    public Transform frameFirst_Transf;

    
    /// <summary>
    /// Index into frames_TransfComp of the frame now shown, or -1 when none is; Play and Update use
    /// it to hide the old frame.
    /// </summary>
    private int lastFrame = -1;
    private bool isPlaying;
    private float timePlayed;

    private bool initialized;
    public void Play()
    {
        if (isPlaying)
        {
            return;
        }


        gameObject.SetActive(true);

        //----------------- old frames visibility off
        {
            if (lastFrame != -1)
            {
                Transform td = (Transform)frames_TransfComp[lastFrame];
                td.gameObject.SetActive(false);
            }//if (lastFrame != -1)
        }


        timePlayed = 0.0f;

        //-----------------
        //-----------------return to first
        Transform t = (Transform)frames_TransfComp[0];
        // If the first entry is this object itself, activating it would show no frame, so the next
        // entry is used instead.
        if (t.gameObject != gameObject)
        {
            t.gameObject.SetActive(true);
            lastFrame = 0;
        }
        else
        {
            t = (Transform)frames_TransfComp[1];
            t.gameObject.SetActive(true);
            lastFrame = 1;
        }


        isPlaying = true;

    }//



    //------------------------------------
    public void Stop()
    {
        if (!isPlaying)
        {
            return;
        }

        // Only playback stops; the current frame stays visible.
        isPlaying = false;

    }

    //---------------------------------
    public void Stop_And_Hide()
    {
        Stop();

        gameObject.SetActive(false);

        if (lastFrame != -1)
        {
            Transform t = (Transform)frames_TransfComp[lastFrame];
            t.gameObject.SetActive(false);
        }
        lastFrame = -1;
    }//Stop_And_Hide()


    //--------------------------------
    // Initialization
    public bool InitializeAtStart()
    {
        if (initialized)
        {
            return true;
        }

        //-------------
        frames_TransfComp = gameObject.GetComponentsInChildren(typeof(Transform), true);
        if (frames_TransfComp == null)
        {
            Debug.LogError("No frames in: " + gameObject.name);
            return false;
        }
        // A length of 1 means only the object's own Transform was found, so there is nothing to
        // animate.
        if (frames_TransfComp.Length <= 1)
        {
            Debug.LogError("No frames (length==0) in: " + gameObject.name);
            return false;
        }

        //------------------
        frameFirst_Transf = (Transform)frames_TransfComp[0];
        if (frameFirst_Transf.gameObject == gameObject)
        {
            frameFirst_Transf = (Transform)frames_TransfComp[1];
        }

        //-------------
        framesCount_MinusParent = frames_TransfComp.Length - 1 ;

        //--------------
        
        ProcsUnityMy.ObjectAndChildren_Active_Fast(gameObject, frames_TransfComp, false, false, false, GameIs.None, LanguageType.None);

        isPlaying = false;

        initialized = true;

        return true;



    }//InitializeAtStart

    //--------------------------------------------
    void Awake()
    {
        InitializeAtStart();


    }//Awake
    
    //------------------------------


    void Update()
    {

        if (!isPlaying)
        {
            return;
        }

        //--------------------
        timePlayed += Time.deltaTime ;

        int frame    = Mathf.FloorToInt(timePlayed * FramesPerSecond);
        // Example: with 4 frames (Length 5) at 25 fps, 0.2 s gives frame 5, and 5 % 4 + 1 = 2; the
        // +1 skips index 0, so the result cycles through 1 to 4.
        int frame_PlusParent = frame % framesCount_MinusParent + 1;  //0-based

        //--------------------
        if (frame_PlusParent != lastFrame)
        {
        

            //-----------------old frame
            Transform t = (Transform)frames_TransfComp[lastFrame];
            t.gameObject.SetActive(false);
            

            //-----------------new frame
            t = (Transform)frames_TransfComp[frame_PlusParent];
            if (t.gameObject != gameObject)
            {
                t.gameObject.SetActive(true);
                //-----------------
                lastFrame = frame_PlusParent;
            }
            else
            {
                // Landing on this object itself steps to the next entry, wrapping to 0 past the
                // array end.
                frame_PlusParent++;
                if (frame_PlusParent >= frames_TransfComp.Length)
                {
                    frame_PlusParent = 0;
                }
                t = (Transform)frames_TransfComp[frame_PlusParent];
                t.gameObject.SetActive(true);
                //-----------------
                lastFrame = frame_PlusParent;
            }

        }//if  (frame_PlusParent != lastFrame)

    }//Update


}
