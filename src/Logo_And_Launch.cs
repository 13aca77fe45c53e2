using System.Reflection;
using UnityEngine;

// The launcher on the scene object "loading graphics": logo and loading bar while GamePlay initializes.
// Its debug_ settings are for launching from the bar (editor or a debug build; see App and GamePlayAdditions).
public class Logo_And_Launch : BaseMono
{
    public static Logo_And_Launch script;                        // set by Awake of the launcher
    public static GameObject loading_Obj;                        // "loading graphics": GamePlay moves it into the fake loading panel
    public static Behaviour_ProgressBar progressBar_Behaviour;    // loading bar in its children, if any

    public float mobileEmulation_loading_YeldTime = 0;           // > 0: desktop DEBUG waits so long at each loading step, as a slow mobile

    public GameIs debug_GameIs_For_Bar = GameIs.None;
    public GameSubIs debug_GameSubIs_For_Bar = GameSubIs.None;
    public LanguageType debug_LanguageIs_For_Bar = LanguageType.None;
    public bool debug_GameIs_Lite_Version = true;                // the edition's scene sets it; left unset it is lite, so never a lite build made full


    private void Awake()
    {
        // Each Awake overwrites the statics, so with two launchers in a scene the one awakened
        // last wins.
        script = this;
        loading_Obj = gameObject;
        // This overload searches only active children. The result is null when there is no bar, so
        // users of progressBar_Behaviour must check it.
        progressBar_Behaviour = gameObject.GetComponentInChildren(typeof(Behaviour_ProgressBar)) as Behaviour_ProgressBar;
    }


    /// <summary>
    /// Returns null when the component is missing. The error is logged only when
    /// noError_If_NotFound is false.
    /// </summary>
    public static Logo_And_Launch Get(GameObject obj, bool noError_If_NotFound)
    {
        Logo_And_Launch res = obj.GetComponent(typeof(Logo_And_Launch)) as Logo_And_Launch;

        if (res == null)
            if (noError_If_NotFound == false)
                Debug.LogError("Logo_And_Launch. No component in obj = " + DebugMy.Hier(obj) + ". [Logo_And_Launch. " + MethodBase.GetCurrentMethod().Name + "]");

        return res;
    }
}
