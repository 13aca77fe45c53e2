/*
 * Static helpers for Unity scenes. They cover hierarchy walking and slash-separated name paths,
 * component lookup on an object, its parents or its children, and recursive activation, layer,
 * renderer and alpha changes. They also check local transforms, run legacy GUI hit tests and load
 * resources with a bytes-to-texture fallback. Most hierarchy routines take their Transform list
 * from Transforms_As_ComponentArr_GetQuicken, so the root's own Transform is always in the list.
 * Component searches funnel into the out-parameter Component_Get and Component_Get_InParents,
 * whose bool reports an error while the out value carries the component. Hit tests share static
 * state: the GUI panel current when a press began must still be current when it ends, and most
 * failures are logged and answered with null, false, -1 or a sentinel.
 */
using System;

using System.Collections;

using System.Reflection;

using UnityEngine;


public class ProcsUnityMy
{

    /// <summary>
    /// Choices for ScaleXYZ_Select_Do when a scale's three axes differ. Equal_Only rejects any
    /// unequal scale, the Biggest and Less members take the max or min over all axes or over X and
    /// Y only, and X, Y and Z pick one axis.
    /// </summary>
    public enum ScaleXYZ_Select {Equal_Only = 1, Biggest_All = 10, Less_All = 11, Biggest_XY = 20, Less_XY = 21, X = 30, Y = 31, Z = 32 }

    /// <summary>
    /// Characters GameObjectPath_NameOfThis_CorrectIs rejects in a name, because
    /// GameObjectPath_Full joins names with "/" and GameObjectPath_Obj_Get splits on it. A trailing
    /// space is checked separately.
    /// </summary>
    private static string GameObjectPath_ObjName_Forbidden_Symbols = "/" + StrMy.BackSlash; // And also space at end



    /// <summary>
    /// Screen position passed to the most recent LEGACY_HitTest_Coord call, kept so other code can
    /// read where the last test was made.
    /// </summary>
    public static Vector3 legacy_HitTest_Coord__Last_ScreenCoordinates;
    /// <summary>
    /// When true, LEGACY_HitTest_AllInput ignores touches in the Ended or Canceled phase in the
    /// needButton=false mode, and it skips touch testing altogether in the held (neither up nor
    /// down) mode.
    /// </summary>
    public static bool hitTest_AllInput_TouchPhase_EndedEtc_NotUse = false; // это для использования тача во время Moved по панели, когда кнопка нажата для More 
    /// <summary>
    /// Value of GamePlay.gp.gui_Current_Panel captured on a touch Began or a mouse button down. Up
    /// and held hit tests return false if the current panel has changed since, so a press counts
    /// only on the panel where it started.
    /// </summary>
    private static GameObject hitTest_TouchBegin__Gui_Current_Panel; // если начался на одной панели, то должен и закончиться, без калибровки и прочих виниетов
    // debug
    public static float debug__hitTest_Success__Last_Time_frameCount = -1; // чтобы только одно hitTest за кадр
    /// <summary>
    /// Debug capture, filled only when GamePlay.DEBUG is set: the finger, delta time and phase of
    /// the first held touch examined in a frame, recorded before its hit test. The frame-count
    /// field keeps later touches of the same frame from overwriting it.
    /// </summary>
    public static int debug__hitTest_Success__fingerId;
    public static float debug__hitTest_Success__deltaTime;
    public static TouchPhase debug__hitTest_Success__Touch_Phase = TouchPhase.Ended;


    /// <summary>
    /// Suffix appended to a resource name to find the TextAsset holding raw image bytes, e.g. "bg"
    /// is looked up as "bg_jpg".
    /// </summary>
    private static string Resources_Load__Texture_JPG_As_BYTES__Postfix = "_jpg";


    //
    // MS public static string Parent_Name_4Error(GameObject obj)
    //
    public static string Parent_Name_4Error(GameObject obj)
    {
        // Used only to build error text: a root object yields the placeholder "_no_parent_"
        // instead of a null dereference.
        if (!obj.transform.parent)
            return "_no_parent_";

        return obj.transform.parent.name ;
    }
    // MF public static string Parent_Name_4Error(GameObject obj)

    //
    // MS public static bool Array_CheckForEmptyPlaces_Do(ArrayList arr, int maxEmptyPlaces)
    //

    public static bool Array_CheckForEmptyPlaces_Do(ArrayList arr, int maxEmptyPlaces)
    {
        // Counts null entries in the list and fails once the count reaches maxEmptyPlaces. The
        // limit is inclusive, so with maxEmptyPlaces 2 a list with two nulls already returns
        // false.
        int emptyCount = 0;
        int       maxEmptyPlaceIndex;
        maxEmptyPlaceIndex = 3;
        for (int i = 0; i < arr.Count; i++)
        {
          if (arr[i] == null)
          {
              emptyCount++;
              // Logs a warning for every null from the limit onward, so a list with four nulls and
              // a limit of 2 logs at the second, third and fourth null before the final summary
              // warning.
              if (emptyCount >= maxEmptyPlaces)
              {
                  Debug.LogWarning("Array_CheckForEmptyPlaces_Do. Too many empty places. index more than bounds :" + i);
                  maxEmptyPlaceIndex++;
              }
          }
        }

        if (emptyCount >= maxEmptyPlaces)
        {
            Debug.LogWarning("Array_CheckForEmptyPlaces_Do. Too many empty places. And this is idexes in each KindOne. Count = " + emptyCount);
            return false;
        }
        return true;
    }
    // MF public static bool Array_CheckForEmptyPlaces_Do(ArrayList arr, int maxEmptyPlaces)


    public static int ArrayOfString_IndexOf(string[] arr, string str, bool caseSensetive)
    {
        // Linear search returning the first matching index, or -1 when nothing matches or the
        // array is empty.
        for (int i = 0; i < arr.Length; i++)
        {
            if( caseSensetive )
            {
                if (arr[i] == str)
                    return i;
            }
            else
            {
                // Case-insensitive matching upper-cases both sides on every comparison, so "abc"
                // matches "ABC". A null element or null str would throw here, while the
                // case-sensitive branch simply compares them.
                if (arr[i].ToUpper() == str.ToUpper())
                    return i;
            }
        }
        return -1;
    }


    
    //
    // MS Physics
    //

    public static void Object_Stop(GameObject obj)
    {
      // Does nothing on objects without a Rigidbody.
      if (obj.GetComponent<Rigidbody>() == null)
          return;

      // Kinematic bodies are left alone; only physics-driven bodies have their linear and angular
      // velocity zeroed.
      if (!obj.GetComponent<Rigidbody>().isKinematic)
      {
        obj.GetComponent<Rigidbody>().velocity = new Vector3(0.0F, 0.0F, 0.0F);
        obj.GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0F, 0.0F, 0.0F);
      }
    }

    public static void Object_Velocitize(GameObject obj, Vector3 velocity, Vector3 angularVelocity)
    {
        // Unlike Object_Stop, this writes both velocities even on a kinematic body; objects
        // without a Rigidbody are skipped.
        if (obj.GetComponent<Rigidbody>() == null)
            return;

        obj.GetComponent<Rigidbody>().velocity = velocity;
        obj.GetComponent<Rigidbody>().angularVelocity = angularVelocity;
    }


    //
    // MS public static void _aa__ObjectAndChildren_Active_Property(GameObject obj, bool active)
    //

    public static void _aa__ObjectAndChildren_Active_Property(GameObject obj, bool active)
    {
        Debug.LogError("It's \tinpossible to set it to active back - nothing is serach.");
    }
    // MF public static void _aa__ObjectAndChildren_Active_Property(GameObject obj, bool active)


    //
    // MS Layer
    //

    public static void ChildrenToParentLayer(GameObject obj)
    {
        // Copies obj's layer onto every Transform in its subtree, including inactive ones outside
        // the editor cache path. obj itself is in the list, so it is rewritten with its own layer.
        if (!obj)
        {
            return;
        }


        Component[] transformComponents = Transforms_As_ComponentArr_GetQuicken(obj, true);

        if (transformComponents != null)
        foreach (Transform tChild in transformComponents)
        {
            tChild.gameObject.layer = obj.layer;
        }
    }


    /// <summary>
    /// Sets the root first so that ChildrenToParentLayer, which reads obj.layer, propagates the new
    /// value to the whole subtree.
    /// </summary>
    public static void ObjectAndChildren_ToLayer(GameObject obj, int layer)
    {
        if (!obj)
        {
            return;
        }


        obj.layer = layer;

        ChildrenToParentLayer(obj);
    }

    public static void ObjectAndChildren_Show_Hide_via_Renderer(GameObject obj, bool show)
    {
        if (!obj)
        {
            return;
        }


        // Unlike ChildrenToParentLayer there is no null check on the list, so this relies on the
        // Transform lookup always returning an array.
        Component[] transformComponents = Transforms_As_ComponentArr_GetQuicken(obj, true);

        foreach (Transform tChild in transformComponents)
        {
            // Only MeshRenderer is toggled; other renderer types in the subtree keep their state,
            // and the objects stay active.
            MeshRenderer rend = tChild.gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            if (rend)
            {
                rend.enabled = show;
            }
        }
    }

    public static void ObjectAndChildren_Active_Fast(GameObject obj, Component[] transformComponents, bool activeParam, bool animationsStop = false, bool useTweaks = false, GameIs useTweaks__gpa_GameIs_Use = GameIs.None, LanguageType useTweaks__gpa_LanguageIs_Use = LanguageType.None)
    {
        // Takes a prebuilt Transform list so callers that toggle the same hierarchy repeatedly can
        // reuse one array. The list normally includes obj itself, so obj is switched too.
        if (!obj)
        {
            return;
        }

        if (transformComponents == null)
        {
            return;
        }

        foreach (Transform tChild in transformComponents)
        {
            // Animations are stopped before the object is deactivated, while the component is
            // still reachable in its active state.
            if (animationsStop)
            if (tChild.gameObject.GetComponent<Animation>())
            {
                tChild.gameObject.GetComponent<Animation>().Stop();
            }

            // Each entry is switched individually, so the state of every child is set explicitly
            // rather than inherited from the parent's active flag.
            tChild.gameObject.SetActive(activeParam);

            // After the plain SetActive, any TweakMy found on the child gets a second, tweak-aware
            // activation call carrying the game and language filters.
            if (useTweaks)
            {
                TweakMy fnd = TweakMy.Get(tChild.gameObject, true);
                if ( fnd )
                {
                   // In the editor the tweak is reinitialized before every use, because editor
                   // code can reach this without the play-time setup having run.
                   if (App.Editor_Now(false))
                   {
                      fnd.SeveralGamesSame_Initialize(); // надежности ради
                   }
                   fnd.SetActive_WithTweaks(activeParam, new TweakMy.Params(useTweaks__gpa_GameIs_Use, useTweaks__gpa_LanguageIs_Use));
                }
            }
        }
    } // ObjectAndChildren_Active_Fast


    //
    // MS public static void ObjectAndChildren_Active(GameObject obj, bool activeParam, bool animationsStop )
    //
    public static void ObjectAndChildren_Active(GameObject obj, bool activeParam, bool animationsStop, bool useTweaks = false, GameIs useTweaks__gpa_GameIs_Use = GameIs.None, LanguageType useTweaks__gpa_LanguageIs_Use = LanguageType.None)
    {
        // Builds the subtree list (cached outside the editor) and delegates. A null obj is caught
        // by the null check in the Fast variant.
        Component[] transformComponents = Transforms_As_ComponentArr_GetQuicken(obj, true);

        ObjectAndChildren_Active_Fast(obj, transformComponents, activeParam, animationsStop, useTweaks, useTweaks__gpa_GameIs_Use, useTweaks__gpa_LanguageIs_Use);
    } // ObjectAndChildren_Active


    public static void ObjectAndChildren_Active(GameObject obj, bool activeParam)
    {
        // Plain activation without stopping animations or applying tweaks.
        ObjectAndChildren_Active(obj, activeParam, false);
    }


    public static void ObjectAndChildren_Active_UseTweaks(GameObject obj, bool activeParam, bool useTweaks, GameIs useTweaks__gpa_GameIs_Use, LanguageType useTweaks__gpa_LanguageIs_Use)
    {
        ObjectAndChildren_Active(obj, activeParam, false, useTweaks, useTweaks__gpa_GameIs_Use, useTweaks__gpa_LanguageIs_Use);
    }
    public static void ObjectAndChildren_Active_UseTweaks(GameObject obj, bool activeParam)
    {
        // Applies tweaks with GameIs.None and LanguageType.None as filter values.
        ObjectAndChildren_Active(obj, activeParam, false, true);
    }


    //
    // MS public static void Alpha_Set(GameObject obj, float a)
    //
    public static void Alpha_Set(GameObject obj, float a, float alpha_Initial = -1 )
    {
        // Input is clamped to [0, 1] with an error logged, so out-of-range values still take
        // effect at the nearest bound.
        if (a > 1.0f)
        {
            Debug.LogError("Alpha_Set. a>1. obj=" + obj);
            a = 1.0f;
        }

        if (a < 0.0f)
        {
            Debug.LogError("Alpha_Set. a<0. obj=" + obj);
            a = 0.0f;
        }

        // -1 marks "no initial alpha". Otherwise the clamped value is scaled by it, e.g. a = 0.8
        // with alpha_Initial = 0.5 writes 0.4. The initial value itself is not clamped.
        if (alpha_Initial != -1)
        {
            a *= alpha_Initial;
        }

        // Every alpha source present on the object is written, not just the first; Alpha_Get reads
        // them in the same order.
        if (obj.GetComponent<Renderer>())
        {
            Color col = obj.GetComponent<Renderer>().material.color;
            col.a = a;
            obj.GetComponent<Renderer>().material.color = col;
        }

        if (obj.GetComponent<GUITexture>())
        {
            Color col = obj.GetComponent<GUITexture>().color;
            // GUITexture alpha is stored at half scale, so 0.4 becomes 0.2. Alpha_Get doubles it
            // back.
            a = a / 2.0f;
            col.a = a;
            obj.GetComponent<GUITexture>().color = col;
        }

        if (obj.GetComponent<GUIText>())
        {
            Color col = obj.GetComponent<GUIText>().material.color;
            col.a = a;
            obj.GetComponent<GUIText>().material.color = col;
        }
    } // Alpha_Set


    //
    // MS public static float Alpha_Get(GameObject obj)
    //
    public static float Alpha_Get(GameObject obj, bool noLightErrors = false, bool noHardErrors = true)
    {
        // -1 means "no source read yet". Sources are tried in the order Renderer, GUITexture,
        // GUIText, and once one has produced a value any later source present makes the method
        // return that first value.
        float resultingAlpha = -1.0f;

        if (obj.GetComponent<Renderer>())
        {
            if (resultingAlpha != -1.0f)
            {
                if( !noHardErrors )
                    Debug.LogError("Alpha_Get. More than 1 sources in obj=" + obj.name);

                return resultingAlpha;
            }

            resultingAlpha = obj.GetComponent<Renderer>().material.color.a;
        }

        if (obj.GetComponent<GUITexture>())
        {
            if (resultingAlpha != -1.0f)
            {
                if( !noHardErrors )
                    Debug.LogError("Alpha_Get. More than 1 sources in obj=" + obj.name);

                return resultingAlpha;
            }

            resultingAlpha = obj.GetComponent<GUITexture>().color.a;

            // Undoes the halving done by Alpha_Set: a stored 0.2 reads as 0.4. Results just above
            // 1 (below 1.01) come from float error and are snapped to 1 silently.
            resultingAlpha *= 2; // 0<->0.5 range there
            if (resultingAlpha > 1.0f && resultingAlpha < 1.01)
            {
                resultingAlpha = 1.0f;
            }

            // A doubled value still above 1 means the stored alpha was above 0.5. It is logged
            // with up to two ancestor names and clamped to 1.
            if (resultingAlpha > 1.0f)
            {
                Debug.LogError("Alpha_Get. GUITexture multiply by 2 is more 1 in obj=" + obj.name);
                if (obj.transform.parent)
                {
                    Debug.LogError("      parent = " + obj.transform.parent.name);

                    if (obj.transform.parent.transform.parent)
                    {
                        Debug.LogError("\t        parent of parent = " + obj.transform.parent.transform.parent.name);
                    }
                }


                resultingAlpha = 1.0f;
            }
        }

        if (obj.GetComponent<GUIText>())
        {
            if (resultingAlpha != -1.0f)
            {
                if( !noHardErrors )
                    Debug.LogError("Alpha_Get. More than 1 sources in obj=" + obj.name);

                return resultingAlpha;
            }

            resultingAlpha = obj.GetComponent<GUIText>().material.color.a;
        }

        // With no alpha source the object is reported as fully opaque (1), so callers doing fades
        // still get a usable value.
        if (resultingAlpha == -1)
        {
            if (!noLightErrors)
                Debug.LogError("Alpha_Get. No sources in obj=" + obj.name);

            return 1.0f;
        }
        else
            return resultingAlpha;
    } // Alpha_Get



    //
    // MS public static void Alpha_Set_AllChildren(GameObject obj, float alpha, bool includeParent = false)
    //
    public static void Alpha_Set_AllChildren(GameObject obj, Component[] transformComp, float alpha, bool includeParent = false, float[] alpha_Initial = null)
    {
        // The root is identified by reference inside the list, since
        // Transforms_As_ComponentArr_GetQuicken includes obj's own Transform.
        if (!obj)
        {
            return;
        }


        Component tChildComponent;
        Transform tChild;
        for (int i = 0; i < transformComp.Length; i++)
        {
            tChildComponent = transformComp[i];
            tChild = tChildComponent as Transform;

            // alpha_Initial, when given, is indexed in parallel with transformComp, so it must
            // have an entry for every list position in the same order, typically captured from the
            // same list.
            float alpha_Initial_IfNot = -1.0f;
            if (alpha_Initial != null)
            {
                alpha_Initial_IfNot = alpha_Initial[i];
            }


            // The root is skipped unless includeParent is set; every other entry always gets the
            // alpha.
            if (tChild.gameObject == obj)
            {
                if( includeParent )
                   Alpha_Set(tChild.gameObject, alpha, alpha_Initial_IfNot);
            }
            else
            {
                Alpha_Set(tChild.gameObject, alpha, alpha_Initial_IfNot);
            }
        }
    } // Alpha_Set_AllChildren

    //
    // MS public static void Alpha_Set_AllChildren_Slow(GameObject obj, float alpha, bool includeParent = false)
    //

    public static void Alpha_Set_AllChildren_Slow(GameObject obj, float alpha, bool includeParent = false)
    {
        if (!obj)
        {
            return;
        }


        // Builds the Transform list on every call and passes no initial alphas, so every object
        // receives the raw alpha value.
        Component[] transformComp = Transforms_As_ComponentArr_GetQuicken(obj, true);

        Alpha_Set_AllChildren(obj, transformComp, alpha, includeParent);
    } // Alpha_Set_AllChildren_Slow


    public static void Animation_Remove_All_Clips(Animation animation)
    {
        if (!animation)
        {
            Debug.LogWarning("Animation_Remove_All_Clips. animation is null. OK?");
            return;
        }

        // Safety counter against a loop that never empties the clip list. The limit is the square
        // of the starting count, e.g. 3 clips allow 9 iterations before giving up with an error.
        int ccOut = 0;

        int clipsCountStart = animation.GetClipCount();

        // Each pass enumerates the states, removes the clip of the first non-null one, and breaks
        // out, because the collection changes under the enumerator after RemoveClip. The while
        // loop then restarts enumeration on the shrunk set.
        while (animation.GetClipCount() > 0 )
        {
            foreach (AnimationState animState in animation) // первый - это текущий проигрывающийся, удаляем его
            {
                ccOut ++;
                if( ccOut > clipsCountStart*clipsCountStart )
                {
                    Debug.LogError("Animation_Remove_All_Clips. Very much removes, but still some clips. Initial "+clipsCountStart + ". Now "+animation.GetClipCount()+ ". animation = "+animation.name);
                    return;
                }

                // A state without a clip still triggers the break without removing anything. In
                // that case only the ccOut guard ends the loop.
                if( animState )
                {
                    if( animState.clip )
                       animation.RemoveClip(animState.clip);
                    break;
                }
            }
        }

        if (animation.GetClipCount() != 0)
        {
            Debug.LogError("Animation_Remove_All_Clips. After removing there is some clips yet. animation = " + animation.name);
            return;
        }

    } // Animation_Remove_All_Clips

    //
    // MS public static bool Camera_OnOff(GameObject cam, bool on)
    //

    public static bool Camera_OnOff(GameObject cam, bool on)
    {
        // Returns false without touching anything when the object has no Camera. Otherwise the
        // camera and any AudioListener beside it are switched together, so one active camera also
        // owns the listener.
        if (!cam.GetComponent<Camera>())
        {
            return false;
        }

        cam.GetComponent<Camera>().enabled = on;

        AudioListener listenner = cam.GetComponent(typeof(AudioListener)) as AudioListener;
        if (listenner)
        {
            listenner.enabled = on;
        }

        return true;
    } // Camera_OnOff


    //
    // MS public static void Camera_OnOff_BySwitchBetween(string camName0, string camName1)
    //

    public static void Camera_OnOff_BySwitchBetween(string camName0, string camName1)
    {
        GameObject cam0 = GameObject.Find(camName0);
        GameObject cam1 = GameObject.Find(camName1);

        // If cam1 exists and its camera is disabled, cam1 is switched on and cam0 off. Otherwise,
        // including when cam1 is not found, cam0 is switched on and cam1 off. The pair therefore
        // flips on each call.
        int offCam = 0;
        if( cam1 )
        if (!cam1.GetComponent<Camera>().enabled)
        {
            offCam = 1;
        }

        Camera_OnOff(cam0, offCam == 0);
        Camera_OnOff(cam1, offCam == 1);
    }


    public static void Application_Quit()
    {
        // Application.Quit does not stop the frame at once. Every Transform that FindObjectsOfType
        // returns is then deactivated, so no scripts keep running visible work during shutdown, in
        // whatever order the objects are returned.
        Application.Quit();

        // To do It inmrdiately - We'll uese FindObjectsOfType (no matter what - active first or child first)

        UnityEngine.Object[] ctr = GameObject.FindObjectsOfType(typeof(Transform));  

        foreach (Transform tChild in ctr)  
        {
            tChild.gameObject.SetActive(false);
        }
    }


    public static GameObject GameObject_Find(string name, bool noError_If_NotFound = false)
    {
        // Wrapper over GameObject.Find that logs a miss unless told not to. It returns null on a
        // miss either way.
        GameObject findedGameObject = GameObject.Find(name);

        if (!findedGameObject)
        {
            if( !noError_If_NotFound )
               Debug.LogError("GameObject_Find. Unable to fine gameobject '" + name + "'");
            return null;
        }

        return findedGameObject;
    }


    //
    // MS Object_Find_In_Children
    //
    public static GameObject Object_Find_In_Children(GameObject parentObj, string nameToFind, bool noErrorIfNotFound = false)
    {
        // Search covers parentObj itself and its whole subtree, and returns the first exact name
        // match in list order. A name shared by several descendants yields whichever comes first.
        Component[] transformComponents = ProcsUnityMy.Transforms_As_ComponentArr_GetQuicken( parentObj, true );

        if (transformComponents == null)
        {
            Debug.LogError("Object_Find_In_Children. No children found in: " + parentObj.name);
           return null;
        }

        foreach (Transform tChild in transformComponents)
        {
            if (tChild.name == nameToFind)
            {
                return tChild.gameObject;
            }
        }

        if (!noErrorIfNotFound)
          Debug.LogError("Object_Find_In_Children. Not found:" + nameToFind + " in: " + parentObj.name);
        return null;

    }// Object_Find_In_Children


    //
    // MS public static Animation Animation_Find_In_Children(GameObject parentObj, bool findInParent=true)
    //
    public static Animation Animation_Find_In_Children(GameObject parentObj, bool findInParent = true, bool noErrorIfNotFound=false)
    {
        // Returns the first Animation in the subtree in list order. With findInParent true, that
        // can be the parent's own.
        Component[] transformComponents = ProcsUnityMy.Transforms_As_ComponentArr_GetQuicken(parentObj, true);

        if (transformComponents == null)
        {
            Debug.LogError("Animation_Find_In_Children. No transf found in: " + parentObj.name);
            return null;
        }


        foreach (Transform tChild in transformComponents)
        {
            // With findInParent false only the parent's own Transform is skipped; its descendants
            // are still searched.
            if( ! findInParent )
            if( tChild == parentObj.transform)
                continue;

            if (tChild.GetComponent<Animation>() != null)
            {
                return tChild.GetComponent<Animation>();
            }
        }

        if (!noErrorIfNotFound)
          Debug.LogError("Animation_Find_In_Children. Not found in:" + parentObj.name);
        return null;
    } // Animation_Find_In_Children


    public static bool Prefs_GetBool(string key, bool def)
    {
        // Booleans are stored as ints through MathMy.B2I and read back with MathMy.I2B, so the
        // default is converted the same way before the PlayerPrefs lookup.
        int defInt = MathMy.B2I(def);

        int intPrefs = PlayerPrefs.GetInt(key, defInt);

        bool outChk = MathMy.I2B(intPrefs);

        return outChk;
    }


    public static void Prefs_SetBool(string key, bool b)
    {
        // Writes the int form only; saving to disk is left to PlayerPrefs' own handling.
        int bInt = MathMy.B2I(b);

        PlayerPrefs.SetInt(key, bInt);
    }


    public static bool ArrayList_CheckForEmptyPlaces_Do(ArrayList arr, int maxEmptyPlaces)
    {
        // Same inclusive null-count rule as Array_CheckForEmptyPlaces_Do: the list fails once the
        // number of null entries reaches maxEmptyPlaces.
        int emptyCount = 0;
        for (int i = 0; i < arr.Count; i++)
        {
            if (arr[i] == null)
            {
                emptyCount++;
                if (emptyCount >= maxEmptyPlaces)
                {
                    Debug.LogWarning("Array_CheckForEmptyPlaces_Do. Too many empty places. index more than bounds :" + i);
                }
            }
        }

        if (emptyCount >= maxEmptyPlaces)
        {
            Debug.LogWarning("Array_CheckForEmptyPlaces_Do. Too many empty places. And this is idexes in each KindOne. Count = " + emptyCount);
            return false;
        }
        return true;
    }
    // MF public static bool ArrayList_CheckForEmptyPlaces_Do(ArrayList arr, int maxEmptyPlaces)


    public static Component[] ArrayList_To_ComponentArr(ArrayList arr, bool canBeNullElements)
    {
        // A null list is an error and yields null; an empty list yields a zero-length array, which
        // callers such as GetComponentsInChildren_Dividers treat as "nothing found" rather than a
        // failure.
        if ((ArrayList)arr == null)
        {
            Debug.LogError("ProcsUnityMy. arrList is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        if (arr.Count <= 0)
        {
            return new Component[0];
        }

        Component[] outer = new Component[arr.Count];
        for (int i = 0; i < arr.Count; i++)
        {
            // Elements that are null or not Components become null through the "as" cast. When
            // canBeNullElements is false this is only logged, and the null is still copied, so the
            // output length always equals the input count.
            Component comp = arr[i] as Component;
            if (comp == null && !canBeNullElements)
            {
                Debug.LogError("ProcsUnityMy. ArrayList has null element at index (and !canBeNullElements) i = " + i + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            }
            outer[i] = comp;
        }
        return outer;
    }


    public static Component Array_Component_ByName(Component[] arr, string name)
    {
        // Null slots are skipped. The first component whose GameObject name matches exactly is
        // returned, else null.
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i])
            {
                if (arr[i].name == name)
                {
                    return arr[i];
                }
            }
        }
        return null;
    }



    public static bool Array_Is_Component_In(Component[] arr, Component comp)
    {
        // Reference comparison, so a null comp returns true when the array holds a null slot.
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] == comp)
            {
                return true;
            }
        }
        return false;
    }


    public static GameObject ArrayOfGameObject_Get_ByName(GameObject[] arr, string name)
    {
        // Null slots are skipped and the first exact name match wins.
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i])
            {
                if (arr[i].name == name)
                {
                    return arr[i];
                }
            }
        }
        return null;
    }


    public static GameObject ArrayListOfGameObject_Get_ByName(ArrayList arrList, string name)
    {
        // Entries that are not GameObjects are treated like null and skipped.
        for (int i = 0; i < arrList.Count; i++)
        {
            GameObject obj = arrList[i] as GameObject;
            if (obj)
            {
                if (obj.name == name)
                {
                    return obj;
                }
            }
        }
        return null;
    }


    public static int ArrayOfGameObject_IndexOf(GameObject[] arr, GameObject obj)
    {
        // A null target is rejected with an error instead of matching the first null slot.
        if (obj == null)
        {
            Debug.LogError ("ProcsUnityMy. ArrayOfGameObject_IndexOf. obj is null.");
            return -1;
        }
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] == obj)
            {
                return i;
            }
        }
        return -1;
    }
    // MF public static int ArrayOfGameObject_IndexOf(GameObject[] arr, GameObject obj)


    public static ArrayList TopVisibleAll_GameObjects_ArrayListOfTrasformAs()
    {
       // Collects the scene roots: every Transform FindObjectsOfType returns that has no parent.
       UnityEngine.Object[] allTransforms = GameObject.FindObjectsOfType(typeof(Transform));

       // An empty scene yields an empty list, never null.
       ArrayList arrayList = new ArrayList(); // If count = 0 then return empty array.

       foreach (Transform allTransformsChild in allTransforms)
       {
           if (allTransformsChild.parent != null)
           {
               continue;
           }

           arrayList.Add(allTransformsChild);
       } 

       return arrayList;
    } // TopVisibleAll_GameObjects_ArrayListOfTrasformAs

    public static Transform[] TopVisibleAll_GameObjects_TrasformAs()
    {
        ArrayList arrayList = TopVisibleAll_GameObjects_ArrayListOfTrasformAs();

        // Copies the root list into a typed array of the same length and order.
        Transform[] arr = new Transform[arrayList.Count];

        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = arrayList[i] as Transform;
        }

        return arr;
    }

    public static GameObject[] TopVisibleAll_GameObjects_GameObjectsAs()
    {
        ArrayList arrayList = TopVisibleAll_GameObjects_ArrayListOfTrasformAs();

        // Same roots as GameObjects.
        GameObject[] arr = new GameObject[arrayList.Count];

        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = (arrayList[i] as Transform).gameObject;
        }

        return arr;
    }


    public static Component Component_Get_InParents_SelfYesNo(GameObject objInitial, Type type, bool self_Also, bool noErrorIfNotFound)
    {
        if (!objInitial)
        {
            Debug.LogError("ProcsUnityMy. !objInitial. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        // With self_Also the search starts at objInitial; otherwise it starts at its parent, and a
        // root object gives null (logged unless noErrorIfNotFound). Both paths use the
        // divider-ignoring upward walk.
        if (self_Also)
        {
            return Component_Get_InParents_CBR(objInitial, type, noErrorIfNotFound);
        }

        Transform parent = objInitial.transform.parent;
        if (!parent)
        {
            if (!noErrorIfNotFound)
            {
                Debug.LogError("ProcsUnityMy. Component_Get_InParents_Self. No parent in obj = " + DebugMy.Hier(objInitial) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            }
            return null;
        }

        return Component_Get_InParents_CBR(parent.gameObject, type, noErrorIfNotFound);
    }


    public static Component Component_Get_AlsoChildren_SelfYesNo(GameObject objInitial, Type type, bool self_Also, bool noErrorIfNotFound)
    {
        if (!objInitial)
        {
            Debug.LogError("ProcsUnityMy. !objInitial. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        // With self_Also the object and its whole subtree are searched, inactive ones included.
        if (self_Also)
        {
            return Component_Get_AlsoChildren(true, objInitial, type, noErrorIfNotFound, -1);
        }

        // Without self_Also each direct child's subtree is searched in child order, with errors
        // suppressed per child. Only the final miss is reported.
        Transform tr = objInitial.transform;
        for (int i = 0; i < tr.childCount; i++)
        {
            Transform child = tr.GetChild(i);
            Component comp = Component_Get_AlsoChildren(true, child.gameObject, type, true, -1);
            if (comp)
            {
                return comp;
            }
        }

        if (!noErrorIfNotFound)
        {
            Debug.LogError("ProcsUnityMy. Component_Get_InParents_Self. Not found Type: " + type + ". In obj = " + DebugMy.Hier(objInitial) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
        }
        return null;
    }


    public static Component[] Transforms_As_ComponentArr_GetQuicken(GameObject obj, bool includeInactive = true)
    {
        // Outside the editor a FindFast component on obj may hold a prebuilt full-depth Transform
        // array. It is returned as-is, ignoring includeInactive, when the component opts in and is
        // initialized.
        if (!App.Editor_Now(false))
        {
            FindFast fnd = FindFast.Get(obj, true);
            if (fnd)
            if (fnd.procsUnityMy_Redundancy)
            {
                // An uninitialized or empty cache is only warned about. The call still succeeds
                // through the full Unity lookup below.
                if (!fnd.initialized)
                {
                    Debug.LogWarning("ProcsUnityMy. FindFast but not initialized. Continue with full GetComponentsInChildren. obj = " + DebugMy.Hier(obj) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                }
                else if (fnd.finder.procsUnityMy_TransformAsCompArr_FullDeep == null)
                {
                    Debug.LogWarning("ProcsUnityMy. FindFast but fnd.finder.procsUnityMy_TransformAsCompArr_FullDeep is null. Continue with full GetComponentsInChildren. obj = " + DebugMy.Hier(obj) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                }
                else
                {
                    return fnd.finder.procsUnityMy_TransformAsCompArr_FullDeep;
                }
            }
        }

        // Unity's GetComponentsInChildren includes obj's own Transform first, which is why callers
        // compare entries against the root.
        return obj.GetComponentsInChildren(typeof(Transform), includeInactive);
    }


    public static bool GameObjectPath_NameOfThis_CorrectIs(GameObject obj, bool noErrorIfNot = false)
    {
        if (!obj)
        {
            Debug.LogError("StrMy. obj is null. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        // An empty name is invalid because it would leave an empty segment in a path that
        // GameObjectPath_Obj_Get rejects.
        if (obj.name.Length < 1)
        {
            if (!noErrorIfNot)
                Debug.LogError("StrMy. obj name is less that 1. Parent = " + Parent_Name_4Error(obj) + ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        // Any forward or back slash in the name fails the check at its first occurrence.
        for (int i = 0; i < obj.name.Length; i++)
        {
            if (GameObjectPath_ObjName_Forbidden_Symbols.IndexOf(obj.name[i]) != -1)
            {
                if (!noErrorIfNot)
                {
                    Debug.LogError("StrMy. Invalide symbol in obj name [i]=" + obj.name[i] + ". obj = " + obj.name + ".[StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
                }
                return false;
            }
        }

        // A trailing space is rejected as well, so names ending in whitespace cannot appear in a
        // path.
        if (obj.name[obj.name.Length - 1] == ' ')
        {
            if (!noErrorIfNot)
            {
                Debug.LogError("StrMy. Space ant the end not allowed. In obj name=" + obj.name + ". obj = " + obj.name + ".[StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
            }
            return false;
        }

        return true;
    }


    public static string GameObjectPath_Full(GameObject obj)
    {
        if (!obj)
        {
            Debug.LogError("StrMy. obj is null. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        // Every name on the way to the root is validated, so a returned path can always be split
        // back on "/" without ambiguity.
        if (!GameObjectPath_NameOfThis_CorrectIs(obj, false))
        {
            Debug.LogError("StrMy. *. obj = " + obj.name + ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        string path = obj.name;
        for (Transform parent = obj.transform.parent; parent; parent = parent.parent)
        {
            if (!GameObjectPath_NameOfThis_CorrectIs(parent.gameObject, false))
            {
                Debug.LogError("StrMy. *. Invalide char in some parent of obj = " + obj.name + ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return null;
            }

            // Ancestors are prepended while walking up, e.g. Leaf under Mid under Root gives
            // "Mid/Leaf" and then "Root/Mid/Leaf".
            path = parent.name + "/" + path;
        }

        return path;
    }


    public static GameObject GameObjectPath_Obj_Get(string fullPath, ArrayList topTransformsList, bool noErrorIfNotfound = false)
    {
        // Resolves a path from GameObjectPath_Full against a caller-supplied list of root
        // Transforms rather than scanning the scene each time.
        if (topTransformsList == null)
        {
            Debug.LogError("ProcsUnityMy. topTransformsList is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        string divider = "/";
        // The path is split on "/" with StrMy helpers. Segment 0 names a root, and each later
        // segment names a direct child of the previous match.
        int paramCount = StrMy.Parameter_Count(fullPath, divider);
        if (paramCount <= 0)
        {
            Debug.LogError("ProcsUnityMy. Parameter_Count==0. In fullPath = " + fullPath + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        string topName = StrMy.Parameter_Get(fullPath, divider, 0);
        if (string.IsNullOrEmpty(topName))
        {
            Debug.LogError("ProcsUnityMy. Top object name is null or empty. fullPath = " + fullPath + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        Transform curTr = null;
        // The first root with the matching name wins, so duplicate root names resolve to whichever
        // comes first in the list. A null entry aborts the whole lookup.
        foreach (Transform listTr in topTransformsList)
        {
            if (!listTr)
            {
                Debug.LogError("ProcsUnityMy. Some listTr is null in topTransformsList. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return null;
            }

            if (listTr.name == topName)
            {
                curTr = listTr;
                break;
            }
        }

        if (!curTr)
        {
            if (!noErrorIfNotfound)
            {
                Debug.LogError("ProcsUnityMy. topName not found in topTransformsList. topName = " + topName + ".  fullPath = " + fullPath + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            }
            return null;
        }

        // Starts at 1 because segment 0 was matched against the roots. A one-segment path returns
        // the root itself.
        for (int i = 1; i < paramCount; i++)
        {
            string curName = StrMy.Parameter_Get(fullPath, divider, i);
            if (string.IsNullOrEmpty(curName))
            {
                Debug.LogError("ProcsUnityMy. Invalide name at parameter index = " + i + ". fullPath = " + fullPath + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return null;
            }

            // Transform.Find with a plain name looks only among curTr's direct children, so every
            // intermediate level must be named in the path.
            Transform curChildTr = curTr.Find(curName);
            GameObject curObj = curChildTr ? curChildTr.gameObject : null;
            if (!curObj)
            {
                if (!noErrorIfNotfound)
                {
                    Debug.LogError("ProcsUnityMy. curName not found in curTr. curName = " + curName + ". curTr = " + DebugMy.Hier(curTr) + ".  fullPath = " + fullPath + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                }
                return null;
            }

            curTr = curObj.transform;
        }

        return curTr.gameObject;
    }


    public static GameObject GameObjectPath_Obj_Get_AutoTop_VERYSLOWCAN(string fullPath)
    {
        ArrayList topTransformsList = null;

        // The editor scans the scene for roots on every call. A running game instead relies on
        // GamePlay.bypass_TopTransformsList, which must be filled before this is called.
        if (App.Editor_Now(false))
        {
            topTransformsList = TopVisibleAll_GameObjects_ArrayListOfTrasformAs();
            if (topTransformsList == null)
            {
                Debug.LogError("ProcsUnityMy. Cant ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs(). [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return null;
            }
        }
        else
        {
            topTransformsList = GamePlay.bypass_TopTransformsList;
            if (topTransformsList == null)
            {
                Debug.LogError("ProcsUnityMy. GamePlay.bypass_TopTransformsList not initialized yet. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return null;
            }
        }

        return GameObjectPath_Obj_Get(fullPath, topTransformsList, false);
    }


    public static GameObject GameObject_From_Object(UnityEngine.Object unityObject, bool noError_If_Initially_NULL = false)
    {
        if (!unityObject)
        {
            if (!noError_If_Initially_NULL)
            {
                Debug.LogError("ProcsUnityMy. unityObject is null. . [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            }
            return null;
        }

        // A GameObject is returned directly. A Component maps to its owner; any other Unity object
        // type, such as an asset, gives an error and null.
        GameObject obj = unityObject as GameObject;
        if (obj)
        {
            return obj;
        }

        Component comp = unityObject as Component;
        if (comp)
        {
            return comp.gameObject;
        }

        Debug.LogError("ProcsUnityMy. Type of unityObject is unknown. unityObject = " + unityObject + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
        return null;
    }


    public static Transform Transform_From_Object(UnityEngine.Object unityObject, bool noError_If_Initially_NULL = false)
    {
        if (!unityObject)
        {
            if (!noError_If_Initially_NULL)
            {
                Debug.LogError("ProcsUnityMy. unityObject is null. . [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            }
            return null;
        }

        // Same dispatch as GameObject_From_Object, returning the Transform instead.
        GameObject obj = unityObject as GameObject;
        if (obj)
        {
            return obj.transform;
        }

        Component comp = unityObject as Component;
        if (comp)
        {
            return comp.transform;
        }

        Debug.LogError("ProcsUnityMy. Type of unityObject is unknown. unityObject = " + unityObject + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
        return null;
    }


    /// <summary>
    ///   <para>Returns the component of Type type in the GameObject or any of its children using depth first search.</para>
    /// </summary>
    public static Component GetComponentInChildren_Dividers(GameObject obj, Type type, bool includeInactive, bool dividersIgnore)
    {
        if (!obj)
        {
            Debug.LogError("ProcsUnityMy. !obj. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }


        // Only the case of ignoring dividers for active objects alone maps directly to Unity's
        // single-result lookup. Every other combination goes through the list version and takes
        // its first entry.
        if (dividersIgnore && !includeInactive)
         return obj.GetComponentInChildren(type);

        // When dividers are not ignored, the list version logs and returns null, so this returns
        // null too.
        Component[] objs = GetComponentsInChildren_Dividers(obj, type, includeInactive, dividersIgnore);

        if (objs == null)
            return null;

        if (objs.Length <= 0)
            return null;

        return objs[0]; 

    }


    //
    // MS public static Component[] GetComponentsInChildren_Dividers(GameObject obj, Type type, bool includeInactive, bool dividersIgnore, bool dividersIgnore_False_IgnoreNonBase = false )
    //

    public static Component[] GetComponentsInChildren_Dividers(GameObject obj, Type type, bool includeInactive, bool dividersIgnore, bool dividersIgnore_False_IgnoreNonBase = false, int childDeep = -1 )
    {
        if (!obj)
        {
            Debug.LogError("ProcsUnityMy. !obj. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        // includeInactive is passed to Unity here; the result includes obj's own components.
        Component[] objs = obj.GetComponentsInChildren(type, includeInactive);

        // Only the divider-ignoring mode is handled. Otherwise an error with the hierarchy is
        // logged and null returned.
        if (!dividersIgnore)
        {
            DebugMy.LogError_WithHierarchy("ProcsUnityMy. GetComponentsInChildren_Dividers. Divider NOT ignored.", obj);
            return null;
        }


        ArrayList listSelected = new ArrayList();

        foreach (Component singleComp in objs)
        {
            // A negative childDeep keeps every depth. Otherwise components deeper than the limit
            // are dropped, e.g. 0 keeps only obj's own and 1 also keeps its direct children.
            if (childDeep >= 0)
            if (Child_Deep_Get(obj, singleComp.gameObject) > childDeep)
                continue;

            listSelected.Add(singleComp);
        }

        // If count = 0, or NO, then no error and return empty array
        Component[] outArr = ArrayList_To_ComponentArr(listSelected, false);

        if (outArr == null)
        {
            DebugMy.LogError_WithHierarchy("ProcsUnityMy. GetComponentsInChildren_Dividers. !compArr from listSelected.", obj);
            return null;
        }
        return outArr;
    }
    // MF public static Component[] GetComponentsInChildren_Dividers(GameObject obj, Type type, bool includeInactive, bool dividersIgnore, bool dividersIgnore_False_IgnoreNonBase = false )



    //
    // MS public static bool Component_Get(out Component returnValue, GameObject obj, bool fromParentStrict, Type type, bool noErrorIfNotFound, int maxCount, bool alsoInChildren, bool alsoInChildren_DividersIgnore, bool noErrorIfNotFound_False_Return_True = false)
    //

    public static bool Component_Get(out Component returnValue, GameObject obj, bool fromParentStrict, Type type, bool noErrorIfNotFound, int maxCount, bool alsoInChildren, bool alsoInChildren_DividersIgnore, bool noErrorIfNotFound_False_Return_True = false)
    {
        // The out value is cleared first, so every early return leaves it null except the too-many
        // case, which hands back the first component.
        returnValue = null; 

        // A null obj counts as success when errors are suppressed, letting optional lookups go on
        // with a null result.
        if (obj == null)
        {
            if (!noErrorIfNotFound)
            {
                Debug.LogError("Component_Get. Obj is null. Type=" + type);
                return false;
            }
            return true;
        }


        // fromParentStrict moves the search to the parent and never looks at obj itself. A root
        // object is an error unless suppressed.
        if (fromParentStrict)
        {
            if (!obj.transform.parent)
            {
                if (!noErrorIfNotFound)
                {
                    Debug.LogError("Component_Get. Parent is null but fromParent. obj = " + DebugMy.Hier(obj) + ". Type=" + type);
                    return noErrorIfNotFound_False_Return_True;
                }
                return true;
            }
            else
                obj = (obj.transform.parent as Component).transform.gameObject; // обнуоили текущий на парентский
        }

        Component returnNow = null;

        // maxCount -1 means "no count limit": a single lookup on obj, or through the subtree
        // including inactive objects.
        if (maxCount == -1)
        {
            if (alsoInChildren)
            {
               returnNow = GetComponentInChildren_Dividers(obj, type, true, alsoInChildren_DividersIgnore);
            }
            else
            {
                returnNow = obj.GetComponent(type);
            }
        }


        // With a limit, all matches are collected so they can be counted, and the first becomes
        // the result.
        if (maxCount != -1)
        {
            Component[] objs;

            if (alsoInChildren)
            {
                objs = GetComponentsInChildren_Dividers(obj, type, true, alsoInChildren_DividersIgnore);
            }
            else
            {
                objs = obj.GetComponents(type);
            }

            if (objs != null)
            {
                if (objs.Length > 0)
                {
                    returnNow = objs[0];
                }

                // Exceeding the limit returns false but still delivers the first match, e.g.
                // maxCount 1 with two matches gives the first one and false.
                if (objs.Length > maxCount)
                {
                    Debug.LogError ("Component_Get. Type is more then need in obj (returning first anyway, but with 'false'). Obj = " + obj.name + ". Type=" + type + ". maxCount = " + maxCount + ". now = "+ objs.Length);
                    returnValue = returnNow;
                    return false;
                }
            }
        }



        // A miss with errors suppressed falls through and returns true with a null value. Reported
        // misses return noErrorIfNotFound_False_Return_True.
        if( ! returnNow )
        if (!noErrorIfNotFound)
        {
            Debug.LogError("Component_Get. Type not found in obj = " + obj.name + ". Type=" + type);
            return noErrorIfNotFound_False_Return_True;
        }

        returnValue = returnNow;
        return true;
    } // Component_Get



    //
    // MS public static Component Component_Get (GameObject obj, Type type, bool noErrorIfNotFound = false, int maxCount = -1)
    //

    public static Component Component_Get (GameObject obj, Type type, bool noErrorIfNotFound = false, int maxCount = -1)
    {
        Component returnValue = null;
        // Looks on obj itself only, no parent shift, no children. The bool result is discarded, so
        // errors show only as a null return.
        Component_Get(out returnValue, obj, false, type, noErrorIfNotFound, maxCount, false, true, false);
        return returnValue;
    }

    public static Component Component_Get (GameObject obj, bool fromParent, Type type, bool noErrorIfNotFound = false, int maxCount = -1)
    {
        Component returnValue = null;
        // Same as above but can shift the search to the parent first.
        Component_Get(out returnValue, obj, fromParent, type, noErrorIfNotFound, maxCount, false, true, false);
        return returnValue;
    }

    public static Component Component_Get_AlsoChildren(bool dividersIgnore, GameObject obj, Type type, bool noErrorIfNotFound = false, int maxCount = -1)
    {
        Component returnValue = null;
        // Searches obj and its subtree, inactive objects included. The single-result path is used
        // when maxCount is -1.
        Component_Get(out returnValue, obj, false, type, noErrorIfNotFound, maxCount, true, dividersIgnore, false);
        return returnValue;
    }



    //
    // MS public static bool Component_Get_InParents(out Component returnValue, GameObject objInitial, Type type, bool noErrorIfNotFound, bool dividersIgnore = false, bool dividersIgnore_False_IgnoreNonBase = false, Type[] typesStopScan = null )
    //
    public static bool Component_Get_InParents(out Component returnValue, GameObject objInitial, Type type, bool noErrorIfNotFound, bool dividersIgnore = false, bool dividersIgnore_False_IgnoreNonBase = false, Type[] typesStopScan = null, bool noErrorIfNotFound_False_Return_True = false)
    {
        returnValue = null;

        if (!objInitial)
        {
            Debug.LogError( "ProcsUnityMy. objInitial is null. type to Get = "+ type + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }


        Transform objCheck = objInitial.transform;


        // Walks from objInitial toward the root, checking one object at a time with a plain
        // self-only lookup whose errors are suppressed.
        while (objCheck != null)
        {
            if (!Component_Get(out returnValue, objCheck.gameObject, false, type, true, -1, false, false, false))
            {
                Debug.LogError("ProcsUnityMy. *. objCheck = "+DebugMy.Hier( objCheck.gameObject ) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return false;
            }

            if (returnValue != null) 
            {
                return true;
            }


            // If any of the stop types is on the current object, the walk ends there after that
            // object has been checked for the wanted type, and control falls through to the
            // not-found handling.
            if (typesStopScan != null)
            {
                bool stopScan_NoError = false;
                foreach (Type typeStopScan in typesStopScan)
                {
                    Component compStopScan = null;
                    if (!Component_Get(out compStopScan, objCheck.gameObject, false, typeStopScan, true, -1, false, false, false) )
                    {
                        Debug.LogError("ProcsUnityMy. *. objCheck = "+DebugMy.Hier( objCheck.gameObject ) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                        return false;
                    }

                    if (compStopScan)
                    {
                        stopScan_NoError = true;
                        break;
                    }
                }

                if ( stopScan_NoError )
                {
                   break;
                }
            }


            // Reaching the root without a hit ends the walk and leads to the not-found result.
            if (objCheck.parent == null) // дошли верха
            {
                break;
            }

            objCheck = objCheck.parent;


            // This check runs after moving to a parent, so with dividersIgnore false only
            // objInitial itself is examined, and stepping upward returns false with an error.
            if (!dividersIgnore)
            {
                Debug.LogError("ProcsUnityMy. divider NOT ignored. Not right. objCheck = " + DebugMy.Hier(objCheck.gameObject) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return false;
            }
        }



        // Not found with errors suppressed returns true with a null value; a reported miss returns
        // the caller's chosen flag.
        if (!noErrorIfNotFound)
        {
            Debug.LogError("ProcsUnityMy. Not found type is self or parents. type = " + type + ".objInitial = "+ DebugMy.Hier(objInitial) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return noErrorIfNotFound_False_Return_True;
        }

        return true;
    } // Component_Get_InParents
    // MF public static bool Component_Get_InParents(out Component returnValue, GameObject objInitial, Type type, bool noErrorIfNotFound, bool dividersIgnore = false, bool dividersIgnore_False_IgnoreNonBase = false, Type[] typesStopScan = null )


    public static Component Component_Get_InParents (GameObject objInitial, Type type, bool noErrorIfNotFound)
    {
        Component comp;
        // Passes dividersIgnore false, so only objInitial itself is searched before the upward
        // step fails. Any false result is turned into null.
        if (!Component_Get_InParents(out comp, objInitial, type, noErrorIfNotFound, false))
            return null;

        return comp;
    }

    public static Component Component_Get_InParents_CBR(GameObject objInitial, Type type, bool noErrorIfNotFound)
    {
        Component comp;
        // Passes dividersIgnore true, so the whole chain up to the root is searched.
        if (!Component_Get_InParents(out comp, objInitial, type, noErrorIfNotFound, true))
            return null;

        return comp;
    }

    public static Component Component_Get_InParents_DividersIgnore_NonBase(GameObject objInitial, Type type, bool noErrorIfNotFound)
    {
        Component comp;
        // Passes dividersIgnore false with the non-base flag set, which the walk does not read, so
        // the search behaves like Component_Get_InParents above.
        if (!Component_Get_InParents(out comp, objInitial, type, noErrorIfNotFound, false, true))
            return null;

        return comp;
    }


    public static bool Component_Get_Arr_Slower (out Component[] compArr, out Component compZeroIfHas, out int arrLenght, GameObject obj, Type type, int minCount = -1, int maxCount = -1)
    {
        compZeroIfHas = null;
        arrLenght = 0;

        // Looks on obj only, no children. The array is kept in compArr even when a count check
        // later fails.
        compArr = obj.GetComponents(type);

        if (compArr != null)
        if (maxCount != -1)
        {
            // The max check runs before the length and first element are set, so on this failure
            // arrLenght stays 0 and compZeroIfHas null.
            if (compArr.Length > maxCount)
            {
                Debug.LogError("Component_Get_Arr_Slower. Type is more then need in obj (returning NULL). Obj = " + obj.name + ". Type=" + type + ". maxCount = " + maxCount + ". now = " + compArr.Length);
                return false;
            }
        }

        if (compArr != null)
        {
            arrLenght = compArr.Length;
        }

        if (arrLenght > 0)
        {
             compZeroIfHas = compArr[0]; 
        }

        // The min check runs after they are set, so on this failure both already describe the
        // found components.
        if (minCount != -1)
        if (arrLenght < minCount)
        {
            Debug.LogError("Component_Get_Arr_Slower. Type is less then need in obj (returning NULL). Obj = " + obj.name + ". Type=" + type + ". minCount = " + minCount + ". now = " + arrLenght);
            return false;
        }

        return true;
    } // Component_Get_Arr__Slower

    public static Component[] Component_Get_Arr_Simple_Slower(GameObject obj, Type type, int minCount = -1, int maxCount = -1)
    {
        int arrLenght;
        Component compZeroIfHas;
        Component[] compArr;
        // Collapses any count failure to a null return, dropping the partial array the detailed
        // version leaves in compArr.
        if (!Component_Get_Arr_Slower(out compArr, out compZeroIfHas, out arrLenght, obj, type, minCount, maxCount))
            return null;

        return compArr;
    }
     


    public static bool ComponentsArr_Is_StandardOnlyAndSpecial(Component[] compArr, Type[] canAlso_TypeBased, bool noError_If_ExceptAllowed)
    {
        if (compArr == null)
        {
            Debug.LogError("ProcsUnityMy. compArr is null. " + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }



        // Each component must be a Transform (or derived from one) or match one of
        // canAlso_TypeBased, as judged by ReflectionProcsMy.Class_Is_SameOrSubOf. The first
        // component that is neither makes the whole array fail.
        foreach (Component comp in compArr)
        {
            if (ReflectionProcsMy.Class_Is_SameOrSubOf (comp, typeof(Transform)))
            {
                continue;
            }


            if (ReflectionProcsMy.Class_Is_SameOrSubOf(comp, typeof(GameObject)))
            {
                continue;
            }


            // A null allow-list means only Transform-based components pass.
            if (canAlso_TypeBased != null)
            {
                bool allowed = false;
                foreach (Type type in canAlso_TypeBased)
                {
                    if (ReflectionProcsMy.Class_Is_SameOrSubOf(comp, type))
                    {
                        allowed = true;
                        break;
                    }
                }

                if (allowed)
                {
                    continue;
                }
            }


            // The detailed log prints the offending type and the whole array;
            // noError_If_ExceptAllowed silences it but not the false result.
            if (!noError_If_ExceptAllowed)
            {
                Debug.LogError("ProcsUnityMy. Some component must not be but present. comp type = " + comp.GetType() + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                Debug.LogError("    Array: " + SystemProcs.Array_Component_DebugStr(compArr));
            }
            return false; // some non allowed comp
        }

        return true; // no errors - everything is ok
    } // ComponentsArr_Is_StandardOnlyAndSpecial



    public static bool GameObject_Components_Is_StandardOnlyAndSpecial (GameObject obj, bool and_No_Children, Type[] canAlso_TypeBased, bool noError_If_ExceptAllowed)
    {
        // The optional no-children rule is checked first, so a parent fails before its components
        // are examined.
        if (and_No_Children)
        {
            if (obj.transform.childCount != 0)
            {
                if (!noError_If_ExceptAllowed)
                {
                    Debug.LogError("ProcsUnityMy. Object have children which was not allowed by 'and_No_Children'. obj = "+DebugMy.Hier(obj)+". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                }
                return false;
            }
        }

        // Asking for typeof(Component) returns every component on the object, the Transform
        // included.
        Component[] compArr = obj.GetComponents(typeof(Component));
        if (compArr == null)
        {
            Debug.LogError("ProcsUnityMy. Cant get compinents. obj = "+DebugMy.Hier(obj)+". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }


        if (!ComponentsArr_Is_StandardOnlyAndSpecial(compArr, canAlso_TypeBased, noError_If_ExceptAllowed))
        {
            if (!noError_If_ExceptAllowed)
            {
                Debug.LogError("ProcsUnityMy. *. obj = " + DebugMy.Hier(obj) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            }
            return false;
        }



        return true;
    }


    public static bool LEGACY_HitTest_Coord(GameObject obj, Vector3 screenCoordinates)
    {
        // The coordinates are recorded before the component check, so they update even when the
        // object has no GUI element.
        legacy_HitTest_Coord__Last_ScreenCoordinates = screenCoordinates;

        // GUIText takes precedence over GUITexture when both are present. An object with neither
        // logs errors and returns false.
        if (obj.GetComponent<GUIText>())
        {
            return obj.GetComponent<GUIText>().HitTest(screenCoordinates );
        }

        if (obj.GetComponent<GUITexture>())
        {
            return obj.GetComponent<GUITexture>().HitTest(screenCoordinates);
        }

        Debug.LogError("HitTest_Coord. No GUIXxx in '" + obj.name + ". Parent=" + Parent_Name_4Error(obj));
        if (obj.transform.parent)
        {
            Debug.LogError("               No GUIXxx. Parent = '" + obj.transform.parent);
        }
        return false;
    } // HitTest_Coord



    //
    // MS public static bool LEGACY_HitTest_AllInput(GameObject obj, bool needButton = true, bool needUp = true, bool needDown = false)
    //
    public static bool LEGACY_HitTest_AllInput(GameObject obj, bool needButton = true, bool needUp = true, bool needDown = false)
    {
        // Touches are scanned first and mouse input afterwards. Any touch that hits returns true
        // at once, and a panel mismatch returns false at once without testing the remaining
        // touches or the mouse.
        foreach (Touch touch in Input.touches)
        {
            // Every Began touch overwrites the stored panel, so with several fingers the latest
            // Began in the loop sets the reference for up and held tests.
            if ( touch.phase == TouchPhase.Began )
            {
                hitTest_TouchBegin__Gui_Current_Panel = GamePlay.gp.gui_Current_Panel;
            }

            // needButton false is a hover-style test: any touch position counts regardless of
            // phase, unless the shared flag excludes Ended and Canceled touches.
            if (!needButton)
            {
                bool press = true;
                if (hitTest_AllInput_TouchPhase_EndedEtc_NotUse)
                {
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        press = false;
                    }
                }

                if (press)
                {
                    if ( LEGACY_HitTest_Coord(obj, touch.position) )
                        return true;
                }
            }
            else
            {
                // needUp, needDown and the held case are separate checks, so with both up and down
                // requested either phase can produce a hit.
                if (needUp)
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        // A release only counts on the panel where the press began; otherwise the
                        // method answers false outright.
                        if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) // не закончился там же где и начался - не обрабатываем
                        {
                            return false;
                        }
                        if ( LEGACY_HitTest_Coord(obj, touch.position) )
                        {
                            return true;
                        }
                    }
                }
                // Down presses have no panel check, since the stored panel was just set from this
                // same Began touch.
                if (needDown)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        if ( LEGACY_HitTest_Coord(obj, touch.position) )
                        {
                            return true;
                        }
                    }
                }
                // With neither up nor down requested the test is for a finger still held on the
                // object, i.e. any phase except Ended and Canceled.
                if (!needUp && !needDown)
                {
                    if (!hitTest_AllInput_TouchPhase_EndedEtc_NotUse) // используется для отлеживания нажатой кнопи, когда происходит touch на интераектной панели
                    {
                        if (touch.phase != TouchPhase.Ended &&  touch.phase != TouchPhase.Canceled ) // это при переключения окон при нажатом "More..!" Поэтому - этот факт оставляем
                        {
                            // Debug capture runs for the first held touch examined in a frame,
                            // whether or not the hit test below succeeds.
                            if (GamePlay.DEBUG)
                            if (debug__hitTest_Success__Last_Time_frameCount != Time.frameCount)
                            {
                                debug__hitTest_Success__Last_Time_frameCount = Time.frameCount;
                                debug__hitTest_Success__fingerId = touch.fingerId;
                                debug__hitTest_Success__deltaTime = touch.deltaTime;
                                debug__hitTest_Success__Touch_Phase = touch.phase;
                            }

                            if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) // не закончился там же где и начался - не обрабатываем
                            {
                                return false;
                            }

                            if ( LEGACY_HitTest_Coord(obj, touch.position) )
                            {
                                return true;
                            }
                        }
                    }
                }
            } // else
        }

        // for mouse input
        bool thisIsNotFlashStandalone;
        // Mouse testing is skipped on iPhone, Android and Tizen players and runs on every other
        // platform, where the mouse stands in for a single touch.
        thisIsNotFlashStandalone = true;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            thisIsNotFlashStandalone = false;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            thisIsNotFlashStandalone = false;
        }
        if (Application.platform == RuntimePlatform.TizenPlayer)
        {
            thisIsNotFlashStandalone = false;
        }


        if (thisIsNotFlashStandalone)
        {
            // Mirrors the touch Began handling: a left-button press sets the reference panel for
            // up and held tests.
            if (Input.GetMouseButtonDown(0))
            {
                hitTest_TouchBegin__Gui_Current_Panel = GamePlay.gp.gui_Current_Panel;
            }



            // Without needButton the current mouse position is tested with no button required, so
            // merely hovering over the object hits.
            if (!needButton)
            {
                if ( LEGACY_HitTest_Coord(obj, Input.mousePosition) )
                    return true;
            }
            else
            {
                if (needUp)
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) // не закончился там же где и начался - не обрабатываем
                        {
                            return false;
                        }

                        if ( LEGACY_HitTest_Coord(obj, Input.mousePosition) )
                            return true;
                    }
                }
                if (needDown)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        if ( LEGACY_HitTest_Coord(obj, Input.mousePosition) )
                            return true;
                    }
                }

                // Held mode: the left button must be down and the panel unchanged since the press
                // began.
                if (!needUp && !needDown)
                {
                    if (Input.GetMouseButton(0))
                    {
                        if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) // не закончился там же где и начался - не обрабатываем
                        {
                            return false;
                        }

                        if ( LEGACY_HitTest_Coord(obj, Input.mousePosition) )
                            return true;
                    }
                }
            }
        }

        return false;
    } // HitTest_AllInput
    // MF public static bool LEGACY_HitTest_AllInput(GameObject obj, bool needButton = true, bool needUp = true, bool needDown = false)



    public static bool LEGACY_HitTest_Coord_In_Child(GameObject parentObj, string childName, Vector3 screenCoordinates)
    {
        // Resolves the child by exact name anywhere in the subtree, including the parent itself,
        // before testing it; a miss logs twice, once here and once in the search.
        GameObject nextObj = Object_Find_In_Children(parentObj, childName);
        if (!nextObj)
        {
            Debug.LogError("HitTest_In_Child. Not found '" + childName + "' in: " + parentObj.name);
            return false;
        }

        return LEGACY_HitTest_Coord(nextObj, screenCoordinates);
    }


    public static bool LEGACY_HitTest_AllInput_In_Child(GameObject parentObj, string childName, bool needButton = true, bool needUp = true, bool needDown = false)
    {
        GameObject nextObj = Object_Find_In_Children(parentObj, childName);
        if (!nextObj)
        {
            Debug.LogError("HitTest_In_Child. Not found '" + childName + "' in: " + parentObj.name);
            return false;
        }

        return LEGACY_HitTest_AllInput(nextObj, needButton, needUp, needDown);
    }


    //
    // MS public static Transform ParentTop_Get(Transform child, bool canBeItSelf)
    //

    public static Transform ParentTop_Get(Transform child, bool canBeItSelf)
    {
        if (!child)
        {
            Debug.LogError("ProcsUnityMy. child is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }


        // A root passed in is its own top only when canBeItSelf allows it; otherwise error and
        // null.
        if (!child.parent)
        {
            if (!canBeItSelf)
            {
                Debug.LogError("ProcsUnityMy. child is top parent it self but !canBeItSelf. child = " + DebugMy.Hier(child)+ " [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]" );
                return null;
            }

            return child;
        }

        Transform parent;

        // Climbs until the current Transform has no parent. For C under B under A, starting at C,
        // parent goes B then A, and A is returned.
        for (parent = child.parent; parent != null; parent = parent.parent)
        {
            if (!parent.parent)
            {
                break;
            }
        }

        return parent;
    } // ParentTop_Get

    public static GameObject ParentTop_Get_GameObject(Transform child, bool canBeItSelf)
    {
        if (!child)
        {
            Debug.LogError("ProcsUnityMy. child is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        Transform goTransform = ProcsUnityMy.ParentTop_Get(child, canBeItSelf);

        if (!goTransform)
            return null;

        return goTransform.gameObject;
    } // ParentTop_Get

    public static GameObject ParentTop_Get_GameObject(GameObject child, bool canBeItSelf)
    {
        if (!child)
        {
            Debug.LogError("ProcsUnityMy. child is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return null;
        }

        return ParentTop_Get_GameObject(child.transform, canBeItSelf);
    } // ParentTop_Get_GameObject



    //
    // MS public static bool ParentTop_Same_Is(Transform child, Transform child_2)
    //

    public static bool ParentTop_Same_Is(Transform child, Transform child_2)
    {
        if (!child)
        {
            Debug.LogError("ProcsUnityMy. child is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        if (!child_2)
        {
            Debug.LogError("ProcsUnityMy. child_2 is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }


        // Two objects share a hierarchy when both climb to the same root; a root compared with its
        // own descendant counts as shared because canBeItSelf is true here.
        Transform tr = ParentTop_Get(child, true);
        Transform tr_2 = ParentTop_Get(child_2, true);

        return tr == tr_2;
    } // ParentTop_Same_Is

    public static bool ParentTop_Same_Is(GameObject child, GameObject child_2)
    {
        if (!child)
        {
            Debug.LogError("ProcsUnityMy. child is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        if (!child_2)
        {
            Debug.LogError("ProcsUnityMy. child_2 is null. [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        return ParentTop_Same_Is(child.transform, child_2.transform);
    } // ParentTop_Same_Is


    //
    // MS public static bool Child_Is(Transform parent, Transform possibleChild, bool canSelfParent, bool noError_If_NotChild = false)
    //

    public static bool Child_Is(Transform parent, Transform possibleChild, bool canSelfParent, bool noError_If_NotChild = false)
    {
        if (!parent)
        {
            Debug.LogError("ProcsUnityMy. Child_Is. parentComponent is null. . [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        if (!possibleChild)
        {
            Debug.LogError("ProcsUnityMy. Child_Is. possibleChildComponent is null. parent=" + DebugMy.Hier(parent) + ". [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }


        // Identity is handled separately: an object is its own "child" only when canSelfParent is
        // set.
        if (parent == possibleChild)
        {
            if (canSelfParent)
            {
                return true;
            }

            if (!noError_If_NotChild)
            {
                Debug.LogError("ProcsUnityMy. Child_Is. Not a child! It is same object BUT !canSelfParent. possibleChild = " + DebugMy.Hier(possibleChild) + ". parent must be = " + DebugMy.Hier(parent) + ". [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
            }

            return false;
        }


        // Walks ancestors of possibleChild upward; any match with parent, at any depth, makes it a
        // descendant.
        Transform parentPrev_Or_Child = possibleChild;
        while (parentPrev_Or_Child.transform.parent)
        {
            parentPrev_Or_Child = parentPrev_Or_Child.transform.parent;

            if (parentPrev_Or_Child == parent)
            {
                return true;
            }
        }


        if (!noError_If_NotChild)
        {
            Debug.LogError("ProcsUnityMy. Not a child! possibleChild = " + DebugMy.Hier(possibleChild) + ". parent must be = " + DebugMy.Hier(parent) + ". [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
        }

        return false;
    } // Child_Is

    public static bool Child_Is_Comp(Component parentComponent, Component possibleChildComponent, bool canInsideParent, bool noError_If_NotChild = false)
    {
        if (!parentComponent)
        {
            Debug.LogError("ProcsUnityMy. parentComponent is null. . [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        if (!possibleChildComponent)
        {
            Debug.LogError("ProcsUnityMy. possibleChildComponent is null. parentComponent = " + DebugMy.Hier(parentComponent) + ". [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        return Child_Is(parentComponent.transform, possibleChildComponent.transform, canInsideParent, noError_If_NotChild);
    } // Child_Is_Comp

    public static bool Child_Is(GameObject parent, GameObject possibleChild, bool canInsideParent, bool noError_If_NotChild = false)
    {
        if (!parent)
        {
            Debug.LogError("ProcsUnityMy. parent is null. . [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }


        if (!possibleChild)
        {
            Debug.LogError("ProcsUnityMy. possibleChild is null. parent = " + DebugMy.Hier(parent) + ". [MonoFind. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }


        return Child_Is(parent.transform, possibleChild.transform, canInsideParent, noError_If_NotChild);
    } // Child_Is


    public static int Child_Deep_Get(Transform parent, Transform child)
    {
        // Returns the number of parent steps from child up to parent: 0 for the same object, and 2
        // for C under B under A measured from A.
        int                                      childDeep = 0;

        if (child == parent)
        {
            return childDeep;
        }

        Transform                                            childPrev_OrParent = child;
        // Each step up adds one before the comparison, so a direct child yields 1.
        while (childPrev_OrParent.transform.parent)
        {
            childDeep++;
            childPrev_OrParent = childPrev_OrParent.transform.parent;
            if (childPrev_OrParent == parent)
            {
                return childDeep;
            }
        }



        // Reaching the root without meeting parent logs an error and returns -1, which passes the
        // childDeep filter in GetComponentsInChildren_Dividers since -1 is below any limit.
        Debug.LogError("ProcsUnityMy. Child_Deep_Get. Child is not a child of parent. Child = " + DebugMy.Hier(child) + "Parent = " + DebugMy.Hier(parent));

        return -1;
    }

    public static int Child_Deep_Get(GameObject parent, GameObject child)
    {
        return Child_Deep_Get(parent.transform, child.transform);
    }


    //
    // MS Position
    //

    public static void PosWorld_X_Set(Transform tr, float x)
    {
        // Replaces one world axis and keeps the other two from the current world position.
        tr.position = new Vector3(x, tr.position.y, tr.position.z );
    }

    public static void PosWorld_Y_Set(Transform tr, float y)
    {
        tr.position = new Vector3(tr.position.x, y, tr.position.z);
    }

    public static void PosWorld_Z_Set(Transform tr, float z)
    {
        tr.position = new Vector3(tr.position.x, tr.position.y, z );
    }

    public static void PosWorld_XY_Set(Transform tr, float x, float y)
    {
        tr.position = new Vector3(x, y, tr.position.z);
    }

    public static void PosWorld_XY_Set(Transform tr, Vector3 pos)
    {
        // Takes X and Y from pos and ignores pos.z, keeping the Transform's own Z.
        tr.position = new Vector3(pos.x, pos.y, tr.position.z);
    }


    public static void PosLocal_X_Set(Transform tr, float x)
    {
        // Local-space counterparts of the world setters, each replacing only the named axes of
        // localPosition.
        tr.localPosition = new Vector3(x, tr.localPosition.y, tr.localPosition.z);
    }

    public static void PosLocal_Y_Set(Transform tr, float y)
    {
        tr.localPosition = new Vector3(tr.localPosition.x, y, tr.localPosition.z);
    }

    public static void PosLocal_Z_Set(Transform tr, float z)
    {
        tr.localPosition = new Vector3(tr.localPosition.x, tr.localPosition.y, z);
    }

    public static void PosLocal_XY_Set(Transform tr, float x, float y)
    {
        tr.localPosition = new Vector3(x, y, tr.localPosition.z);
    }

    public static void PosLocal_XY_Set(Transform tr, Vector3 pos)
    {
        tr.localPosition = new Vector3(pos.x, pos.y, tr.localPosition.z);
    }


    //
    // MS public static bool ScaleXYZ_Select_OK(float scale)
    //

    public static bool ScaleXYZ_Select_OK(float scale)
    {
        // MathMy.Float_Huge is the failure sentinel returned by ScaleXYZ_Select_Do, so a match
        // means the selection was rejected.
        if (MathMy.Equ_StdTolerance(scale, MathMy.Float_Huge))
        {
            return false;
        }

        return true;
    }


    //
    // MS public static float ScaleXYZ_Select_Do(ScaleXYZ_Select select, Vector3 s)
    //

    public static float ScaleXYZ_Select_Do(ProcsUnityMy.ScaleXYZ_Select select, Vector3 s)
    {
        // A uniform scale (all axes equal within the standard tolerance) returns X whatever the
        // selection, so Equal_Only fails only on truly unequal scales.
        if (MathMy.Equ_StdTolerance(s.x, s.y) && MathMy.Equ_StdTolerance(s.x, s.z))
        {
            return s.x;
        }

        switch (select)
        {
            case ProcsUnityMy.ScaleXYZ_Select.Equal_Only:
                Debug.LogError("ProcsUnityMy. Unequal scale not allowed. s = " + StrMy.Vector3_ToString(s) + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                // Equal_Only reports unequal scales through the sentinel rather than picking an
                // axis.
                return MathMy.Float_Huge;

            case ProcsUnityMy.ScaleXYZ_Select.Biggest_All:
                // E.g. for (2, 3, 1): Biggest_All gives 3, Less_All 1, Biggest_XY 3, Less_XY 2.
                return MathMy.Max(s.x, s.y, s.z);

            case ProcsUnityMy.ScaleXYZ_Select.Less_All:
                return MathMy.Min(s.x, s.y, s.z);

            case ProcsUnityMy.ScaleXYZ_Select.Biggest_XY:
                return MathMy.Max(s.x, s.y);

            case ProcsUnityMy.ScaleXYZ_Select.Less_XY:
                return MathMy.Min(s.x, s.y);

            case ProcsUnityMy.ScaleXYZ_Select.X:
                return s.x;

            case ProcsUnityMy.ScaleXYZ_Select.Y:
                return s.y;

            case ProcsUnityMy.ScaleXYZ_Select.Z:
                return s.z;

            default:
                // An enum value outside the listed members also yields the sentinel.
                Debug.LogError("ProcsUnityMy. Unknown select = " + select + ". [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");
                return MathMy.Float_Huge;
        } // switch (select)
    } // ScaleXYZ_Select_Do

    public static float ScaleXYZ_Select_LossyScalse(ProcsUnityMy.ScaleXYZ_Select select, Transform tr)
    {
        // Uses lossyScale, the world-space scale including all parents, rather than localScale.
        return ScaleXYZ_Select_Do(select, tr.lossyScale);
    }


    //
    // MS public static bool Obj_LocalPosition_Zero_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    //

    public static bool Obj_LocalPosition_Zero_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    {
        // An exact zero passes immediately. A value within the standard tolerance of zero is
        // snapped to exact zero and still passes.
        if (obj.transform.localPosition != new Vector3(0, 0, 0))
        {
            if (MathMy.ZeroIs_StdTolerance(obj.transform.localPosition))
            {
                obj.transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                if (!noError_If_Not)
                {
                    Debug.LogError("Obj_LocalPosition_Zero_Is. localPosition is not (0,0,0)=" + StrMy.Vector3_ToString(obj.transform.localPosition) + ". Obj hierarcy = " + DebugMy.Hier(obj));
                }

                // A clearly non-zero position fails, and is reset to zero only when asked; false
                // is returned even after the reset.
                if (set_If_Not_ReturnFalse)
                {
                    obj.transform.localPosition = new Vector3(0, 0, 0);
                }

                return false;
            }
        }

        return true;
    }


    //
    // MS public static bool Obj_LocalEuler_Zero_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    //

    public static bool Obj_LocalEuler_Zero_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    {
        // Same rule as the position check, applied to local Euler angles.
        if (obj.transform.localEulerAngles != new Vector3(0, 0, 0))
        {
            if (MathMy.ZeroIs_StdTolerance(obj.transform.localEulerAngles))
            {
                obj.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                if (!noError_If_Not)
                {
                    Debug.LogError("Obj_LocalEuler_Zero_Is. LocalEulerAngles is not (0,0,0) = " + StrMy.Vector3_ToString(obj.transform.localEulerAngles) + ". Obj hierarcy = " + DebugMy.Hier(obj));
                }

                if (set_If_Not_ReturnFalse)
                {
                    obj.transform.localEulerAngles = new Vector3(0, 0, 0);
                }

                return false;
            }
        }

        return true;
    }


    //
    // MS public static bool Obj_LocalScale_MZ_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    //

    public static bool Obj_LocalScale_MZ_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    {
        Vector3 try_Std;
        // MathMy.MoreZero_Is fills try_Std from the scale and the 0.1 fallback. That value
        // replaces the scale only when the check fails and a reset is requested.
        if (!MathMy.MoreZero_Is(out try_Std, obj.transform.localScale, new Vector3(0.1f, 0.1f, 0.1f), noError_If_Not))
        {
            if (!noError_If_Not)
            {
                Debug.LogError("Obj_LocalScale_MZ_Is. LocalScale is not >0 = " + obj.transform.localScale + ". Obj hierarcy = " + DebugMy.Hier(obj));
            }

            if (set_If_Not_ReturnFalse)
            {
                obj.transform.localScale = try_Std;
            }

            return false;
        }

        return true;
    }


    //
    // MS public static bool Obj_LocalScale_MZOne_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    //

    public static bool Obj_LocalScale_MZOne_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    {
        // Requires exactly (1, 1, 1); any other value fails before the positive-scale check runs.
        if (obj.transform.localScale != new Vector3(1, 1, 1))
        {
            if (!noError_If_Not)
            {
                Debug.LogError("Obj_LocalScale_MZOne_Is. LocalScale is not (1,1,1) = " + obj.transform.localScale + ". Obj hierarcy = " + DebugMy.Hier(obj));
            }

            if (set_If_Not_ReturnFalse)
            {
                obj.transform.localScale = new Vector3(1, 1, 1);
            }

            return false;
        }


        // Runs only on a scale that already equals one, applying the same positive-scale rule.
        if (!Obj_LocalScale_MZ_Is(obj, set_If_Not_ReturnFalse, noError_If_Not))
        {
            return false;
        }


        return true;
    }


    //
    // MS public static bool Obj_LocalTransform_Std_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    //

    public static bool Obj_LocalTransform_Std_Is(GameObject obj, bool set_If_Not_ReturnFalse = false, bool noError_If_Not = false)
    {
        // Position, rotation and scale are checked in that order and the first failure returns.
        // With set_If_Not_ReturnFalse, later parts are therefore not reset in that call.
        if (!Obj_LocalPosition_Zero_Is(obj, set_If_Not_ReturnFalse, noError_If_Not))
        {
            if (!noError_If_Not)
            {
                Debug.LogError("Obj_LocalTransform_Std_Is. Somthing not std.");
            }
            return false;
        }

        if (!Obj_LocalEuler_Zero_Is(obj, set_If_Not_ReturnFalse, noError_If_Not))
        {
            if (!noError_If_Not)
            {
                Debug.LogError("Obj_LocalTransform_Std_Is. Somthing not std.");
            }
            return false;
        }

        if (!Obj_LocalScale_MZOne_Is(obj, set_If_Not_ReturnFalse, noError_If_Not))
        {
            if (!noError_If_Not)
            {
                Debug.LogError("Obj_LocalTransform_Std_Is. Somthing not std.");
            }
            return false;
        }

        return true;
    }




    //
    // MS public static Texture2D Resources_Load_CreateEmptyTexture(ScreenTweak_TextureFormat preferedFormat)
    //

    public static Texture2D Resources_Load_CreateEmptyTexture(ScreenTweak_TextureFormat preferedFormat)
    {
        // Logging of the bytes-to-texture path goes to the console and the device log under
        // separate ScreenTweak flags.
        if (ScreenTweak.Log_Console__JPG_As_BYTES_Allow_LoadUnload) { Debug.Log("--- JPG as BYTES. preferedFormat = " + preferedFormat); }
        if (ScreenTweak.Log_Device__JPG_As_BYTES_Allow_LoadUnload ) { DebugDeviceLog.Log("--- JPG as BYTES. preferedFormat = " + preferedFormat); }


        // Eight slots prefilled with RGBA32. Each known preference overwrites the first seven in
        // priority order, so the last slot stays RGBA32 and an unlisted preference leaves all
        // eight RGBA32.
        TextureFormat[] arr = new TextureFormat[8];

        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = TextureFormat.RGBA32;
        }


        int priorityIndex = 0;

        // Bits_16 tries 16-bit formats first, Bits_24 starts with RGB24, and Bits_32 starts with
        // the 32-bit formats; each then falls back through the remaining depths.
        switch (preferedFormat)
        {
            case ScreenTweak_TextureFormat.Bits_16:
                arr[priorityIndex]   = TextureFormat.RGB565; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.RGBA4444; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.ARGB4444; priorityIndex++;

                arr[priorityIndex]   = TextureFormat.RGB24; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.RGBA32; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.ARGB32; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.BGRA32; priorityIndex++;
                break;

            case ScreenTweak_TextureFormat.Bits_24:
                arr[priorityIndex]   = TextureFormat.RGB24; priorityIndex++;

                arr[priorityIndex]   = TextureFormat.RGBA32; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.ARGB32; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.BGRA32; priorityIndex++;

                arr[priorityIndex]   = TextureFormat.RGB565; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.RGBA4444; priorityIndex++;

                arr[priorityIndex]   = TextureFormat.ARGB4444; priorityIndex++;
                break;

            case ScreenTweak_TextureFormat.Bits_32:
                arr[priorityIndex]   = TextureFormat.RGBA32; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.ARGB32; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.BGRA32; priorityIndex++;

                arr[priorityIndex]   = TextureFormat.RGB24; priorityIndex++;

                arr[priorityIndex]   = TextureFormat.RGB565; priorityIndex++;
                arr[priorityIndex]   = TextureFormat.RGBA4444; priorityIndex++;

                arr[priorityIndex]   = TextureFormat.ARGB4444; priorityIndex++;
                break;
        }


        // Returns the first 1x1 texture the constructor yields, trying formats in priority order.
        // LoadImage later sets the real size.
        foreach (TextureFormat format_1 in arr)
        {
            Texture2D texture = new Texture2D(1, 1, format_1, false);
            if (texture)
            {
                if (ScreenTweak.Log_Console__JPG_As_BYTES_Allow_LoadUnload) { Debug.Log("     Created as format = " + format_1); }
                if (ScreenTweak.Log_Device__JPG_As_BYTES_Allow_LoadUnload ) { DebugDeviceLog.Log("     Created as format = " + format_1); }
                return texture;
            }
        }

        Debug.LogError("Resources_Load_CreateEmptyTexture. Not created non of variants. preferedFormat = " + preferedFormat);
        DebugDeviceLog.Log("Resources_Load_CreateEmptyTexture. Not created non of variants. preferedFormat = " + preferedFormat);
        foreach (TextureFormat format_1 in arr)
        {
            Debug.LogError("         " + format_1);
            DebugDeviceLog.Log("         " + format_1);
        }


        return null;
        
    }

    //
    // MS public static UnityEngine.Object Resources_Load(string name, bool texture_JPG_As_BYTES_CanBe = false, ScreenTweak_TextureFormat texture_JPG_As_BYTES_CanBe_TextureFormat = ScreenTweak_TextureFormat.Bits_24)
    //

    public static UnityEngine.Object Resources_Load(string name, bool texture_JPG_As_BYTES_CanBe = false, ScreenTweak_TextureFormat texture_JPG_As_BYTES_CanBe_TextureFormat = ScreenTweak_TextureFormat.Bits_24)
    {
        // A normal Resources asset is tried first. The bytes fallback and the secondary-name retry
        // run only when it is not found.
        UnityEngine.Object outer = UnityEngine.Resources.Load(name);


        string textJPGName = string.Empty;


        // When the bytes fallback is allowed, this branch always returns, either a texture or
        // null, so the secondary-name retry below applies only when the fallback was not
        // requested.
        if ( !outer )
        if (texture_JPG_As_BYTES_CanBe)
        {


            // The bytes live in a TextAsset named with the suffix, e.g. "bg" is loaded as
            // "bg_jpg".
            textJPGName = name + Resources_Load__Texture_JPG_As_BYTES__Postfix; // Нужное и без расширения "JPG", потому что Unity не любит грузить не свои форматы	
            TextAsset text = Resources.Load(textJPGName, typeof(TextAsset)) as TextAsset;

            if (!text)
            {
                Debug.LogError("Resources_Load. Cant load text for JPG As BYTES. textJPGName = " + textJPGName);
                return null;
            }


            // Payloads under 10 bytes are rejected before decoding.
            if (text.bytes.Length < 10)
            {
                Debug.LogError("Resources_Load. Text _BYTES_ very small for JPG As BYTES. text.bytes.Length = " + text.bytes.Length + ". textJPGName = " + textJPGName );
                return null;
            }




            // A texture in the preferred bit depth is made first, and LoadImage then fills it from
            // the bytes.
            Texture2D texture2d = Resources_Load_CreateEmptyTexture( texture_JPG_As_BYTES_CanBe_TextureFormat );

            if (!texture2d)
            {
                Debug.LogError("Resources_Load. Cant create Texture2D for JPG As BYTES. Format = " + texture_JPG_As_BYTES_CanBe_TextureFormat);
                DebugDeviceLog.Log("Resources_Load. Cant cerate Texture2D for JPG As BYTES. Format = "+ texture_JPG_As_BYTES_CanBe_TextureFormat);
                return null;
            }


            // A false return from LoadImage means the bytes could not be decoded; the created
            // texture is dropped and null returned.
            if( ! texture2d.LoadImage(text.bytes) ) // http://docs.unity3d.com/Documentation/ScriptReference/Texture2D.LoadImage.html
            {
                Debug.LogError("Resources_Load. Trying to load JPG as BYTES. But cant texture.LoadImage.");
                Debug.LogError("      textJPGName: "+textJPGName);

                DebugDeviceLog.Log("Resources_Load. Trying to load JPG as BYTES. But cant texture.LoadImage.");
                DebugDeviceLog.Log("      textJPGName: " + textJPGName);
                return null;
            }

            if (ScreenTweak.Log_Console__JPG_As_BYTES_Allow_LoadUnload)
            {
                Debug.Log("++++++++++++ JPG loaded from bytes:");
                Debug.Log("        Name: " + textJPGName);
                Debug.Log("        text bytes size: " + text.bytes.Length );
                Debug.Log("        texture: " + texture2d.width + " x " + texture2d.height);
            }

            if (ScreenTweak.Log_Device__JPG_As_BYTES_Allow_LoadUnload )
            {
                DebugDeviceLog.Log("++++++++++++ JPG loaded from bytes:");
                DebugDeviceLog.Log("        Name: " + textJPGName);
                DebugDeviceLog.Log("        text bytes size: " + text.bytes.Length);
                DebugDeviceLog.Log("        texture: " + texture2d.width + " x " + texture2d.height);
            }

            // The decoded texture is returned in place of the missing asset, so callers get a
            // Texture2D either way.
            return texture2d;
        } // LoadJPGasBYTES


        // A name starting with ScreenForGame's zoom prefix gets one retry under a secondary name
        // when a secondary prefix is configured.
        if (!outer)
        {
            // The secondary prefix is expected to be three characters; another length is logged,
            // and the retry still goes ahead.
            if (ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary != string.Empty && name.IndexOf(ScreenForGame.screenForGame_Texture_Zoom_Prefix) == 0)
            {
                if( ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary.Length != 3 ) Debug.LogError("ProcsUnityMy. (ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary.Length != 3) . [ProcsUnityMy. " + MethodBase.GetCurrentMethod().Name + "]");

                // Only the first character of the name is replaced with the first character of the
                // secondary prefix, e.g. "Axyz" with secondary "Bqq" is retried as "Bxyz".
                string nameSecondary = ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary[0] + name.Substring(1);
         
                outer = UnityEngine.Resources.Load(nameSecondary);
                if (!outer)
                {
                    Debug.LogError("Resources_Load. Unable to load resource (must be in Resource folder): " + name );
                    Debug.LogError("      With secondary Nx try: "+nameSecondary);
                }
                // The retry result is returned even when it also fails, after logging both names;
                // the generic error below is not reached in that case.
                return outer;
            }

            Debug.LogError("Resources_Load. Unable to load resource (must be in Resource folder) " + name);
            Debug.LogError("        texture_JPG_As_TXT_CanBe = "+texture_JPG_As_BYTES_CanBe+ ". textJPGName = "+textJPGName);

            DebugDeviceLog.Log("Resources_Load. Unable to load resource (must be in Resource folder) " + name);
            DebugDeviceLog.Log("        texture_JPG_As_TXT_CanBe = " + texture_JPG_As_BYTES_CanBe + ". textJPGName = " + textJPGName);


            return null;
        }


        return outer;
    } // Resources_Load
    // MF public static UnityEngine.Object Resources_Load(string name, bool texture_JPG_As_BYTES_CanBe = false, ScreenTweak_TextureFormat texture_JPG_As_BYTES_CanBe_TextureFormat = ScreenTweak_TextureFormat.Bits_24)
}
