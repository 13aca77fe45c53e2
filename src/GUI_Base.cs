/*
 * Looks up the GUI_Base component on a GameObject and logs an error when it is missing, unless
 * asked not to.
 */
using UnityEngine;
using System.Reflection;

public class GUI_Base : MonoBehaviour
{
	public static GUI_Base Get(GameObject obj,bool noError_If_NotFound=false)
	{
		GUI_Base res=
		obj.GetComponent(typeof(GUI_Base)) as GUI_Base;
		
		if(!res)
		if(!noError_If_NotFound)
		Debug.LogError("GUI_Base. No component in obj = "+DebugMy.Hier(obj)+". [GUI_Base. "+MethodBase.GetCurrentMethod().Name+"]");
		
		return(res);
	}
}
