/*
 * Empty subclass of GUI_Base that GUI_Panel derives from.
 */
using UnityEngine;

public class GUI_BasePanel : GUI_Base
{
}
