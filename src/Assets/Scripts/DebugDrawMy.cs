/*
 * Records simple gizmo shapes (a line between two points, or a cube given by center and size) with
 * a color, and keeps a capped list of them that is redrawn on request. A drawn line or cube puts
 * the previous Gizmos color back afterwards, so color settings carry over between shapes.
 */
using UnityEngine;
using System.Collections;



public class DebugDrawMy
{	
	DebugDrawWhat what;
	Vector3 p1;
	Vector3 p2;
	Color color;

	public DebugDrawMy(DebugDrawWhat what_Param, Vector3 p1_Param, Vector3 p2_Param, Color color_Param)
	{
		DebugDraw_Constructor(what_Param, p1_Param, p2_Param, color_Param);
	}

	public DebugDrawMy(DebugDrawWhat what_Param, Vector3 p1_Param, Vector3 p2_Param)
	{
		DebugDraw_Constructor(what_Param, p1_Param, p2_Param, Color.white);
	}

	/// <summary>
	/// The scalar becomes a uniform vector, so 0.5 gives a cube size of (0.5, 0.5, 0.5).
	/// </summary>
	public DebugDrawMy(DebugDrawWhat what_Param, Vector3 p1_Param, float float_Param)
	{
		DebugDraw_Constructor(what_Param, p1_Param, new Vector3(float_Param, float_Param, float_Param), Color.white);
	}
	
	/// <summary>
	/// Shared by all instances; it counts constructions, not live shapes.
	/// </summary>
	static int ID_Counter = 0;
	
	public void DebugDraw_Constructor(DebugDrawWhat what_Param, Vector3 p1_Param, Vector3 p2_Param, Color color_Param)
	{
		ID_Counter++;
		
		what = what_Param;
		p1 = p1_Param;
		p2 = p2_Param;
		color = color_Param;
	}
	
	public void DrawGizmos()
	{
		Color colorPrev = Gizmos.color;
		Gizmos.color = color;
		// p2 is the end point for a line but the size for a cube.
		switch (what)
		{
		case DebugDrawWhat.Line:
			Gizmos.DrawLine(p1, p2);
			break;
		case DebugDrawWhat.Cube_CenterSize:
			Gizmos.DrawCube(p1, p2);
			break;
		default:
			Debug.LogError("DebugMy. Update .");
			return;
		}
		Gizmos.color = colorPrev;
	}
}

public class DebugDrawArray
{
	System.Collections.ArrayList debugDrawArray;
	
	public DebugDrawArray()
	{
		debugDrawArray = new System.Collections.ArrayList();
	}
	
	public void Add(DebugDrawMy elem)
	{
		// Count > 100 still admits the add made at 100, so the list stops at 101 entries.
		if (debugDrawArray.Count > 100)
		{
			Debug.LogError("DebugMy. Add. Array is allreaydy too big.");
			
			return;
		}
		
		debugDrawArray.Add(elem);
	}
	
	public void Clear()
	{
		debugDrawArray.Clear();
	}
	
	public void DrawGizmos()
	{
		for (int d=0; d<debugDrawArray.Count; ++d)
		{
			// ArrayList accepts null, so a null passed to Add is stored and must be skipped here.
			if (debugDrawArray[d] == null)
				continue;
			
			DebugDrawMy debugDrawElem = (DebugDrawMy)debugDrawArray[d];
			debugDrawElem.DrawGizmos();
		}
	}
}
