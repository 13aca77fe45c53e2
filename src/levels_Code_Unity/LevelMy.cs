/*
 * Builds one level on the scene from a 12-by-18 grid of cell strings. CreateOnScene resets the
 * crystal tracking and calls Field_Create, which walks the basic grid and then the optional upper
 * grid. Each cell string is tested against fixed keys through StrMy.Prefix_IsIn, and a match pulls
 * a pooled object or a named scene object and hands it to Obj_Place. Obj_Place converts array
 * coordinates with A_To_F and aligns the object's collider inside its cell with AlignFromCentered.
 * It then applies the cell's LevelFieldObject overrides for alignment, hand shift, ping-pong
 * movement and water. Crystal counts and the single huge crystal are kept in instance state during
 * the build and checked afterwards, and the exit objects are configured last.
 */
using System.Reflection;
using UnityEngine;

public class LevelMy
{
  /// <summary>
  /// Columns of the cell grid; a cell's slot in Field.field is ax + ay * Field_dX.
  /// </summary>
  public const int Field_dX = 12;
  public const int Field_dY = 18;
  /// <summary>
  /// Equals Field_dX * Field_dY, 12 * 18 = 216 cells, the length the row-major index in
  /// Field_Create_OneField can reach.
  /// </summary>
  public const int Field_Array_Size = 216;
  public const int Field_Clear_Up_dY = 2;

  public string                       name;
  public bool                       bonusLevel;
  public bool                       tutorialLevel;
  /// <summary>
  /// Copied into the open exit's deactivate_On_Reset in CreateOnScene; its negation decides whether
  /// that exit is activated on reset instead.
  /// </summary>
  public bool                       exitOpened_Invisible_But_Tracing;
  public bool                       exitClosed_Invisible_But_Tracing;
  /// <summary>
  /// Always built first by Field_Create, with no z offset.
  /// </summary>
  public Field                      field_Basic;
  /// <summary>
  /// Optional second layer; when non-null it is built after field_Basic, with every placed object's
  /// z shifted by Field_Upper_Z_Add.
  /// </summary>
  public Field                      field_Upper;
  public LevelSkin.SkinType         skin              = LevelSkin.SkinType.Usual;
  /// <summary>
  /// Number of "bonus Crystal" cells CreateOnScene expects the build to produce; a negative value
  /// is treated as zero in that comparison.
  /// </summary>
  public int                        crystal_Count     = Crystal_Count_Default;
  /// <summary>
  /// Set by Obj_Place when a huge crystal is placed and cleared at the start of each CreateOnScene,
  /// so a second huge crystal within one build is reported.
  /// </summary>
  public ObjOne                     created_CrystalHuge_One;
  /// <summary>
  /// Incremented once per "bonus Crystal" cell across both layers and compared with crystal_Count
  /// after the build.
  /// </summary>
  private int                       created_Crystals;

  /// <summary>
  /// Static and writable, so a change reaches every LevelMy constructed afterwards through the
  /// crystal_Count initializer.
  /// </summary>
  public static int                 Crystal_Count_Default = 3;
  public static float               Field_Upper_Z_Add  = -0.2f; 

  /// <summary>
  /// The field initializer has already copied Crystal_Count_Default into crystal_Count, so this
  /// body only clamps a negative default to zero.
  /// </summary>
  public LevelMy() { if (crystal_Count < 0) crystal_Count = 0; }

  /// <summary>
  /// The long names are aliases carrying the same values as the short ones (Center 1, Le 10 to Do
  /// 13, LeUp 20 to RiDo 23), so AlignFromCentered handles either spelling. None is what
  /// LevelFieldObject.alignInitial holds when it does not override the caller's alignment.
  /// Auto_From_Movement and None have no case in AlignFromCentered and fall to its default branch,
  /// which logs and returns the cell centre.
  /// </summary>
  public enum AlignObj
  {
    Obj_Center__To__Cell_Center = Center, Center = 1,
    Obj_Le__To__Cell_LeInside   = Le, 
    Obj_Ri__To__Cell_RiInside   = Ri,
    Obj_Up__To__Cell_UpInside   = Up,
    Obj_Do__To__Cell_DoInside   = Do,
    Le = 10, Ri = 11, Up = 12, Do = 13,
    Obj_LeUp__To__Cell_LeUpInside = LeUp,
    Obj_LeDo__To__Cell_LeDoInside = LeDo,
    Obj_RiUp__To__Cell_RiUpInside = RiUp,
    Obj_RiDo__To__Cell_RiDoInside = RiDo,
    LeUp = 20, LeDo = 21, RiUp = 22, RiDo = 23,
    As_OnTheFloor = 30,
    Auto_From_Movement = 40,
    None = 100
  }

  /// <summary>
  /// Maps array indices to field coordinates: x is shifted left by half the integer screen width,
  /// and y is flipped so array row 0 is the topmost, then lowered two rows. With a net screen size
  /// of 12 by 20, ax 0 gives fx -6 and ay 0 gives fy 10 - 2 = 8. The cast applies before the
  /// division, so a width of 13 also gives 6.
  /// </summary>
  public void           A_To_F(out int fx, out int fy, int ax, int ay)
  {
    fx =             ax   - (int) GamePlay.screenInWorld_Size_Net.x / 2;
    fy = (int) GamePlay.screenInWorld_Size_Net.y / 2 - (ay + 2);
  }

  public ObjType        MonsterType_Get(string createThis)
  {
    // -1 marks no match; each later match overwrites n, so if a string matched several keys the
    // last one tested wins.
    int n = -1;
    #region if n = ...
    if (StrMy.Prefix_IsIn(createThis, "monster 1", true  )) n =  0;
    if (StrMy.Prefix_IsIn(createThis, "monster 2", true  )) n =  1;
    if (StrMy.Prefix_IsIn(createThis, "monster 3", true  )) n =  2;
    if (StrMy.Prefix_IsIn(createThis, "monster 4", true  )) n =  3;
    if (StrMy.Prefix_IsIn(createThis, "monster 5", true  )) n =  4;
    if (StrMy.Prefix_IsIn(createThis, "monster 6", true  )) n =  5;
    if (StrMy.Prefix_IsIn(createThis, "monster 7", true  )) n =  6;
    if (StrMy.Prefix_IsIn(createThis, "monster 8", true  )) n =  7;
    if (StrMy.Prefix_IsIn(createThis, "monster 9", true  )) n =  8;
    #endregion

    // An unknown string falls back to index 0 instead of failing, after logging.
    if (n < 0)
    {
      Debug.LogError("LevelMy. MonsterType_Get. Unknown createThis in MonsterType_Get. createThis = " + createThis + ". [LevelMy. ]");
      n =  0;
    }
    // An index past the end of obstacleMonsters_Arr2Launch is also reset to 0, so "monster 9"
    // needs at least nine entries to get its own type.
    if (n >= GamePlay.obstacleMonsters_Arr2Launch.Length)
    {
      Debug.LogError("LevelMy. MonsterType_Get. Monster with such index not present in obstacleMonsters_Arr2Launch. index = " + n + ". [LevelMy. ]");
      n =  0;
    }
    return GamePlay.obstacleMonsters_Arr2Launch[ n ];
  }

  /// <summary>
  /// Walks every cell of one layer row by row, places whatever its string asks for, then handles
  /// the layer's named addition objects. zAdd is passed unchanged to every placement so a whole
  /// layer shares one depth offset. Every LevelFieldObject must be consumed either by a cell or by
  /// the addition loop, otherwise it is logged.
  /// </summary>
  public void           Field_Create_OneField   (Field field, float zAdd)
  {
    for (int ay = 0; ay < Field_dY; ay++)
    {
      for (int ax = 0; ax < Field_dX; ax++)
      {
        int fx = 0;
        int fy = 0;
        // Field coordinates are what GamePlay.gp.Net_2_PosCentre turns into world positions, both
        // here for "start" and inside Obj_Place.
        A_To_F (out fx, out fy, ax, ay);
        // Row-major lookup: ax 3, ay 2 reads slot 3 + 2 * 12 = 27.
        string      now_CreateThis = field.field [ ax + ay * Field_dX ]; 
        // The match can come from the entry's createThis_Name or, when that is empty, from its
        // coordinates. Setting usedInCreation here lets the loop at the end report entries that no
        // cell picked up.
        LevelFieldObject        now_FieldObj 
          = field.FieldObject_Find (now_CreateThis, ax, ay);
        if (now_FieldObj)      now_FieldObj.usedInCreation   = true;
        // Counts how many keys matched this cell; every branch below adds one, and the count is
        // checked once all tests have run.
        int       createdOn_ThisObj = 0;


        #region Testing if left
        // "test" cells place nothing and only log both coordinate systems, but still count as
        // handled so they raise no invalid-string error.
        if (StrMy.Prefix_IsIn(now_CreateThis, "test", true  ))
        {
          Debug.Log ("Testing element.");
          Debug.Log ("     Array coords: ax = " + ax + ", ay = " + ay);
          Debug.Log ("     Real field coords: fx = " + fx + ", fy = " + fy);
          createdOn_ThisObj++;
        }
        #endregion
                
        #region if createThis_n == CreateThis...
        // "empty" cells place nothing but count as handled; a LevelFieldObject attached to one is
        // logged, since no placement would read its settings.
        if (StrMy.Prefix_IsIn(now_CreateThis, "empty", true  ))
        {
          if (now_FieldObj)
          {
            Debug.LogError("LevelMy Field_Create_OneField. fieldObj on empty place. Not right.. [LevelMy. ]");
            Debug.LogError("    Level: " + name);
            Debug.LogError("    ax = " + ax + ", ay = " + ay);
          }
          createdOn_ThisObj++;
        }

        // floorGrass and floorWall place the same platform type and both pass Use = true; the
        // grass flag true here turns the platform's grass on, while floorWall passes false to turn
        // it off.
        if (StrMy.Prefix_IsIn(now_CreateThis, "floorGrass", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.platfUsualType   , ax, ay, fx, fy, zAdd, now_FieldObj, 
            true, true
          );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "floorWall", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.platfUsualType   , ax, ay, fx, fy, zAdd, now_FieldObj, 
            true, false
          );
          createdOn_ThisObj++;
        }

        // The themed platform keys pass no grass flags, so Platform_Std_Set_Grass_OnOff is not
        // called for them and the pooled platform keeps its grass state as it is.
        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Grass_Flower", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_FlowerGrass_Type
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Grass_Mushroom", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_MushroomGrass_Type
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Valve", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_Valve_Type
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Grass_Valve", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_ValveGrass_Type
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Ventos", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_VentosType
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Grass_Ventos", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_VentosGrass_Type
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Worm", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_Worm_Type
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "platform. Grass_Worm", true  ))
        {
          createdOn_ThisObj++;
          ObjType_Place_PlatformEtc(GamePlay.platf_AsUsual_WormGrass_Type
                              , ax, ay, fx, fy, zAdd, now_FieldObj);
        }

        // "wall forever", "ice" and "sand" map to the narrow, one-time and breaking platform types
        // respectively, all centred in the cell.
        if (StrMy.Prefix_IsIn(now_CreateThis, "wall forever", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.platfNarrowType  , ax, ay, fx, fy, zAdd, now_FieldObj          );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "ice", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.platfOneTimeType , ax, ay, fx, fy, zAdd, now_FieldObj          );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "sand", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.platfBreakingType, ax, ay, fx, fy, zAdd, now_FieldObj          );
          createdOn_ThisObj++;
        }

        // Each monster key resolves its pooled type through MonsterType_Get, which tests the same
        // keys again to pick an index into GamePlay.obstacleMonsters_Arr2Launch; the monster is
        // then centred in the cell.
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 1", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 2", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 3", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 4", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 5", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 6", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 7", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 8", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd,  AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if ( StrMy.Prefix_IsIn(now_CreateThis, "monster 9", true  ) )
        {
          Obj_Place(
            MonsterType_Get( now_CreateThis ), null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        
        // Propellers align by their child named "unpenetrable part": that child's collider size
        // and centre, scaled by the root's lossyScale, decide placement instead of the root's
        // collider.
        if (StrMy.Prefix_IsIn(now_CreateThis, "propeller Left", true  ))
        {
          Obj_Place(GamePlay.obstaclePropeller_Le_Type   , null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, true
            , "unpenetrable part", now_FieldObj
            );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "propeller Right", true  ))
        {
          Obj_Place(GamePlay.obstaclePropeller_Ri_Type   , null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, true
            , "unpenetrable part", now_FieldObj
            );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "propeller Up", true  ))
        {
          Obj_Place(GamePlay.obstaclePropeller_LevelUp_Type, null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, true
            , "unpenetrable part", now_FieldObj
            );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "propeller Down", true  ))
        {
          Obj_Place(GamePlay.obstaclePropeller_LevelDo_Type, null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, true
            , "unpenetrable part", now_FieldObj
            );
          createdOn_ThisObj++;
        }

        if ( StrMy.Prefix_IsIn(now_CreateThis, "bAUncer", true  ) )
        {
          Obj_Place(GamePlay.obstaclePinball_Type, null, ax, ay, fx, fy, zAdd,  AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        if ( StrMy.Prefix_IsIn(now_CreateThis, "hole black", true  ) )
        {
          Obj_Place(GamePlay.obstacleHoleInTheUniverse_Type, null, ax, ay, fx, fy, zAdd,  AlignObj.Obj_Center__To__Cell_Center, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        // Each kolya is pushed against the opposite inner edge of its cell: Left to the right
        // edge, Right to the left edge, Up to the bottom edge and Down to the top edge.
        if (StrMy.Prefix_IsIn(now_CreateThis, "kolya Left", true  ))
        {
          Obj_Place(GamePlay.obstaclePin_LevelLe_Type, null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Ri__To__Cell_RiInside, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "kolya Right", true  ))
        {
          Obj_Place(GamePlay.obstaclePin_LevelRi_Type, null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Le__To__Cell_LeInside, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "kolya Up", true  ))
        {
          Obj_Place(GamePlay.obstaclePin_Type       , null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Do__To__Cell_DoInside, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "kolya Down", true  ))
        {
          Obj_Place(GamePlay.obstaclePin_LevelDo_Type, null, ax, ay, fx, fy, zAdd, AlignObj.Obj_Up__To__Cell_UpInside, false, 
            null, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        // Bonuses go through ObjType_Place_PlatformEtc, which takes a pooled instance and centres
        // it.
        if (StrMy.Prefix_IsIn(now_CreateThis, "bonus Star", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.bonusStar_Type       , ax, ay, fx, fy, zAdd, now_FieldObj);
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "bonus Crystal", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.bonusCrystal_Type    , ax, ay, fx, fy, zAdd, now_FieldObj);
          createdOn_ThisObj++;

          // Only the regular crystal is counted here; huge crystals are tracked separately in
          // Obj_Place through created_CrystalHuge_One.
          created_Crystals++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "bonus Huge_Crystal", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.bonusCrystalHuge_Type    , ax, ay, fx, fy, zAdd, now_FieldObj);
          createdOn_ThisObj++;
        }

        // Besides placing the bonus, ObjType_Place_PlatformEtc also moves the water rise-level
        // marker for this type.
        if (StrMy.Prefix_IsIn(now_CreateThis, "bonus Water", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.bonusbottomWall_Type     , ax, ay, fx, fy, zAdd, now_FieldObj);
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "bonus Remove", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.bonusBlowAllPlatf_Type   , ax, ay, fx, fy, zAdd, now_FieldObj);
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "bonus Key", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.bonusKey_Type            , ax, ay, fx, fy, zAdd, now_FieldObj);
          createdOn_ThisObj++;
        }

        if (StrMy.Prefix_IsIn(now_CreateThis, "bonus Fuel", true  ))
        {
          ObjType_Place_PlatformEtc(GamePlay.bonusFuel_Type           , ax, ay, fx, fy, zAdd, now_FieldObj);
          createdOn_ThisObj++;
        }

        // Exits are single scene objects rather than pooled types, so ot is null and the object is
        // passed directly. As_OnTheFloor rests the collider's bottom on the cell's bottom edge.
        if (StrMy.Prefix_IsIn(now_CreateThis, "exit Open", true  ))
        {
          Obj_Place(null, GamePlay.level_Exit_Obj       , ax, ay, fx, fy, zAdd,  AlignObj.As_OnTheFloor, false, 
            string.Empty, now_FieldObj
          );
          createdOn_ThisObj++;
        }
        if (StrMy.Prefix_IsIn(now_CreateThis, "exit Closed", true  ))
        {
          Obj_Place(null, GamePlay.level_Exit_Closed_Obj       , ax, ay, fx, fy, zAdd,  AlignObj.As_OnTheFloor, false, 
            string.Empty, now_FieldObj
          );
          createdOn_ThisObj++;
        }

        // "start" places nothing; it moves the ball to this cell's centre and positions the hero
        // relative to it.
        if (StrMy.Prefix_IsIn(now_CreateThis, "start", true  ))
        {
          Vector3 startPos =  GamePlay.gp.Net_2_PosCentre(fx, fy);
          
          GamePlay.gp.ballTr.position 
                = startPos;
          // The hero is offset from the ball's new position by hero_Shift_Initial, so the ball
          // must be moved first.
          GamePlay.gp.hero_Transf.position         =  GamePlay.gp.ballTr.position + GamePlay.gp.hero_Shift_Initial;

          // The audio listener is moved to the ball here only when it is not connected to the
          // ball; otherwise it is left alone.
          if (!GamePlay.AudioListener_Connect_To_Ball)
          GamePlay.gp.audioListener_Tr.position        =  GamePlay.gp.ballTr.position;

          createdOn_ThisObj++;
        }
        #endregion

        // Zero means the string matched no key. More than one means several keys matched the same
        // string, for example one key being a prefix of another.
        if (createdOn_ThisObj == 0) Debug.LogError("Level.Field_Create. Invalide createThis = " + now_CreateThis + ". In array: ax=" + ax + ". ay=" + ay);
        if (createdOn_ThisObj >  1) Debug.LogError("Level.Field_Create. created more than one time."
          + " Dubl;icated _PREFIXES_ in level_legend? createThis = " + now_CreateThis + ". In array: ax=" + ax + ". ay=" + ay);

      }
    }

    #region Creating knopks
    // Entries flagged as level addition objects are not created by any cell; they are looked up by
    // name under levels_AdditionObjects_Container_Obj and placed at the entry's own ax and ay.
    if (field.fieldObjArr != null)
    {
      foreach(LevelFieldObject obj in field.fieldObjArr)
      {
        if (obj.createThis_Name_Is_LevelAdditionObject)
        {
            GameObject knopka        = ProcsUnityMy.Object_Find_In_Children(
              GamePlay.levels_AdditionObjects_Container_Obj, obj.createThis_Name, false);
            // A missing named object ends the whole method after logging, so later entries in
            // fieldObjArr are neither placed nor checked for use.
            if (!knopka)
            {
              Debug.LogError("LevelMy Field_Create_OneField. Not found levelAdditio object. createThis_Name: " + obj.createThis_Name + ". [LevelMy. ]");
              return;
            }
            int fx = 0;
            int fy = 0;
            // The entry's own coordinates are used here, not those of any cell from the grid loop
            // above.
            A_To_F (out fx, out fy, obj.ax, obj.ay);
            Obj_Place(null, knopka, obj.ax, obj.ay, fx, fy, zAdd, AlignObj.Obj_Center__To__Cell_Center, false, 
              string.Empty, obj
            );
            LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(knopka, 0, true, true, true);
            #region if has back
            // When the found object has a grandparent, its parent is treated as a backing object,
            // activated and loaded like the object itself.
            if (knopka.transform.parent && knopka.transform.parent.parent)
            {
              GameObject back   = knopka.transform.parent.gameObject;
              back.SetActive(true);
              LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(back, 0, true, true, true);
            }
            #endregion
            // Marked so the unused check below does not report it.
            obj.usedInCreation = true;
        }

        // Runs for every entry, including ones matched during the grid loop; anything neither
        // matched by a cell nor placed here is logged with its coordinates and name.
        if (!obj.usedInCreation)
        {
          Debug.LogError("LevelMy Field_Create_OneField. Some FieldObj was not used. ax = " + obj.ax + ". ay = " + obj.ay + ". [LevelMy. ]");
          Debug.LogError("      createFindName = " + (obj.createThis_Name != null ? obj.createThis_Name : "null"));
          Debug.LogError("      level = " + name);
        }

      }
    }
    #endregion

    return;
  }

  /// <summary>
  /// Builds the basic layer at the base depth, then the upper layer if present. The order matters
  /// for shared state, since crystal counts and the huge-crystal slot accumulate across both calls.
  /// </summary>
  public void           Field_Create()
  {
    
    Field_Create_OneField( field_Basic, 0f);

    if (field_Upper != null)
    {
      Field_Create_OneField(field_Upper, Field_Upper_Z_Add );
    }

  } // void Field_Create()

  /// <summary>
  /// Resets per-build state, builds both layers, compares the crystal count with the requirement,
  /// then configures both exit objects. The exits are set up after the build, so any exit placed
  /// from a cell is already positioned when its reset runs.
  /// </summary>
  public void           CreateOnScene()
  {
    
    // Cleared before building so the duplicate huge-crystal check and the crystal count reflect
    // this build only.
    created_CrystalHuge_One = null;
    created_Crystals        = 0;

    Field_Create();

    // Clamped copy keeps a negative crystal_Count from being reported as a mismatch against zero
    // created crystals.
    int crystal_Count_Required = crystal_Count;
    if (crystal_Count_Required < 0) crystal_Count_Required = 0; 
    if (crystal_Count_Required != created_Crystals)
    {
      Debug.LogError("LevelMy. Created crystals not equal to required created_Crystals. Required = " + crystal_Count_Required + ". created_Crystals = " + created_Crystals + ". [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
    }

    #region Exit settings
    // Each exit gets its visibility flags and is then initialized before being reset; Reset_Do is
    // what applies deactivate_On_Reset or activate_If_Not_DeactivateOnReset.
    Behaviour_Children_ActDeact_Slow        onOpenObj         = Behaviour_Children_ActDeact_Slow.Get(GamePlay.level_Exit_Obj       , false);
    onOpenObj.deactivate_On_Reset                             = this.exitOpened_Invisible_But_Tracing;
    onOpenObj.activate_If_Not_DeactivateOnReset               = ! this.exitOpened_Invisible_But_Tracing;
    onOpenObj.Initialize_Do (null);
    onOpenObj.Reset_Do();
    Behaviour_Children_ActDeact_Slow        onCloseObj        = Behaviour_Children_ActDeact_Slow.Get(GamePlay.level_Exit_Closed_Obj, false);
    onCloseObj.deactivate_On_Reset                            =  this.exitClosed_Invisible_But_Tracing;
    onCloseObj.activate_If_Not_DeactivateOnReset              = !this.exitClosed_Invisible_But_Tracing;
    onCloseObj.Initialize_Do (null);
    onCloseObj.Reset_Do();
    #endregion

  } // void CreateOnScene()

  #region Procs
  /// <summary>
  /// Moves a cell-centred point so the object's box sits against the chosen inner edges of the
  /// cell; z is never changed. With a cell 1 wide and an object 0.4 wide, Le gives center.x - 0.5 +
  /// 0.2 = center.x - 0.3. Corner cases combine one x shift and one y shift.
  /// </summary>
  public static Vector3         AlignFromCentered (AlignObj align, Vector3 center, Vector3 objSize, Vector3 cellSize)
  {
    Vector3     objSize__Half    =           objSize;
    objSize__Half.x             /= 2f;
    objSize__Half.y             /= 2f;
    objSize__Half.z             /= 2f;
    
    Vector3     cellSize__Half   =           cellSize;
    cellSize__Half.x            /= 2f;
    cellSize__Half.y            /= 2f;
    cellSize__Half.z            /= 2f;

    // Obj_Center__To__Cell_Center leaves this unchanged, so the object stays on the cell centre.
    Vector3     result           = center;
    #region result = ...
    switch (align)
    {
    case AlignObj.Obj_Center__To__Cell_Center :
        
      break;
      
    case AlignObj.Obj_Le__To__Cell_LeInside :
      result.x -= cellSize__Half.x;
      result.x += objSize__Half.x;
      
      break;
      
    case AlignObj.Obj_Ri__To__Cell_RiInside :
      result.x += cellSize__Half.x;
      result.x -= objSize__Half.x;
      
      break;
      
    case AlignObj.Obj_Up__To__Cell_UpInside :
      result.y += cellSize__Half.y;
      result.y -= objSize__Half.y;
      
      break;
      
    case AlignObj.Obj_Do__To__Cell_DoInside :
      result.y -= cellSize__Half.y;
      result.y += objSize__Half.y;
      
      break;
      
    case AlignObj.Obj_LeUp__To__Cell_LeUpInside :
      result.x -= cellSize__Half.x;
      result.x += objSize__Half.x;
      result.y += cellSize__Half.y;
      result.y -= objSize__Half.y;
      
      break;
      
    case AlignObj.Obj_RiUp__To__Cell_RiUpInside :
      result.x += cellSize__Half.x;
      result.x -= objSize__Half.x;
      result.y += cellSize__Half.y;
      result.y -= objSize__Half.y;
      
      break;
      
    case AlignObj.Obj_LeDo__To__Cell_LeDoInside :
      result.x -= cellSize__Half.x;
      result.x += objSize__Half.x;
      result.y -= cellSize__Half.y;
      result.y += objSize__Half.y;
      
      break;
      
    case AlignObj.Obj_RiDo__To__Cell_RiDoInside :
      result.x += cellSize__Half.x;
      result.x -= objSize__Half.x;
      result.y -= cellSize__Half.y;
      result.y += objSize__Half.y;
      
      break;
      
    // Same vertical shift as the bottom-edge case, with x kept centred.
    case AlignObj.As_OnTheFloor :
      result.y -= cellSize__Half.y; 
      result.y += objSize__Half.y;
      break;
      
    // Values without a case, including None and Auto_From_Movement, log and return the centre
    // unchanged.
    default :
      Debug.LogError("LevelMy AlignFromCentered. Invalide align = " + align + ". [LevelMy. ]");
      return center;
    }
    #endregion
  
    return result;
  }
  #endregion

  #region Obj_Place
  /// <summary>
  /// Returns one_Ready when it is already set; otherwise looks up OneGameObj on obj_To_Get and
  /// returns its one. It returns null when there is no object, no OneGameObj or no one inside,
  /// logging the last two only when no_Error_If_Not is false.
  /// </summary>
  public ObjOne         Obj_Place_One_Get       (ObjOne one_Ready, GameObject obj_To_Get, bool no_Error_If_Not)
  {
    if (one_Ready       ) 
      return one_Ready;
      
    if ( ! obj_To_Get   )
    {
      Debug.LogError("LevelMy. No one_Ready and no obj_To_Get.. [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
      return null;
    }
    
    OneGameObj      oneGame     = OneGameObj.Get(obj_To_Get, true);
    if ( ! oneGame )
    {
        if (!no_Error_If_Not) Debug.LogError("LevelMy. No ObjOne in obj_To_Get = " + DebugMy.Hier( obj_To_Get) + ". [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
        return null;
    }
    if ( ! oneGame.one  )
    {
        if (!no_Error_If_Not) Debug.LogError("LevelMy. Has oneGameObj inside obj_To_Get. But no OneObj there. obj_To_Get = " + DebugMy.Hier( obj_To_Get) 
          + ". [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
        return null;
    }
    
    
    return oneGame.one;
  }
    
  /// <summary>
  /// Places either a fresh pooled instance of ot or the given obj. It activates the object,
  /// restarts looping audio and centres it in cell (fx, fy). It then aligns its collider with
  /// AlignFromCentered, corrects for the collider's offset from the pivot and applies zAdd and any
  /// hand shift. Next come the optional ping-pong movement, water settings, the huge-crystal
  /// record, and a viewport conversion for legacy GUI objects. Several failures log and return
  /// early, leaving the object only partly placed.
  /// </summary>
  public void           Obj_Place   (ObjType ot, GameObject obj, int ax, int ay, int fx, int fy, float zAdd, AlignObj align
    , bool alignBy_Child_Collider = false, string alignBy_Child_Collider__ChildName = "", LevelFieldObject fieldObj = null)
  {
    #region oneFirst
    ObjOne                          one             = null;
    if (ot)
    {
      // When a type is given, the passed obj is ignored and replaced by the pooled instance's
      // object.
      one                                           = ot.GetFree_SetUsedSetActiveTrue(true);
      if (!one)
      {
        Debug.LogError("LevelMy Obj_Place. Cant get free of type = " + ot.prefabName + ". [LevelMy. ]");
        return;
      }

      obj                                           = one.obj;
    }

    if (! obj)
    {
      Debug.LogError("LevelMy Obj_Place. No object to place.. [LevelMy. ]");
      return;
    }
    #endregion

    #region oneCounted
    // Used only for the huge-crystal check below; errors are suppressed because scene objects such
    // as exits may have no OneGameObj.
    ObjOne                                          oneCounted      = Obj_Place_One_Get(one, obj
      , true);
    #endregion

    // Activated before anything is measured or played.
    if (! obj.activeSelf)
    ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(obj, true);
    

    Transform                       transfOrig      = obj.transform      ;
    // Captured before the position changes; the GUI branch reuses its z.
    Vector3                         localPosOrig    = transfOrig.localPosition;

    
    #region Looping audio
    // Looping sources start at a random point within the first 98% of the clip, so several placed
    // copies of the same loop begin at different offsets.
    if ((obj.GetComponent(typeof(AudioSource)) as AudioSource) != null
       && obj.GetComponent<AudioSource>().loop )
    {
      if ( ! obj.GetComponent<AudioSource>().clip )
      {
        Debug.LogError("LevelMy Obj_Place. Has looped audio but no audio.clip. obj = " + DebugMy.Hier(obj) + ". [LevelMy. ]");
        return;
      }
      
      obj.GetComponent<AudioSource>().time  = Random.Range(0.0f, obj.GetComponent<AudioSource>().clip.length * 0.98f);
      obj.GetComponent<AudioSource>().Play();
    }
    #endregion

    // Moved to the cell centre first, so the object is already in place before its collider is
    // measured.
    Vector3                         cellCenterPos   = GamePlay.gp.Net_2_PosCentre(fx, fy);
    obj.transform.position                          = cellCenterPos;
        
    #region Size
    Vector3                         cellSize        = GamePlay.platform_Size;
    GameObject                      objForSize      = obj;      
    if (alignBy_Child_Collider)
    {
      objForSize            = ProcsUnityMy.Object_Find_In_Children(obj, alignBy_Child_Collider__ChildName, false);
      if ( ! objForSize )
      {
        Debug.LogError("LevelMy Obj_Place. Not found child. obj = " + DebugMy.Hier(obj) + ". [LevelMy. ]");
        return;
      }
    }

    // Collider size without rotation or scale, then multiplied by lossyScale so it matches the
    // world-space cell size from GamePlay.platform_Size.
    Vector3                         objSize         = MathUnityMy.Collider_SizeAbs_NoRotationNoScale(objForSize);
    objSize.x                      *= obj.transform.lossyScale.x;
    objSize.y                      *= obj.transform.lossyScale.y;
    objSize.z                      *= obj.transform.lossyScale.z;
    #endregion       
    
    // The collider's centre offset from the pivot, scaled the same way. Subtracting it places the
    // collider, not the pivot, at the aligned point: an offset of (0, 0.25) moves the pivot 0.25
    // below that point.
    Vector3                         objCenterCompensate     = MathUnityMy.Collider_Center_NoRotationNoScale(objForSize);
    objCenterCompensate.x          *= obj.transform.lossyScale.x;
    objCenterCompensate.y          *= obj.transform.lossyScale.y;
    objCenterCompensate.z          *= obj.transform.lossyScale.z;

    #region Align
    AlignObj                        alignNow        = align;
    
    // A field object's alignInitial overrides the caller's alignment unless it is None.
    bool                            alignInitial_Is 
                                                    = fieldObj != null 
                                                            && fieldObj.alignInitial != AlignObj.None;
    if (alignInitial_Is)
    {
      alignNow  = fieldObj.alignInitial;
    }
    #endregion

    #region Exact initial pos
    Vector3 exactPos = AlignFromCentered(alignNow, cellCenterPos, objSize, cellSize);
    exactPos        -= objCenterCompensate;
    exactPos.z      += zAdd;
    #endregion
    #region shif initial
    // The hand shift is added after alignment and centre compensation, so it is a raw world offset
    // from the aligned position.
    Vector3                       shiftByHand       = Vector3.zero;
    if (   fieldObj != null
          && fieldObj.shiftPosition_Is)
    {
      shiftByHand.x                                 = fieldObj.shiftPosition_dX;
      shiftByHand.y                                 = fieldObj.shiftPosition_dY;
      shiftByHand.z                                 = fieldObj.shiftPosition_dZ;
    }
    exactPos                                       += shiftByHand;
    #endregion

    obj.transform.position                          = exactPos;

    #region Animator reset etc
    // Reset before movement is configured, so a reused pooled object does not carry an earlier
    // animation state into this placement.
    AnimatorMy     obj_As_AnimatorMy               = obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
    if ( obj_As_AnimatorMy )
    {
      obj_As_AnimatorMy.Reset_Do();
    }
    #endregion
    
    #region Moving
    // Moving objects need an AnimatorMy; without one the method returns before the water, crystal
    // and GUI steps.
    if (   fieldObj != null
        && fieldObj.moving_Is)
    {

      #region Checking system
      if ( ! obj_As_AnimatorMy )
      {
        Debug.LogError("LevelMy Obj_Place. Moving but no AnimatorMy in obj = " + DebugMy.Hier(obj) + ". [LevelMy. ]");
        return;
      }
      #endregion

      int                   moveAX  = fieldObj.moving_AX;
      int                   moveAY  = fieldObj.moving_AY;
      // With a delta destination, the target is relative to the start cell: ax 4 with moving_AX 2
      // targets column 6.
      if (fieldObj.moving_Destination_Is_Delta)
      {
        moveAX  += ax;
        moveAY  += ay;
      }

      int                   moveFX, moveFY;
      A_To_F(out moveFX, out moveFY, moveAX, moveAY);

      Vector3 exactPosAfter = 
         GamePlay.gp.Net_2_PosCentre (moveFX, moveFY);

      #region exactPos = ...
      // The destination uses the field object's moving_Align, aligned and compensated like the
      // start but without the hand shift.
      AlignObj          alignMove;
      if (   fieldObj != null)
            alignMove  = fieldObj.moving_Align;
      else  alignMove  = align;
      
      exactPosAfter     = AlignFromCentered (alignMove, exactPosAfter, objSize, cellSize);
      exactPosAfter    -= objCenterCompensate;
      exactPosAfter.z  += zAdd;
      
      #endregion

      // Ping-pongs between the final placed position, hand shift included, and the destination
      // computed above.
      obj_As_AnimatorMy.localPositionAnim.PingPong_On(
        obj.transform.position 
        , exactPosAfter
        , fieldObj.moving_Speed
        , fieldObj.moving_TimePassed
        , fieldObj.moving_AnimatorApply
        );

      obj_As_AnimatorMy.Wind_As_Update(); /// beca !IsWind when called PingPongCheckAndCalculate inside..
    }
    #endregion

    // Runs for every object that has an AnimatorMy, moving or not.
    if ( obj_As_AnimatorMy )
    obj_As_AnimatorMy.LevelMy_Obj_Place_Done();

    #region Water settings
    // A water field object copies its settings into GamePlay's static bottom-wall values, which
    // ObjType_Place_PlatformEtc reads right after this call returns.
    if (   fieldObj != null
        && fieldObj.bonusWater_Is)
    {
      GamePlay.bottomWall_LifeTime = fieldObj.bonusWater_LifeTime;
      GamePlay.bottomWall_UpDistance_Y = fieldObj.bonusWater_UpDistance_Y;
      GamePlay.bottomWall_AppearTime = fieldObj.bonusWater_AppearTime;
      GamePlay.bottomWall_DissapearTime = fieldObj.bonusWater_DissapearTime;
      GamePlay.bottomWall_Sound_At_Get = fieldObj.bottomWall_Sound_At_Get;
      
      // A lifetime of exactly 10000000 switches the water on at once. The placed pickup is
      // released back to its pool, and the method returns before the huge-crystal and GUI steps.
      if (GamePlay.bottomWall_LifeTime == 10000000)
      {
        GamePlay.gp.BottomWall_Direct_On();

        OneGameObj                      oneGame         = OneGameObj.Get(obj, false);
        if ( ! oneGame )
        { 
          Debug.LogError("LevelMy. Water initially on level. !OneGameObj in obj = " + DebugMy.Hier(obj) 
            + ". [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
        }
        else
        oneGame.one.Release_SetActiveFalse();
        return;
      }
    }
    #endregion

    #region Huge crystal
    // Records the level's huge crystal. A second one or one on a non-bonus level is logged, and
    // the latest one is still the one kept.
    if (   oneCounted != null
        && oneCounted.ot == GamePlay.bonusCrystalHuge_Type)
    {
      if (created_CrystalHuge_One != null)
      {
        Debug.LogError("LevelMy. More than one Crystal Huge on level. Second =  " + DebugMy.Hier(created_CrystalHuge_One.obj) 
          + ". [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
      }
      if ( ! bonusLevel)
      {
        Debug.LogError("LevelMy. Crystal Hiuge on not bonus level. level = " + name 
          + ". [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
      }
      created_CrystalHuge_One               = oneCounted;           
    }
    #endregion
    
    #region GUI Text and Texture - their positions must be in 0-1 values on viewport
    // Legacy GUIText and GUITexture positions are viewport fractions, so the world position is
    // divided by the world width and height of the game screen and shifted by 0.5.
    if (   obj.GetComponent(typeof(UnityEngine.GUIText))
        || obj.GetComponent(typeof(GUITexture)))
    {
      #region Position times
      Vector3                         guiExactPos             = Vector3.zero;
      guiExactPos.z                                           = localPosOrig.z; // Some GUI texts due to initial position 
                        //can come very close to limit of camera viewport(by z axis) 
                        //and cause wrong "IsInScreen" in GamePlay.Update
      Vector3                         guiCurrent              = obj.transform.position;

      if (! ScreenForGame.Screen_WidthHeight_Initialized)
      {
        Debug.LogError("LevelMy. !ScreenForGame.Screen_WidthHeight_Initialized."
          + " [LevelMy. " + MethodBase.GetCurrentMethod().Name + "]");
      }

      Camera                          camera                  = 
        GamePlay.cameraTr.GetComponent<Camera>();
      Vector3                         min                     = 
        camera.ScreenToWorldPoint(new Vector3(ScreenForGame.Screen_X_Min, ScreenForGame.Screen_Y_Min, 0));
      Vector3                         max                     = 
        camera.ScreenToWorldPoint(new Vector3(ScreenForGame.Screen_X_Max, ScreenForGame.Screen_Y_Max, 0));

      // With guiCurrent.x = 2 and a screen 8 world units wide, x becomes 0.5 + 2 / 8 = 0.75; this
      // assumes the screen is centred on world x 0.
      guiExactPos.x                                           = 0.5f + guiCurrent.x / (max.x - min.x);
      guiExactPos.y                                           = 0.5f + guiCurrent.y / (max.y - min.y);
      #endregion

      obj.transform.position                                  = guiExactPos;
    }
    #endregion

  }

  /// <summary>
  /// Takes a free pooled instance of ot and centres it through Obj_Place, passing the field object
  /// along so its overrides still apply. It then optionally sets the platform's grass and, for the
  /// water bonus, moves the water rise-level marker.
  /// </summary>
  public void           ObjType_Place_PlatformEtc(
    ObjType ot, int ax, int ay, int fx, int fy, float zAdd, LevelFieldObject fieldObj = null
    , bool platform_Std_GrassOn__Use = false  , bool platform_Std_GrassOn__Set = false
)
  {
    ObjOne                          one             = ot.GetFree_SetUsedSetActiveTrue(false);
    if (!one)
    {
      Debug.LogError("LevelMy ObjType_Place_PlatformEtc. *. [LevelMy. ]");
      return;
    }
    if ( ! one.ot )
    {
      Debug.LogError("LevelMy ObjType_Place_PlatformEtc. !one.ot. WHY?!? one.obj = " + one.obj + ". [LevelMy. ]");
      return;
    }

    // Centre is only the default; a field object's alignInitial still overrides it inside
    // Obj_Place.
    Obj_Place(null, one.obj, ax, ay, fx, fy, zAdd,  AlignObj.Obj_Center__To__Cell_Center, false, string.Empty, fieldObj);

    // Only done when the caller asks, so platforms placed without the flags keep their current
    // grass state.
    if ( platform_Std_GrassOn__Use )
    {
      one.oneGame.Platform_Std_Set_Grass_OnOff(platform_Std_GrassOn__Set);
    }

    #region bottomWall moves to zero level if is on it
    // Runs after Obj_Place, so bottomWall_UpDistance_Y already holds this cell's value when the
    // field object set it, or the earlier value otherwise.
    if (ot == GamePlay.bonusbottomWall_Type)
    {
      ProcsUnityMy.ObjectAndChildren_Active(GamePlay.levelAddObj_WaterRiseLevel_Obj, true);
      // Counts rows up from the bottom of the screen: a net screen height of 20 and an up distance
      // of 3 give -10 + 3 = -7, and only the resulting y is applied to the marker.
      int pos_OnLeftWall   = (int) (-(GamePlay.screenInWorld_Size_Net.y / 2f) + GamePlay.bottomWall_UpDistance_Y);
      Vector3 waterLevelUpPos = GamePlay.gp.Net_2_PosCentre(0, pos_OnLeftWall);
      MathUnityMy.Pos_Y_Set(GamePlay.levelAddObj_WaterRiseLevel_Obj.transform, waterLevelUpPos.y);
    }
    #endregion
  }
  #endregion

  #region class Field
  /// <summary>
  /// One layer of a level: the cell strings plus optional LevelFieldObject entries that carry
  /// per-object settings.
  /// </summary>
  public class Field
  {
    /// <summary>
    /// Read as field[ax + ay * Field_dX], so it must hold at least Field_Array_Size strings.
    /// </summary>
    public string[]                       field;
    /// <summary>
    /// May be null, which FieldObject_Find and the addition loop both treat as having no entries.
    /// </summary>
    public LevelFieldObject[]       fieldObjArr; 

    /// <summary>
    /// Returns the one entry matching a cell. An entry with a name matches any cell whose string
    /// equals that name, wherever the cell is, while an unnamed entry matches by coordinates only.
    /// When several match, the first is returned and each extra match is logged.
    /// </summary>
    public LevelFieldObject FieldObject_Find(
      string now_CreateThis_Name, int ax_Param, int ay_Param)
    {
      if (fieldObjArr  == null)     return null; 

      LevelFieldObject    result    = null;

      foreach (LevelFieldObject each_FieldObj in fieldObjArr)
      {
        // Null entries are logged and skipped rather than ending the search.
        if (!each_FieldObj)
        {
          Debug.LogError("Field FieldObject_Find. Some LevelFieldObject is null. Why?. [Field. ]");
          Debug.LogError("     Continue.");
          continue;
        }

        // Comparing ...
        bool    equal                           = false;
        
        // Using createThis_Name if it's not empty
        if (!string.IsNullOrEmpty(each_FieldObj.createThis_Name))
        {
          if (each_FieldObj.createThis_Name  ==  now_CreateThis_Name)
                equal                           = true;
        }
        
        // else using ax, ay
        else
        {
          if (   each_FieldObj.ax == ax_Param 
              && each_FieldObj.ay == ay_Param)    
                equal                           = true;
        }            

        if (equal)
        {
          if (result)
          {
          Debug.LogError("Field FieldObject_Find. Two or more LevelFieldObject on the one place.. [Field. ]");
          Debug.LogError("     createThis_Name = '" + now_CreateThis_Name + "'");
          Debug.LogError("     ax = " + ax_Param + ", ay = " + ay_Param);
          Debug.LogError("     Continue.");
          }
          else
          {
            result                              = each_FieldObj;
            // The first match is kept and the search continues only to detect duplicates.
            continue;                                           
          }
        }
      } // foreach (LevelFieldObject each_FieldObj in fieldObjArr)

      return result;
    } // LevelFieldObject FieldObject_Find

    /// <summary>
    /// Lets a Field be used directly as a condition, as in if (field), which is true only for a
    /// non-null reference.
    /// </summary>
    public static bool operator true(Field p)
    {   if (p == null) return false;    else return true;    }
    public static bool operator false(Field p)
    {   if (p == null) return false;    else return true;    }
    /// <summary>
    /// Makes !field true exactly when the reference is null.
    /// </summary>
    public static bool operator !(Field p)
    {   if (p != null) return false;    else return true;    }
  } // class Field
  #endregion


  /// <summary>
  /// Same conditional use for LevelMy: if (level) is true only for a non-null reference, and !level
  /// is true only for null.
  /// </summary>
  public static bool operator true(LevelMy p)
  {   if (p == null) return false;    else return true;    }
  public static bool operator false(LevelMy p)
  {   if (p == null) return false;    else return true;    }
  public static bool operator !(LevelMy p)
  {   if (p != null) return false;    else return true;    }
} // public class LevelMy
