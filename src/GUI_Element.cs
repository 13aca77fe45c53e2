/*
 * A GUI element component that, on Awake, caches its direct children once. It then finds the
 * standard children "usu", "act", "chk" and "chk act" among them and checks that their local x,y
 * are zero. Panel_On_Process and Button_HitTest_And_Update_Process both hide direct children whose
 * names carry the '@' prefix. Click sounds go through a per-element override or the common sound
 * on GamePlay.gp. A static flag can silence clicks for every instance at once.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;
using System;

public class GUI_Element : GUI_BaseElement
{
	const char Invisible_DirectChild_PrexifChar='@';

#region Sound Click

public bool sound_Click_Off=false; // No sound.
public AudioSource sound_Click_Override=null; // If different than common.

	public static void Sound_Click_Play__Global_Off(){sound_Click_Play__Global_Disabled_Is=true;}
	public static void Sound_Click_Play__Global_On(){sound_Click_Play__Global_Disabled_Is=false;}
	public static bool Sound_Click_Play__Global_Disabled_Is(){return(sound_Click_Play__Global_Disabled_Is);}

	/// <summary>
	/// The checks run in order: global flag, per-element flag, override source, then the common
	/// sound. An override with no clip logs an error and plays nothing; it does not fall back to
	/// the common sound.
	/// </summary>
	public void Sound_Click_Play()
	{		
		if(sound_Click_Play__Global_Disabled_Is)return;
	
		if(sound_Click_Off)return;

		if(sound_Click_Override)
		{
			if(!sound_Click_Override.clip)
			{Debug.LogError("GUI_Element. No clip in sound_Click_Override. obj = "+DebugMy.Hier(gameObject)+". [GUI_Element. "+MethodBase.GetCurrentMethod().Name+"]"); return;}
			
			GamePlay.Audio_PlayOneShot_No3D(sound_Click_Override.clip,1);
			return;
		}
		else if(GamePlay.gp.gui_Sound_ClickCommon)
		{
			GamePlay.Audio_PlayOneShot_No3D(GamePlay.gp.gui_Sound_ClickCommon,1);
			return;
		}
	
	}	
	
	/// <summary>
	/// Static, so every GUI_Element shares it.
	/// </summary>
	static bool sound_Click_Play__Global_Disabled_Is=false;

#endregion Sound Click

#region children direct

public bool log_ChildrenDirect=false;

/// <summary>
/// Set only by a successful Initialize. It stays null when there are no direct children, and the
/// methods that read it then do nothing or return null.
/// </summary>
GameObject[] childrenDirect_Objs=null;

/// <summary>
/// Only deactivates and never reactivates, so a hidden child stays hidden until other code turns it
/// back on.
/// </summary>
private void Deactivate_By_Prefixes()
{
	if(childrenDirect_Objs==null)return;

	foreach(GameObject o in childrenDirect_Objs) if(o.name.Length>1)
	if(o.name[0]==Invisible_DirectChild_PrexifChar) o.SetActive(false);
}

#endregion children direct

#region Standard GUI_Element behaviours

/// <summary>
/// Same effect as Button_HitTest_And_Update_Process: it only reapplies the '@' hiding.
/// </summary>
public void Panel_On_Process()
{
	Deactivate_By_Prefixes();
}

public void Button_HitTest_And_Update_Process()
{
	Deactivate_By_Prefixes();
}

#endregion Standard GUI_Element behaviours

#region InitializeMy
	
/// <summary>
/// These four are filled by name lookup among the direct children in Initialize and are null when
/// no such child exists.
/// </summary>
[NonSerialized]public GameObject usu=null; // Object Up Separator
[NonSerialized]public GameObject act=null; // Activated
[NonSerialized]public GameObject chk=null; // Checked
[NonSerialized]public GameObject chk_act=null;
[NonSerialized]public bool has_Standard_Children=false; // Special behaviours for usu/act/chk/chk_act objects in this element.
bool initialized_As_Panel=false;
bool initialized=false;

/// <summary>
/// The flag makes the ScreenForGame call happen once per instance, however often this is called.
/// </summary>
public void Initialize_As_Panel_Try()
{
	if(initialized_As_Panel)return;
	
	ScreenForGame.GUIPanel_To_ScreenForGame(gameObject,true);
	
	initialized_As_Panel=true;
}

/// <summary>
/// A linear, exact-name search over the cached direct children that returns the first match.
/// Grandchildren are never searched.
/// </summary>
public GameObject Obj_GetByName_Fast(string name,bool noErrorIfNotFound=false)
{
	if(childrenDirect_Objs==null)
	{
		if(!noErrorIfNotFound)Debug.LogError("GUI_Element. Obj_GetByName_Fast. No buttons so not found = "+name+". In "+gameObject.name);	
		return(null);
	}

	foreach(GameObject obj_ch in childrenDirect_Objs)
	{
		if(obj_ch.name==name)
		{
			return(obj_ch);
		}
	}

	if(!noErrorIfNotFound)Debug.LogError("GUI_Element. Obj_GetByName_Fast. Not found = "+name+". In "+gameObject.name);

	return(null);
}

/// <summary>
/// Awake calls this, but other code may call it earlier. The flag is set only at the end, so an
/// early return leaves it false and a later call tries again.
/// </summary>
public void Initialize()
{
	if(initialized)return;

	// Extra GUI_Element components (subclasses included) are only logged, and initialization
	// carries on.
	Component[] comps=gameObject.GetComponents(typeof(GUI_Element));
	
	if(comps.Length>1)
	Debug.LogError("GUI_Element. Init. Moer than one GUI_Element in: "+DebugMy.Hier(gameObject));

	#region children direct

	ArrayList chDs=new ArrayList();

	// Passing true includes inactive children. The result also holds this object's own Transform
	// and deeper descendants, which the parent check below filters out.
	Component[] comps1=gameObject.GetComponentsInChildren(typeof(Transform),true);
	if(comps1==null)
	{
		Debug.LogError("GUI_Element. Init. No children found in: "+gameObject.name);
		return;
	}

	foreach(Transform tr in comps1) if(tr.parent==gameObject.transform)
	{
		chDs.Add(tr.gameObject);
	}
	
	if(chDs.Count==0)
	{
		Debug.LogError("GUI_Element. Init. No _direct_ children found in: "+gameObject.name);
		return;
	}
	
	childrenDirect_Objs=(GameObject[])chDs.ToArray(typeof(GameObject));

	if(log_ChildrenDirect)
	{
		Debug.Log("************* Direct children of GUI_Element: "+DebugMy.Hier(gameObject));
		foreach(GameObject o in childrenDirect_Objs) Debug.Log("        '"+o.name+"'");
		Debug.Log("************* End direct children.");
	}

	#endregion children direct
	
	#region standard children
	
	has_Standard_Children=false;
	// The lookup result is assigned and then tested, so each field is overwritten, with null when
	// its child is absent.
	if(usu=ProcsUnityMy.ArrayOfGameObject_Get_ByName(childrenDirect_Objs,"usu"))
	{
		has_Standard_Children=true;
		// Only x and y are checked; z may be non-zero.
		if(usu.transform.localPosition.x!=0 || usu.transform.localPosition.y!=0)
		Debug.LogError("GUI_Element. x,y must be 0 in usu/act/etc. obj = "+DebugMy.Hier(gameObject)+". [GUI_Element. "+MethodBase.GetCurrentMethod().Name+"]");
	}
	if(act=ProcsUnityMy.ArrayOfGameObject_Get_ByName(childrenDirect_Objs,"act"))
	{
		has_Standard_Children=true;
		if(act.transform.localPosition.x!=0 || act.transform.localPosition.y!=0)
		Debug.LogError("GUI_Element. x,y must be 0 in usu/act/etc. obj = "+DebugMy.Hier(gameObject)+". [GUI_Element. "+MethodBase.GetCurrentMethod().Name+"]");
	}
	if(chk=ProcsUnityMy.ArrayOfGameObject_Get_ByName(childrenDirect_Objs,"chk"))
	{
		has_Standard_Children=true;
		if(chk.transform.localPosition.x!=0 || chk.transform.localPosition.y!=0)
		Debug.LogError("GUI_Element. x,y must be 0 in usu/act/etc. obj = "+DebugMy.Hier(gameObject)+". [GUI_Element. "+MethodBase.GetCurrentMethod().Name+"]");
	}
	if(chk_act=ProcsUnityMy.ArrayOfGameObject_Get_ByName(childrenDirect_Objs,"chk act"))
	{
		has_Standard_Children=true;
		if(chk_act.transform.localPosition.x!=0 || chk_act.transform.localPosition.y!=0)
		Debug.LogError("GUI_Element. x,y must be 0 in usu/act/etc. obj = "+DebugMy.Hier(gameObject)+". [GUI_Element. "+MethodBase.GetCurrentMethod().Name+"]");
	}
	// Once any standard child exists, every direct child must sit at local x,y of zero. Violations
	// are only logged.
	if(has_Standard_Children)
	{
		foreach(Transform childTr in transform)
		{
			if(childTr.transform.localPosition.x!=0 || childTr.transform.localPosition.y!=0)
			Debug.LogError("GUI_Element. x,y must be 0 in children of button. childTr = "+DebugMy.Hier(childTr)+". [GUI_Element. "+MethodBase.GetCurrentMethod().Name+"]");
		}
	}
	
	#endregion standard children

	initialized=true;
}

private void Awake()
{
	Initialize();
}

/// <summary>
/// Hides GUI_Base.Get, so a call made through the GUI_Base type still runs the base lookup.
/// noError_If_NotFound has no default here, so callers must pass it.
/// </summary>
new public static GUI_Element Get(GameObject obj,bool noError_If_NotFound)
{
	GUI_Element res=
	obj.GetComponent(typeof(GUI_Element)) as GUI_Element;
	
	if(!res)
	if(!noError_If_NotFound)
	Debug.LogError("GUI_Element. No component in obj = "+DebugMy.Hier(obj)+". [GUI_Element. "+MethodBase.GetCurrentMethod().Name+"]");
	
	return(res);
}
#endregion InitializeMy
}
