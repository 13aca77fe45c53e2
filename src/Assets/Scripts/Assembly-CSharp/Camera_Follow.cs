using System.Reflection;
using UnityEngine;



// Platformer sub-game camera ("_Platformer. Camera"): keeps the offset to the ball that it has when a level is loaded.
public class Camera_Follow : BaseMono
{
    Transform target;
    Vector3 offset;


    // GamePlay has put the camera at its initial position and the ball at the level start.
    public void Initialize_By_Scene_Loaded()
    {
        target = GamePlay.gp.ballTr;
        if (!target)
        {
            Debug.LogError("Camera_Follow. !GamePlay.gp.ballTr. obj = " + DebugMy.Hier(gameObject)
                + ". [Camera_Follow. " + MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        offset = transform.position - target.position;
    }


    void Update()
    {
        if (!target)
            return;

        transform.position = target.position + offset;
    }


    public static Camera_Follow Get(GameObject obj, bool noError_If_NotFound = false)
    {
        Camera_Follow comp = obj.GetComponent(typeof(Camera_Follow)) as Camera_Follow;
        if (comp == null && noError_If_NotFound == false)
        {
            Debug.LogError("Camera_Follow. No component in obj = " + DebugMy.Hier(obj)
                + ". [Camera_Follow. " + MethodBase.GetCurrentMethod().Name + "]");
        }

        return comp;
    }
}
