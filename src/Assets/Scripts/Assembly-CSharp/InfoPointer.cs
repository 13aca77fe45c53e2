/*
 * Marks an object as an info pointer and checks at Start that its name begins with one of two
 * prefixes, logging errors when it does not. The static Get looks up the component on an object,
 * and InfoPointer_Is calls it with errors turned off to answer whether the component is present.
 */
using UnityEngine;

using System.Reflection;


public class InfoPointer : MonoBehaviour
{
    public static string Name_Must_Start = "[i]";
    public static string Name_Must_Start_2 = "i - ";



    /// <summary>
    /// The name passes if either prefix matches; the two checks pass different flags to
    /// StrMy.Prefix_IsIn.
    /// </summary>
    public bool Name_Rights_Is()
    {
        if (StrMy.Prefix_IsIn(name, Name_Must_Start, true) == false
            &&
            StrMy.Prefix_IsIn(name, Name_Must_Start_2, false) == false)
        {
            Debug.LogError("InfoPointer. Naem not started with: '" + Name_Must_Start + "' or '" + Name_Must_Start_2 
                + "'. obj = " + DebugMy.Hier(gameObject) 
                + ". [InfoPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
            return false;
        }

        return true;
    }

    public static bool InfoPointer_Is(GameObject obj)
    {
        InfoPointer infPoint = InfoPointer.Get(obj, true);
        if (infPoint == null)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// A bad name produces two errors, one from Name_Rights_Is and one here; Start does nothing
    /// else in either case.
    /// </summary>
    void Start()
    {
        if (Name_Rights_Is() == false)
        {
            Debug.LogError("InfoPointer. *. obj = " + DebugMy.Hier(gameObject)
                + ". [InfoPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
            return;
        }
    }
    

    //
    // static

    public static InfoPointer Get(GameObject obj, bool noError_If_NotFound)
    {
        // Returns null when the component is missing; the error is logged only when
        // noError_If_NotFound is false.
        InfoPointer comp = obj.GetComponent(typeof(InfoPointer)) as InfoPointer;
        if (comp == null && noError_If_NotFound == false)
        {
            Debug.LogError("InfoPointer. No component in obj = " + DebugMy.Hier(obj) 
                + ". [InfoPointer. " + MethodInfo.GetCurrentMethod().Name + "]");
        }

        return comp;
    }

}
