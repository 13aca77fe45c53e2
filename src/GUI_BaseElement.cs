/*
 * Empty subclass that element components such as GUI_Element derive from.
 */
using UnityEngine;

public class GUI_BaseElement : GUI_Base
{
}
