/*
 * Models one eye. The constructor finds the "eyeball", "pupil" and "pupil texture" children, reads
 * their world radii from GizmoSize components and disables those components. It also stores the
 * starting eye scale and pupil position. Update_Do moves the pupil toward a look-at point, at most
 * the scaled gap between the two radii, and scales the eye by the same factor.
 */
using UnityEngine;

public class Eye
{
	/// <summary>
	/// Multiplies the distance to the target; from 1 / 0.1 = 10 units away, the pupil reaches its
	/// full offset.
	/// </summary>
	public static float LookAt_PupilOnBallR_Koeff_With_Distance = 0.1f;
	
	
	public GameObject eye_Obj;
	public GameObject eyeball_Obj;
	public GameObject pupil_Obj;
	public float eyeball_R;
	public float pupil_R;
	
	public Vector3 eye_localScale_Initial;
	public Vector3 pupil_LocalPosition_Initial;
	
	
	public EyesInObj eyesInObj;
	
	public Eye(GameObject eye_Obj_Param, EyesInObj eyesInObj_Param)
	{
		eye_Obj = eye_Obj_Param;
		eyesInObj = eyesInObj_Param;
		
		eyeball_Obj = ProcsUnityMy.Object_Find_In_Children(eye_Obj, "eyeball", false);
		GizmoSize gizmoSizeBall = eyeball_Obj.GetComponent(typeof(GizmoSize)) as GizmoSize;
		eyeball_R = gizmoSizeBall.Radius_World_Get();
		gizmoSizeBall.enabled = false;
		
		pupil_Obj = ProcsUnityMy.Object_Find_In_Children(eye_Obj, "pupil", false);
		
		GameObject pupilTextureObj = ProcsUnityMy.Object_Find_In_Children(pupil_Obj, "pupil texture", false);
		GizmoSize gizmoSizePupil = pupilTextureObj.GetComponent(typeof(GizmoSize)) as GizmoSize;
		pupil_R = gizmoSizePupil.Radius_World_Get();
		gizmoSizePupil.enabled = false;

		// Only logged; construction continues.
		if(pupil_R >  eyeball_R)
		{
			Debug.LogError("Eye. pupil_R > eyeball_R. eye_Obj=" + eye_Obj.name + ". one=" + eyesInObj.one.obj.name);
		}
		
		
		eye_localScale_Initial = eye_Obj.transform.localScale;
		pupil_LocalPosition_Initial = pupil_Obj.transform.localPosition;
	}
	
	
	public Vector3 LookAtPosition_2_PupilPosition(Vector3 lookAtPos, float scaleCoo)
	{
		lookAtPos.z = 0;
		
		// The centre used is the eye's world position offset by the pupil's starting local
		// position, in the XY plane.
		Vector3 eyeBallPos = eye_Obj.transform.position + pupil_LocalPosition_Initial;
		eyeBallPos.z = 0;
		
		
		float eyeball_R_New = eyeball_R * scaleCoo;
		float pupil_R_New = pupil_R * scaleCoo;
		
		float distanceFor_BallPos_LookAtPos = Vector3.Distance(eyeBallPos, lookAtPos);
		
		// E.g. eyeball_R 0.5, pupil_R 0.2, scaleCoo 1 and a target 5 units away: evenDistance is
		// 0.5, so the pupil moves 0.3 * 0.5 = 0.15 toward it.
		float evenDistance = distanceFor_BallPos_LookAtPos * LookAt_PupilOnBallR_Koeff_With_Distance;
		if(evenDistance > 1) evenDistance = 1;
		
		float zstanek = (eyeball_R_New - pupil_R_New) * evenDistance;
		
		// MoveTowards stops at the target, so a very close target puts the pupil on it.
		Vector3 resultPupilPosition = Vector3.MoveTowards(eyeBallPos, lookAtPos, zstanek);
		
		
		return resultPupilPosition;
		
	}
	
	
	
	public void Update_Do(Vector3 lookAtPos, float scaleCoo, bool directSet = false)
	{
		Vector3 resultPupilPosition = 
			LookAtPosition_2_PupilPosition(lookAtPos, scaleCoo);
			
			
		// The pupil keeps its own depth; only x and y follow the target.
		resultPupilPosition.z = pupil_Obj.transform.position.z;
			
		pupil_Obj.transform.position = resultPupilPosition;
		
		
		
		// Scale is computed from the stored starting scale on each call, so repeated calls do not
		// compound.
		Vector3 scaleNew = new Vector3(scaleCoo * eye_localScale_Initial.x, scaleCoo * eye_localScale_Initial.y, scaleCoo * eye_localScale_Initial.z);
		
		eye_Obj.transform.localScale = scaleNew;
		
	}
}
