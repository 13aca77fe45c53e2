using UnityEngine;

/// <summary>
/// This is an empty subclass, and GUI_Base.Get still finds it because it derives from GUI_Base.
/// </summary>
public class GUI_ElementSimple : GUI_BaseElement
{
}
