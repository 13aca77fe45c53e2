using System;
using System.Collections;
using System.Reflection;

using UnityEngine;

public class ObjType
{// One describes one object like 'jeep' or 'left_wall'. Whole world consists of
	// Ones. Type describes behaviour of ones, their initial state,
	// and shares ONE (not for eache one that would be expencive) material
	// for all of its ones.
	public bool notReleaseWith_TypesAllArray;
	// Use this flag for objects that are some base,
	// so they always should be in the gameplay.

	public bool notSetUsedEtc_OnLoad;
	// Use this flag if you want that model objects of
	// that type must be inited each time before gameplay
	// by user call of SetUsedEtcByModel_IfLoad.

	public bool notCheck_FallOut;
	// Use this flag for objects that can't fall out even
	// if they went.

	public int index;
	// Index in array common for all types of objects.

	public string prefabName;
	// Name of original object, that is from where we clone our
	// objects of 'cloning' objects.

	public GameObject prefabObj;
	// Pointer to original original object itself.

	public int count;
	// Count of objects of this type that are currently created,
	// both used and free.

	public ObjOne[] oneArr;
	// Pointer to array of created objects.

	public bool[] usedArr;
	// To which entries of created objects array we
	// currently (are) used.

	public int layer_Initial;
	// When making clones, object was disabled, so we can
	// read stats of OriginalObj. This is one of them - initial layer.

	public Vector3 scale_Initial;
	public Vector3 position_Initial;
	public bool isTrigger_Initial;
	public bool rigidbody_isKinematic_Initial;
	public bool rigidbody_useGravity_Initial;

	public Vector3 colliderSize = Vector3.zero;
	public Vector3 colliderOffset = Vector3.zero;
	// Real sizes, their subtractions are divided on sizes of Net.

	public Vector3 colliderSize_Net = Vector3.zero;

	public int eyesCount;

	public Vector3 propellerDirection = new Vector3(1f, 0f, 0f);

	ArrayList parallelParts;

	// This field throws audiosources away fr devices that can't handle them.
	public bool audio_Off_ForSlowDevice;
	// Flags - if unit (ufo or vilain) can through it and should they do additional
	// check if one hero should throught it.
	public bool hero_CanThrough;
	public bool hero_CanThroughWithConditions;

	public ObjType
		(
		string prefabName_Param,
		int countToCreate,

		GameObject[] readyArray = null,
		// if readyArray is null, create countToCreate needed objects
		// else, readyArray.Count = countToCreate

		// to be created, using prefabName_Param as an original object
		// for cloning.
		bool container_NotNeed = false
		// Not need of creating parent to container all the objects in hierarchy.
		)
	{

		prefabName = prefabName_Param;

		var prefab = (GameObject)ProcsUnityMy.Resources_Load( prefabName_Param, false, ScreenTweak_TextureFormat.Bits_24 );

		if (!prefab)
		{
			Debug.LogError ("Can't Resources_Load");
			// On failure count stays 0 and oneArr and usedArr stay null, so the per-one loops do
			// nothing.
			return;
		}

		prefabObj = prefab;

		layer_Initial = prefab.layer;

		scale_Initial = prefab.transform. localScale;

		position_Initial = prefab.transform. position;
		if ( Mathf.Abs( position_Initial. z) > 110)
		{
			Debug.LogError ("ObjType. Too big initial Z in = " +prefab.name);
		}

		isTrigger_Initial = true;
		if (prefab.transform.GetComponent<Collider>())
		{
			isTrigger_Initial = prefab.transform.GetComponent<Collider>().isTrigger;

			colliderSize = MathUnityMy.Collider_SizeAbs_NoRotationNoScale( prefab);
			// Size and center are read without rotation or scale, then multiplied per axis by the
			// root localScale. For example, size (1, 2, 1) with scale (2, 0.5, 1) gives (2, 1, 1).
			colliderSize = MathMy.Vector3_Multiply_Each_Coordinate( colliderSize, prefab.transform.localScale);
			// conceptually important fix!
			// OCT 8-9, 2011. Converts object bounds size (after considering its scale Vector3)
			// to in game seekeable coordinates: such form in which Vector3 .x and .y
			// will participate in boolean comparisions with 'Player' its .x and .y;
			// roughly, it is not editor bounds for editor work only but in game bounds.
			colliderOffset = MathUnityMy.Collider_Center_NoRotationNoScale( prefab);
			colliderOffset = MathMy.Vector3_Multiply_Each_Coordinate( colliderOffset, prefab.transform.localScale);

			// The converted size gets one added to x and y, and z stays as converted. For example,
			// a conversion giving (2, 3, z) is stored as (3, 4, z).
			colliderSize_Net = GamePlay.gp.Pos_2_Net( colliderSize);
			colliderSize_Net.x ++;
			colliderSize_Net.y ++;
		}

		if (prefab.GetComponent<Rigidbody>())
		{
			rigidbody_isKinematic_Initial = prefab.GetComponent<Rigidbody>().isKinematic;
			rigidbody_useGravity_Initial = prefab.GetComponent<Rigidbody>().useGravity;
		}

		eyesCount = EyesInObj.Eyes_Count_In_Obj_Slow( prefab);


		// Replace child textures with their screen-specific resources.

		Component[] compArr;
		compArr = prefabObj. GetComponentsInChildren( typeof( Renderer),
			true// ..include inactive ones.
			);
		foreach (Renderer ren in compArr)
		{
			if (ren.gameObject == prefabObj)continue;
			if (!ren.enabled)continue;
			if (!ren.sharedMaterial)continue;
			if (!ren.sharedMaterial.mainTexture)continue;

			Texture tex = ren.sharedMaterial.mainTexture;

			string newResName = ScreenForGame.ResourceName_To_ScreenForGame( tex. name, false);

			if (tex. name != newResName)
			{
				if (!MoveAssets.Name_Is_Removed( newResName))
				{
					Texture newTextRes = ProcsUnityMy.Resources_Load( newResName, false, ScreenTweak_TextureFormat.Bits_24) as Texture;
					if (!newTextRes)
					{
						Debug.LogError ("ParallelPart. Can't load texture = " +newResName + ". Obj=" +ren.gameObject.name +". Check - if there is other resource with same name.");
						if (ren.gameObject.transform. parent)
						{
							Debug.LogError ("        Parent = " + ren.gameObject.transform. parent. name);
						}
						// Returning here ends the constructor before any ones are made. The type
						// then keeps count 0 and null arrays, as after a failed prefab load.
						return;
					}

					// This writes to the shared material, so every renderer using that material
					// sees the new texture.
					ren.sharedMaterial.mainTexture = newTextRes;
				}
			}

		}


		Transform parent = null;
		bool objToCreate = true;

		// A container is made only when cloning and not opted out. Ready objects keep their
		// current parent.
		if (readyArray != null)objToCreate = false;
		if (container_NotNeed)objToCreate = false;
		// Consider if we should create container for obj.

		// Create container for obj.
		if (objToCreate)
		{
			var newObj = new GameObject();

			if (newObj)
			{
				newObj.name = prefabObj.name + " - container";

				parent = newObj.transform;

				parent.parent = GamePlay.typesContainer_Tr;

				parent.localPosition = new Vector3( 0, 0, 0);
				parent.localEulerAngles = new Vector3( 0, 0, 0);
				parent.localScale = new Vector3( 1, 1, 1);
			}
			else
			{
				Debug.LogError ("ObjType ObjType. Cant new GameObject. [" + "ObjType. "
					+ "]");
			}

		}
		
		// A ready array overrides countToCreate, so its length decides the pool size.
		if (readyArray != null)countToCreate = readyArray.Length;

		count = countToCreate;
		
		oneArr = new ObjOne[ count];
		usedArr = new bool[ count];

		for (int i = 0; i < count; i++)
		{
			usedArr[i] = false;

			GameObject
				newObj = null;

			// Instatiate object of type of equipment
			// or take object from ready array.
			if (readyArray == null)
				// No ready guys comes from ObjTypesArray. .userCreatesOwn
				{
					newObj = (GameObject)UnityEngine.Object.Instantiate(
						// 'as' conversion too slow.
						prefabObj, new Vector3( 0, 0, 0), Quaternion.identity);

					// name - is important for objects that search each other
					newObj.name = newObj.name + "(auto " + i + ")";
				}
			else
			{
				// We'll copy this ready objects from Editor to GamePlay.
				newObj = readyArray[i];
			}

			// If we have created container...
			if (objToCreate)
			{
				newObj.transform. parent = parent;
			}

			// Every one starts inactive and free. Activation happens only through
			// SetUsedSetActiveTrue.
			ProcsUnityMy.ObjectAndChildren_Active( newObj, false);


			// Create scripted counterpart, so we would unite
			// good of our own made objects and good of those
			// that can be made in Sandbox presently.
			ObjOne one = new ObjOne(
				newObj,
				i, // index
				this // ot
				);


			oneArr[ i] = one;

		}
	}


	/// <summary>
	/// Searches free ones as well as used ones, and returns the first exact name match.
	/// </summary>
	public ObjOne FindOne( string name_Param)
	{
		for (int i=0; i<count; i++)
		{
			ObjOne one = (ObjOne)oneArr[ i];
			if (one.obj. name == name_Param)
			{
				return one;
			}
		}

		Debug.LogError ("ObjOne. Find. Not found = " + name_Param);
		return null;
	}


	public void Parallel_Present()
	{
		parallelParts = new ArrayList();

		Component[] compArr;
		compArr = prefabObj. GetComponentsInChildren( typeof( Renderer),
			true// ..include inactive ones.
			);
		foreach (Renderer ren in compArr)
		{
			if (ren.gameObject == prefabObj)continue;
			if (!ren.enabled)continue;
			if (!ren.sharedMaterial)continue;
			if (!ren.sharedMaterial.mainTexture)continue;

			ParallelPart part = new ParallelPart( ren);
			parallelParts.Add( part);
		}
	}

	public void OneGameObj_Initialize_Specifics_Of_ObjType()
	{
		// Dz. 466.
		for (int i = 0; i < count; i++)
		{
			ObjOne one = (ObjOne)oneArr[ i];

			bool suc = one. oneGame. Initialize_Specifics_Of_ObjType();
			if (!suc)
			{
				Debug.LogError ("ObjType. OneGameObj_Initialize_By_ObjType error.");
			}
		}
	}

	public void SetUsedSetActiveTrue (ObjOne one)
	{
		if (one.ot != this)
		{
			Debug.LogError ("SetUsedSetActiveTrue. Not this ot. one.ot=" + one.ot.prefabName + ". this=" +this.prefabName);
			return;
		}

		if (usedArr[ one.index])
		{
			Debug.LogError ("SetUsedSetActiveTrue. Allready used. one=" + one.obj.name +". ot=" +prefabName);
			return;
		}

		// The slot is marked used first, then transform, physics and audio are reset while the
		// object is still inactive, then it is activated, and only then are the behaviours reset.
		// Position is not reset, so the caller places the object.
		usedArr[ one.index] = true;


		// For creating of resposeness appearence.
		one.transf.localScale = scale_Initial;
		one.transf.eulerAngles = Vector3.zero;


		// Set up initial parameters.

		if ( one.obj. layer != layer_Initial)
		{
			ProcsUnityMy.ObjectAndChildren_ToLayer( one.obj, layer_Initial);
		}

		if (one.transf.GetComponent<Collider>())
		{
			one.transf.GetComponent<Collider>().isTrigger =
				isTrigger_Initial;
		}

		if (one.obj. GetComponent<Rigidbody>())
		{
			// The object is stopped before kinematic and gravity are restored, so no velocity from
			// its last use carries over.
			ProcsUnityMy.Object_Stop( one.obj);

			one.obj. GetComponent<Rigidbody>().isKinematic =
				rigidbody_isKinematic_Initial;

			one.obj. GetComponent<Rigidbody>().useGravity =
				rigidbody_useGravity_Initial;
		}

		// Note on 27 December 2011.

		if (audio_Off_ForSlowDevice)
		{
			if (GamePlay.audioDeviceIsSlow)
			{
				if ( one.audio)
				{
					// Cause there is no clip to play, it must be a sfx usual object
					// that can't play.

					one.audio. playOnAwake = false;

					// This is permanent for this one. With clip and audio cleared, later
					// activations skip this block and Update skips the looped-audio handling.
					one.audio. clip = null;
					one. audio = null;
				}

			}
		}


		ProcsUnityMy.ObjectAndChildren_Active( one.obj, true
			);
		

		one.Pause_OnOff(false);

		// OCT. 13 2011. One components of every object could have 
		// its own notion of individual hp etc.
		if (one.oneGame)
		{
			one.oneGame. Reset_Do();
		}

		if (one.animator)
		{
			one.animator. Reset_Do();
		}
		if (one.animatorInChild)
		{
			one.animatorInChild. Reset_Do();
		}


		if (one.eyesInObj)
		{
			one.eyesInObj. Update_Do( true);
		}

		// 9 october 2013.
		if (this == GamePlay.platfUsualType)
		{
			one.oneGame. Platform_Std_Set_Grass_OnOff( true);
		}


		one.oneGame. SetUsedSetActiveTrue_Do( );


	}

	/// <summary>
	/// Scans from index 0, so the lowest free slot is reused first. The pool never grows: when all
	/// slots are used it returns null.
	/// </summary>
	public ObjOne GetFree_SetUsedSetActiveTrue( bool noFreeIsNotAnError = false)
	{
		for (int i=0; i<count; i++)
		{
			if (!usedArr[ i])
			{
				ObjOne one = (ObjOne)oneArr[ i];

				SetUsedSetActiveTrue( one);


				return one;
			}
		}


		if (!noFreeIsNotAnError)
		{
			Debug.LogError ("GetFree_SetUsed. No free objects of type = " + prefabName +". count = " + count);
		}

		return null;
	}




	/// <summary>
	/// There is no check that the one is used or belongs to this type. Its index must be in range
	/// of usedArr.
	/// </summary>
	public void Release_SetActiveFalse( ObjOne one)
	{
		ProcsUnityMy.ObjectAndChildren_Active( one.obj, false);

		usedArr[ one.index] = false;

		one.oneGame. Release_SetActiveFalse_Do();
	}

	public void Release_SetActiveFalse( GameObject obj_Param)
	{
		for (int i=0; i<count; i++)
		{
			ObjOne one = oneArr[ i];
			if (one.obj == obj_Param)
			{
				Release_SetActiveFalse(one);
				return;
			}
		}

		Debug.LogError ("Release_SetActiveFalse. obj is not from this ObjType. obj = '"
			+ obj_Param.name + "'. This type = " + prefabName);
	}

	public bool Used_Is( ObjOne one, bool noError_If_No)
	{
		if (usedArr[ one.index])return true;

		if (!noError_If_No)
		{
			// RARE. Only in 'ObjTypesArray.FindOne'.
			Debug.LogError ("ObjType. one is _NOT_ used in its ObjType. Error requested. type name = "
				+ prefabName + ". one.index = " + one.index + ". ["
				+ "ObjType. " + MethodInfo.GetCurrentMethod().Name + "]" );
		}
		return false;
	}

	/// <summary>
	/// Releases used ones whose position lies outside a box centered at the camera position plus
	/// fallOut_Offset, with size fallOut_Size.
	/// </summary>
	public void GamePlay_Release ()
	{
		if (!notCheck_FallOut)
		{
			// @WhyFallOut. Un file GamePlay.cs.

			Vector3 centerPos = GamePlay.cameraTr. position;
			
			for (int i=0; i<count; i++)
			{
				if (usedArr[ i])// RARE.
				{
					ObjOne one = (ObjOne)oneArr[ i];
					if (!
						MathMy.Rect3DCenterSize_Point_IsIn (
						one.transf. position,
						centerPos + GamePlay.fallOut_Offset,
						GamePlay.fallOut_Size)
						)
					{
						Release_SetActiveFalse(one);
						continue;
					}

				}
			}
		}
	}


	public void Release_All (ObjOne exceptThis = null, int except_IfOne_Flags_OfOneGame = 0)
	{
		Do_All( OneGameObj_Command.Release_SetActiveFalse, exceptThis, except_IfOne_Flags_OfOneGame);
	}

	public void Send_All__Reset() // Jun 14, 2013.
	{
		for (int i=0; i<count; i++)
		{
			if (usedArr[ i])
			{
				ObjOne one = (ObjOne)oneArr[ i];
				one.oneGame. Reset_Do();
			}
		}
	}

	/// <summary>
	/// Releasing inside this loop changes only the current slot of usedArr, so the remaining slots
	/// are still visited.
	/// </summary>
	public void Do_All (OneGameObj_Command oneGame_Command, ObjOne exceptThis = null,
		int except_IfOne_Flags_OfOneGame = 0 )
	{
		for (int i=0; i<count; i++)
		{
			if (usedArr[ i])
			{
				ObjOne one = (ObjOne)oneArr[ i];

				if (one == exceptThis)continue;

				// Any shared bit skips the one. For example, flags 6 with except 4 is skipped, and
				// flags 2 with except 4 is not. Zero turns the filter off.
				if (except_IfOne_Flags_OfOneGame != 0 && one.oneGame
					&& (one.oneGame.flags & except_IfOne_Flags_OfOneGame) != 0)
				{
					continue;
				}

				one.oneGame. Command_Do( oneGame_Command);
			}
		}
	}



	public void Pause_OnOff (bool on)
	{
		for(int i=0; i<count; i++)
		{
			if (usedArr[ i])
			{
				ObjOne one = (ObjOne)oneArr[ i];

				one.Pause_OnOff(on);
			}
		}
	}



	public void World_Go( World world)
	{
		// parallelParts is null until Parallel_Present is called.
		if (parallelParts == null)
		{
			// CAN be for sandbox types. So, its not an error.
			return;
		}

		for (int i=0; i<parallelParts.Count; i++)
		{
			ParallelPart
				part
				= parallelParts[ i] as ParallelPart;

			if (part == null)
			{
				// A null part stops the loop, so the parts after it keep their current texture.
				Debug.LogError ("World_Go. Strange. Some part is null. Type = " + prefabName);
				return; // !
			}

			part.World_Go( world);

		}
	}

	// Dec 28, 2011. This proc is worked out for design time, so
	// level designer can see same effect as at run time.
	public void World_Go_NotShared( World world, Renderer rendererNotShared)
	{
		if (parallelParts == null)return;

		// Only the first part is applied.
		if (parallelParts.Count < 1)return;
		// This proc is limited by one texture only.
		// No reson to add complexity for enterface design purposes.

		ParallelPart
			part
			= parallelParts[ 0] as ParallelPart;

		if (part == null)
		{
			Debug.LogError ("World_Go. Strange. Some part is null. Type = " + prefabName);
			return; // !
		}

		part.World_Go_NotShared( world, rendererNotShared);
	}


	/// <summary>
	/// Matches by index, not by reference, so it relies on the indexes set by ObjTypesArray.Add.
	/// </summary>
	public static bool Arr_IsHaveOne( ObjType[] otArr, ObjOne one)
	{
		for (int i=0; i<otArr.Length; i++)
		{
			if (one.ot.index == otArr[ i].index)
			{
				return true;
			}
		}
		return false;
	}


	
	

	
	/// <summary>
	/// Lets an ObjType be tested as a condition, such as if (ot). Null reads as false.
	/// </summary>
	public static bool operator true(ObjType p)
	{
		if (p == null)return false;
		return true;;
	}

	public static bool operator false(ObjType p)
	{
		if (p == null)return false;
		return true;;
	}

	/// <summary>
	/// !ot is true only for null.
	/// </summary>
	public static bool operator !(ObjType p)
	{
		if (p != null)return false;
		return true;;
	}

}


public class ObjTypesArray
{// Contains all the types of the
	// objects in the map.
	// With conterparts of ObjOnes.
	// Simply - this is types and their counterparts.

	public ArrayList typesArr;

	public ObjTypesArray()
	{
		typesArr = new ArrayList();
	}

	/// <summary>
	/// The index equals the position in typesArr. Adding the same type twice leaves it with the
	/// later position.
	/// </summary>
	public int Add( ObjType ot)
	{
		int i = typesArr.Count;

		typesArr. Add( ot);
		ot.index = i;

		return i;
	}

	public ObjType FindObjType( string objType_Name)
	{
		for (int i=0; i<typesArr.Count; i++)
		{
			ObjType ot = (ObjType)typesArr[ i];
			if (ot.prefabName == objType_Name)
			{
				return ot;
			}
		}
		Debug.LogError ("ObjTypesArray. Find. Not found type named = " + objType_Name);
		return null;
	}

	/// <summary>
	/// Only the first type with that prefab name is searched. A miss inside it returns null from
	/// ObjType.FindOne.
	/// </summary>
	public ObjOne FindOne( string name, string objType_Name)
	{
		for (int i=0; i<typesArr.Count; i++)
		{
			ObjType ot = (ObjType)typesArr[ i];
			if (ot.prefabName == objType_Name)
			{
				return ot.FindOne( name);
			}
		}
		Debug.LogError ("ObjTypesArray. Find. Not found = " + name + ". Of type = " + objType_Name);
		return null;
	}



	public void GamePlay_Release ()
	{
		for (int i=0; i<typesArr.Count; i++)
		{
			// Releases all objects that they cant
			// save by themselves.
			ObjType ot = (ObjType)typesArr[ i];

			if (ot.notReleaseWith_TypesAllArray)continue;

			ot.GamePlay_Release ();
		}
	}

	/// <summary>
	/// Base types keep their ones in use and only reset them. All other types release every used
	/// one.
	/// </summary>
	public void Release_All()
	{
		for (int i=0; i<typesArr.Count; i++)
		{
			ObjType ot = (ObjType)typesArr[ i];

			if (ot.notReleaseWith_TypesAllArray)
			{
				// Reset
				ot.Send_All__Reset();
			}
			else
				ot.Release_All();
		}
	}

	public void Pause_OnOff_All(bool on)
	{
		for (int i=0; i<typesArr.Count; i++)
		{
			ObjType ot = (ObjType)typesArr[ i];
			ot.Pause_OnOff(on);
		}
	}


	public void World_Go_All( World world)
	{
		for (int i=0; i<typesArr.Count; i++)
		{
			ObjType ot = (ObjType)typesArr[ i];
			ot.World_Go(world);
		}
	}

}

public class ParallelPart
{

	public Renderer renderer;
	public Texture textureUsual;
	public Texture textureParallel;

	public static string TextureParallel_Name_Suffix = "_x";

	public ParallelPart ( Renderer r)
	{
		// Outside Classic all fields stay null. World_Go and World_Go_NotShared return early there
		// too, so they never use them.
		if (GamePlay.gameIs != GameIs.Classic)return;


		if (r == null)
		{
			Debug.LogError ("ParallelPart. renderer is null");
			return;
		}
		renderer = r;

		{
			bool ok = false;

			textureUsual = renderer.sharedMaterial.mainTexture;

			string textureName = string.Empty;

			ok = false;
			if (renderer.sharedMaterial .name == "gameplay background"
				)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_bac", false);
			}
			// Unity names a material copied through renderer.material with " (Instance)" appended,
			// so both forms are mapped to the same resource.
			if (renderer.sharedMaterial .name == "gameplay background (Instance)"
				// See 0construction.png
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_bac", false);
			}

			if (renderer.sharedMaterial .name == "gameplay background_med (Instance)" 
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_med", false);
			}
			if (renderer.sharedMaterial .name == "gameplay background_med"
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_med", false);
			}
			if (renderer.sharedMaterial .name == "512x256_world_std"
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "512x256_world_std", false);
			}
			if (renderer.sharedMaterial .name == "coolskin_std"
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "coolskin_std", false);
			}
			if (renderer.sharedMaterial .name == "water_bubble"
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "water_bubble", false);
			}

			if (renderer.sharedMaterial .name == "water_mass"
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "water_mass", false);
			}


			if (!ok)
			{
				Debug.LogError
				(
					"ParallelPart. Classic skins must be itException only. For usualName. renderer.sharedMaterial.name = " + renderer.sharedMaterial .name
				);
			}


			textureUsual = ProcsUnityMy.Resources_Load(textureName, false, ScreenTweak_TextureFormat.Bits_24) as Texture;

			if (!textureUsual)
			{
				// Was such - as Error.
				Debug.LogError ("Can't load usual texture = " + textureName + ". In renderer = " +renderer.name
					+". Check - if theres is other resource with same name.");
				// On failure textureParallel is never loaded. World_Go then logs and leaves the
				// current texture when asked for Parallel.
				return;
			}
		}


		// Parallel:
		{
			bool ok = false;
			string textureName = string.Empty;

			ok = false;
			if (renderer.sharedMaterial .name == "gameplay background"
				)
			{
				ok = true;

				// The parallel resource name is the usual base name plus the suffix before screen
				// conversion. For example, "water_mass" becomes "water_mass_x".
				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_bac"
					+
					TextureParallel_Name_Suffix, false);
			}
			if (renderer.sharedMaterial .name == "gameplay background (Instance)"
				// See 0construction.png
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_bac"
					+
					TextureParallel_Name_Suffix, false);
			}

			if (renderer.sharedMaterial .name == "gameplay background_med"
				)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_med"
					+
					TextureParallel_Name_Suffix, false);
			}
			if (renderer.sharedMaterial .name == "gameplay background_med (Instance)"
				)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "background_med"
					+
					TextureParallel_Name_Suffix, false);
			}

			
			if (renderer.sharedMaterial .name == "512x256_world_std"
				)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "512x256_world_std"
					+
					TextureParallel_Name_Suffix, false);
			}
			if (renderer.sharedMaterial .name == "coolskin_std"
				)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "coolskin_std"
					+
					TextureParallel_Name_Suffix, false);
			}
			if (renderer.sharedMaterial .name == "water_bubble"
				)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "water_bubble"
					+
					TextureParallel_Name_Suffix, false);
			}

			if (renderer.sharedMaterial .name == "water_mass"
			)
			{
				ok = true;

				textureName = ScreenForGame.ResourceName_To_ScreenForGame( "water_mass"
					+
					TextureParallel_Name_Suffix, false);
			}



			if (!ok)
			{
				Debug.LogError
				(
					"ParallelPart. Classic skins must be itException only. For parallelName. renderer.sharedMaterial.name = " + renderer.sharedMaterial .name
				);
			}

			textureParallel = ProcsUnityMy.Resources_Load(textureName, false, ScreenTweak_TextureFormat.Bits_24) as Texture;

			if (!textureParallel)
			{
				// Was such - as Error.
				Debug.LogError ("Can't load parallel texture = " + textureName + ". In renderer = " +renderer.name
					+". Check - if theres is other resource with same name.");
				return;
			}
		}


	}
	
	public void World_Go( World world)
	{
		if (GamePlay.gameIs != GameIs.Classic)return;

		switch (world)
		{
			case World.Basic:
				// Setting sharedMaterial changes every renderer that shares this material, and
				// this one change serves all ones of the type.
				renderer.sharedMaterial.mainTexture = textureUsual;
				break;

			case World.Parallel:
				if (!textureParallel)
				{
					Debug.LogError ("No parallel texture in = " + renderer.name);
					return;
				}
				renderer.sharedMaterial.mainTexture = textureParallel;
				break;

			default:
				Debug.LogError ("Invalide world = " + world);
				// An unknown world falls back to Basic.
				World_Go( World.Basic);
				break;
		}
	}

	public void World_Go_NotShared( World world, Renderer rendererNotShared)
	{
		if (GamePlay.gameIs != GameIs.Classic)return;

		switch (world)
		{
			case World.Basic:
				// Unity's renderer.material gives this renderer its own material copy, so the
				// shared material is left as it is.
				rendererNotShared.material.mainTexture = textureUsual;
				break;

			case World.Parallel:
				if (!textureParallel)
				{
					Debug.LogError ("No parallel texture in = " + renderer.name);
					return;
				}
				rendererNotShared.material.mainTexture = textureParallel;
				break;

			default:
				Debug.LogError ("Invalide world = " + world);
				World_Go_NotShared( World.Basic, rendererNotShared);
				break;
		}
	}

}

public class OneGameObj : OneMono
{
	public float health = 0;

	[NonSerialized]
	public bool initialized = false;
	// Initialized well behaviour array

	[NonSerialized]
	public OneGameBehaviour[] behArr;

	[NonSerialized]
	public ObjOne one;

	[NonSerialized]
	public ObjType ot;

	[NonSerialized]
	public ObjOne bonus_OnePlatformUnder = null;

	// 1 feb 2013. This proc works only in GamePlay. Not in editor.
	[NonSerialized]
	public bool disappearByScale_Now = false;
	float disappearByScale_Speed = 4;
	float disappearByScale_ScaleInvisible = 0.05f;


	private float audio_Looped_LastTimeInIt = 0;

	[NonSerialized]
	public GameObject platform_Std_Obj = null;// Oct 9, 2013.
	[NonSerialized]
	public GameObject platform_Std_NoGrass_Obj = null;
	
	// Should be initialized before Initialize_Do.
	[NonSerialized]
	public int flags;
	
	public OneGameObj()
	{
	}
	
	public static int
		Flag_None = 0;
		
		
	/// <summary>
	/// The two children are always set to opposite states, so exactly one of them shows when both
	/// exist.
	/// </summary>
	public void Platform_Std_Set_Grass_OnOff( bool grassOn)// Was function.
	{
		if (platform_Std_Obj)
		{
			platform_Std_Obj. SetActive( grassOn);
		}
		else
		{
			Debug.LogError ("Platform_Std_Set_Grass_OnOff. No platform_Std_Obj. one=" 
			+one.obj.name);
		}
		
		if (platform_Std_NoGrass_Obj)
		{
			platform_Std_NoGrass_Obj. SetActive( !grassOn);
		}
		else
		{
			Debug.LogError ("Platform_Std_Set_Grass_OnOff. No platform_Std_NoGrass_Obj. one=" 
			+one.obj.name);
		}
		
		
		
	}

	void OnTriggerEnter (Collider other)
	{
		GamePlay.gp. OneGame_OnTriggerEnter( this, other);

	}

	void OnTriggerStay (Collider other)
	{
		GamePlay.gp. OneGame_OnTriggerStay( this, other);
	}

	public void Other_And_OurTrigger_Do( OneGameObj otherOne, bool other_Hero_Is, bool itEnter)
	{
		foreach (OneGameBehaviour beh in behArr)
		{
			beh. Other_And_OurTrigger_Do( otherOne, other_Hero_Is, itEnter);
		}
	}

	public void Reset_Do() // 5 Jun 2012. When total destroit and recreate.
	{
		// Reset_Do needs behArr, which Initialize_Do fills, so an uninitialized object is only
		// logged.
		if (!initialized)
		{
			Debug.LogError ("OneGameObj. Not initialized but Reset_Do. obj = " + DebugMy.Hier(this.gameObject) +
				". [" + "OneGameObj. "
				+ MethodInfo.GetCurrentMethod().Name + "]" );
			return;
		}


		// Actually it is superfluous.
		bonus_OnePlatformUnder = null;

		// Flags are cleared here, and Reset_Do runs on every activation. So flags meant to survive
		// must be set after GetFree_SetUsedSetActiveTrue returns, not before it.
		flags = 0;

		// Every reset brings health back to 100, whatever its serialized value was.
		health = 100;// Now default.

		disappearByScale_Now = false;
		audio_Looped_LastTimeInIt = 0;


		foreach (OneGameBehaviour beh in behArr)
		{
			beh. Reset_Do();
		}

	}

	
	// Found: Dec 28, 2011. ObjType had been created in editor as its realization
	// has contact with editor's HUD.
	// Found Oct 08 2013. OneGameObjects only:
	// That is - the function that reasonably represents OneGameObj but not
	// ObjType as its realization has a lot to do with GamePlay.
	public bool Initialize_Specifics_Of_ObjType()// was void-func
	{
		// special for platform_std_01, that is on it we have counterparts - with_or_withot grass.
		// Oct. 9, 2013.
		if (this.ot == GamePlay.platfUsualType)
		{
			platform_Std_Obj
				=
				ProcsUnityMy.Object_Find_In_Children( one.obj, "platform_std", false);

			
			if (!platform_Std_Obj)
			{
				Debug.LogError ("OneGameObj. ObjType_And_ObjOne_Set. No platform_Std_Obj in platfUsualType. obj=" 
				+one.obj.name);
				return false;
			}
			
			platform_Std_NoGrass_Obj =
				ProcsUnityMy.Object_Find_In_Children( one.obj, "platform_std_nograss", false);
				
			
			if (!platform_Std_NoGrass_Obj)
			{
				Debug.LogError ("OneGameObj. ObjType_And_ObjOne_Set. No platform_Std_NoGrass_Obj in platfUsualType. obj=" 
				+one.obj.name);
				return false;
			}

	
		}
		
		
		return true;

	}
	
	
	public bool Initialize_Do() // As componen was called Awake, but as a class - easier to understand.
	{
		// Repeat calls are harmless, so both Awake and explicit callers may run this.
		if (initialized)return true;
		
		
		behArr = OneGameBehaviour.GetAll_In_Children( gameObject, true);
		foreach(OneGameBehaviour beh in behArr)
		{
			beh.Initialize_Do( this);
		}
		
		
		initialized = true;
		
		return true;
	}

	public void SetUsedSetActiveTrue_Do()
	{
		foreach(OneGameBehaviour beh in behArr)
		{
			// 24 December 2011.
			beh. SetUsedSetActiveTrue_Do();
			
		}
	}

	public void Release_SetActiveFalse_Do()
	{
		foreach(OneGameBehaviour beh in behArr)
		{
			beh. Release_SetActiveFalse_Do();

		}
	}




	void Awake ()
	{
		// There is no one assured scenario - sometimes awake works even before
		// initializing of other objects.

		Initialize_Do();
	
	}
	
	void Update ()
	{
		if (!initialized)return;

		float deltaTime = Time.deltaTime;


		foreach(OneGameBehaviour behaviour in behArr)
		{
			behaviour. Update_Do( deltaTime);
		}

		// Each axis shrinks by 4 per second. From scale 1 it reaches 0.05 after about 0.24 s. Only
		// x is checked. The next activation restores scale_Initial, and Reset_Do clears the flag.
		if (disappearByScale_Now)
		{
			Vector3 scale = transform.localScale;
			scale.x -= disappearByScale_Speed * deltaTime;
			scale.y -= disappearByScale_Speed * deltaTime;
			scale.z -= disappearByScale_Speed * deltaTime;
			transform. localScale = scale;

			if (scale. x <= disappearByScale_ScaleInvisible)
			{
				ot. Release_SetActiveFalse( one);
			}
		}

		if (one)
		{
			if (one. eyesInObj)
			{
				one. eyesInObj. Update_Do( false);
			}
		}


		// Dec 22, 2013.
		if (one)
		{
			// While the looped clip plays, its time is recorded. If it has stopped outside pause,
			// it is restarted and set back to the recorded time.
			if (one. audio
				&& one. audio .loop
				&& Time. timeScale != GamePlay. Time_TimeScale_At_Pause
				)
			{
				// at the begin of the game, first time through update, this occures.
				// when i turn off looping, sound get played again one time.
				// thats why i use this flag
				if (!one. audio .isPlaying)
				{
					one. audio. Play();
					one. audio. time = audio_Looped_LastTimeInIt;
				}
				else
				{
					audio_Looped_LastTimeInIt = one. audio. time;
				}
			}
		}


	}

	/// <summary>
	/// Returns null when the component is missing. The error is logged unless noError_If_NotFound
	/// is set.
	/// </summary>
	public static OneGameObj Get( GameObject obj, bool noError_If_NotFound = false)
	{
		OneGameObj r = obj.GetComponent( typeof( OneGameObj)) as OneGameObj;

		if (!r && !noError_If_NotFound)
		{
			Debug.LogError ("OneGameObj. No component in obj = " + DebugMy.Hier(obj) +
				". [" + "OneGameObj. "
				+ MethodInfo.GetCurrentMethod().Name + "]" );
		}

		return r;
	}





	public void Command_Do( OneGameObj_Command command)
	{
		switch (command)
		{
			case OneGameObj_Command.Release_SetActiveFalse:
				ot.Release_SetActiveFalse( one);
				break;

			case OneGameObj_Command.Disappear_By_Scale:
				disappearByScale_Now = true;
				break;

			case OneGameObj_Command.Disappear_By_Scale_NotTrace:
				disappearByScale_Now = true;
				// The one also moves to the not-traced layer while shrinking. SetUsedSetActiveTrue
				// restores layer_Initial on the next activation.
				ProcsUnityMy.ObjectAndChildren_ToLayer( this.gameObject, 
					GamePlay.Layer_Not_Traced_Num);
				break;

			default:
				Debug.LogError ("OneGameObj. Command_Do. Invelide command = "
				+ command + ". Obj = " + this.name);

				break;

		}



	}

	

}
