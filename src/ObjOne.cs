using UnityEngine;
using System.Collections.Generic;//List

// It is additional locatior for some script of one game.
// As example, infrastructure for animations.
public class ObjOne
{
    public int index;
    public ObjType ot;

    public GameObject obj;
    public Transform transf;
    public AudioSource audio;

    public OneGameObj oneGame;// OneGameObj MUST EXIST.
    public AnimatorMy animator;// Can be NO
    public FramesInChildren framesInChildren;// Can be NO
    public EyesInObj eyesInObj;// Can be NO
    public AnimatorMy animatorInChild;// Can be NO

    public ObjOne(GameObject obj_Param, int index_Param, ObjType parentType)
    {
        index = index_Param;
        ot = parentType;

        obj = obj_Param;
        transf = obj.transform;

        // May be no audio source
        audio = obj.GetComponent<AudioSource>();

        oneGame = obj.GetComponent(typeof(OneGameObj)) as OneGameObj; 

        if(!oneGame)
        {
            Debug.LogError("No 'OneGameObj' component in prefab: "+ parentType.prefabName);
            return;
        }

        oneGame.Initialize_Do();
        oneGame.Reset_Do();

        //Link OneGameObj to TypeGameObj
        oneGame.ot = parentType;

        oneGame.one = this;
        animator = obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
        framesInChildren = obj.GetComponent(typeof(FramesInChildren)) as FramesInChildren;

        eyesInObj = null;
        //Eyes can be defined either in obj or in child of it
        if (parentType.eyesCount > 0)
        {
            eyesInObj = new EyesInObj(this);
        }

        //Was: Animator. In unity5 animator is more special.
        Component[] framesAnimArr = obj.GetComponentsInChildren(typeof(AnimatorMy), true);

        //Excluding animator of obj itself!
        foreach (AnimatorMy framesAnim in framesAnimArr)
        {
            if(framesAnim.gameObject != obj)
            {
                if(animatorInChild)
                {
                    Debug.LogWarning("More than one AnimatorInChild in = " + obj.name);
                }
                else
                {
                    animatorInChild = framesAnim;

                    // Or not error? Error because may cause errors?
                    if(animatorInChild.transform.parent != transf)
                    {
                        Debug.LogWarning("Parent of AnimatorInChild is not main obj. " +
                            "AnimatorMy="+ framesAnim.gameObject.name +
                            ". Parent="+ animatorInChild.transform.parent.name +
                            ". In = " + transf.name);
                    }
                }
            }
        }
    }

    //Release can be done only if this was chosen to release by function.
    //Also can be performed release by another way. As example by activateable.
    public void Release_SetActiveFalse()
    {
        ot.Release_SetActiveFalse(this);
    }

    public bool Used_Is(bool noError_If_No)
    {
        return ot.Used_Is(this, noError_If_No);
    }

    public void Pause_OnOff(bool on)
    {
        if (audio)
        {
            if (on)
                audio.Pause();
            else if (audio.loop)
                audio.Play();
        }
    }

    // Allows if(one) and if(!one)
    public static bool operator true(ObjOne p) { if (p == null) return false; return true; }
    public static bool operator false(ObjOne p) { if (p == null) return false; return true; }
    public static bool operator !(ObjOne p) { if (p != null) return false; return true; }
}
