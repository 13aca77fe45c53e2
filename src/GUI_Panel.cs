/*
 * Looks up the GUI_Panel component on a GameObject, logging an error when it is missing unless
 * suppressed.
 */
using UnityEngine;
using System.Reflection;//MethodBase

public class GUI_Panel : GUI_BasePanel
{
	/// <summary>
	/// Hides GUI_Base.Get. It matches only GUI_Panel or its subclasses, not other GUI_Base
	/// components.
	/// </summary>
	new public static GUI_Panel Get(GameObject obj,bool noError_If_NotFound=false)
	{
		GUI_Panel res=
		obj.GetComponent(typeof(GUI_Panel)) as GUI_Panel;
		
		if(!res)
		if(!noError_If_NotFound)
		Debug.LogError("GUI_Panel. No component in obj = "+DebugMy.Hier(obj)+". [GUI_Panel. "+MethodBase.GetCurrentMethod().Name+"]");
		
		return(res);
	}
}
