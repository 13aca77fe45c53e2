/*
 * Builds the static levelsAll array, which fixes the order of the playable levels. It chooses one
 * of several fill routines from the GamePlay version flags: lite, web or full, with platformer
 * variants whose first level is level_Platformer_1 instead of level_Tutorial_1. In
 * LevelsAll_Create a filler appends shared LevelMy objects to an ArrayList, and a business-demo
 * build may then cut that list down. The list is copied into levelsAll and every pair is checked
 * for duplicates, by reference and by case-insensitive name, with problems only logged.
 * LevelsAll_GetByName searches levelsAll, so LevelsAll_Create must run before it.
 */
using UnityEngine;
using System.Collections;

public partial class Levels {

	/// <summary>
	/// Rebuilds levelsAll from scratch on each call. The index a level gets here is its position in
	/// the game order and the value LevelsAll_GetByName returns. None of the checks below stop the
	/// build except a null entry during the copy; the rest only write to the Unity error log.
	/// </summary>
	public static void LevelsAll_Create()
	{
		// The list is untyped because the fillers take a plain ArrayList, so each element has to
		// be cast back to LevelMy during the copy below.
		System.Collections.ArrayList levList = new System.Collections.ArrayList();

		// In a business-demo build no filler runs on this path, so levList stays empty and
		// levelsAll ends up with length zero.
		if (GamePlay.BusinessDemo_Version) 
			Debug.LogError("Levels. LevelsAll_Create. BusinessDemo_Version but NO DEMO.");
		else 
		{
			if (GamePlay.BusinessDemo_Version)
				Debug.LogError("Levels. LevelsAll_Create. NOT DEMO but BusinessDemo_Version.");

			// Lite is tested before web, so if both flags are set the lite list wins. The full
			// list is used only when neither flag is set.
			if (GamePlay.levelsLiteVersion_Is)
				LevelsAll_FillArrayList_Levels_Lite(levList, GamePlay.LevelsLiteVersion_LevelsCount);
			else if (GamePlay.levelsWeb_Is)
				LevelsAll_FillArrayList_Levels_Web(levList, GamePlay.WebVersion_Levels_Count);
			else 
				LevelsAll_FillArrayList(levList);      // <<<< Main branch. Full game
		}

		// "Truncate demo levels count"
		if (GamePlay.BusinessDemo_Version && !GamePlay.BusinessDemo_LevelsGame_Max_Levels__LimitOnStartLevel)
		{
            // RemoveRange keeps the first max entries and drops the tail. For example, with 100
            // levels and max = 30 it removes 70 items starting at index 30, leaving indices 0..29.
            int max = GamePlay.BusinessDemo_LevelsGame_Max_Levels;
			if (levList.Count > max)
				levList.RemoveRange(max, levList.Count - max);
			else
			{
				Debug.LogError("Levels. LevelsAll_Create. Now is BusinessDemo_Version but levList.Count > BusinessDemo_LevelsGame_Max_Levels");
				Debug.LogError("    Nothing done.");
			}
		}
		
		
		
		//
		// ---- Convert ArrayList -> LevelMy[] -----
		//
		
		// Copy to levelsAll 
		levelsAll = new LevelMy[levList.Count];
		// levelsAll is allocated at the list's full length before the copy, so the array length
		// always equals the final list count.
		for(int i=0; i<levList.Count; i++) 
		{
			// The `as` cast gives null both for a null slot and for an object that is not a
			// LevelMy, so both cases are caught by the same test.
			LevelMy lm = levList[i] as LevelMy;
			if (lm == null)  
			{
				Debug.LogError("Levels LevelsAll_Create. Null element in list (from LevelsAll_FillArrayList): i = " + i + 
				              ". [Levels. "+"]");
				// Stops at the first bad element. Slots from that index on stay null, and the
				// duplicate check below is skipped for this build.
				return;
			}
			levelsAll[i] = lm;
		}
		
		
		//
		// ----     Double levels check     -----
		//
		for (int i = 0; i < levelsAll.Length; i++)
			for (int j = 0; j < levelsAll.Length; j++)
		{
			// Every ordered pair (i, j) is visited, so each pair is compared twice. A single
			// duplicate therefore produces two log lines, one with i and j swapped.
			if (j == i)  continue;    // Don't check same levels

            // The lite, demo and web builds pad their lists with one repeated level. Indices
            // greater than the configured count are skipped so those repeats are not reported. The
            // test uses >, so the index equal to the count is still compared.
            if (GamePlay.levelsLiteVersion_Is)
            {
                if (i > GamePlay.LevelsLiteVersion_LevelsCount)  continue;
                if (j > GamePlay.LevelsLiteVersion_LevelsCount)  continue;
            }

			if (GamePlay.BusinessDemo_Version)
				{
					if (i > GamePlay.BusinessDemo_LevelsGame_Max_Levels)  continue;
					if (j > GamePlay.BusinessDemo_LevelsGame_Max_Levels)  continue;
				}

            if (GamePlay.levelsWeb_Is)
            {
                if (i > GamePlay.WebVersion_Levels_Count)  continue;
                if (j > GamePlay.WebVersion_Levels_Count)  continue;
            }
			

			// The checks run in order: a null slot, then the same object placed twice, then two
			// different objects whose names match after ToUpper, for example 'Blox' and 'BLOX'.
			if (levelsAll[j] == null)
				Debug.LogError("Levels LevelsAll_Create. NULL element in levelsAll. j = " + j + 
				              ". [Levels. "+"]");
			else if (levelsAll[j] == levelsAll[i])
				Debug.LogError("Levels LevelsAll_Create. Dunlicated element in levelsAll. j = " + j + ". i = " + i +
				              ". [Levels. "+"]");
			else if (levelsAll[j].name.ToUpper() == levelsAll[i].name.ToUpper())
				Debug.LogError("Levels LevelsAll_Create. Dunlicated element names: '" + levelsAll[j].name + "'. In levelsAll. j = " + j + ". i = " + i +
				              ". [Levels. "+"]");
		}
    }
	
	
	/// <summary>
	/// On usage: "value = levelsAll[???].name.ToUpper()"
	/// </summary>
	/// <param name="nameToGet">
	/// Level name, compared case insensitive.
	/// </param>
	/// <returns>
	/// Index in levelsAll, or -1 if not found.
	/// </returns>
	public static int LevelsAll_GetByName(string nameToGet)
	{
		// Linear scan over levelsAll that returns the first index whose name matches after
		// upper-casing both sides. A name that appears twice always resolves to its earlier
		// position.
		for (int i=0; i<levelsAll.Length; i++)
			if (levelsAll[i].name.ToUpper() == nameToGet.ToUpper())
			return i;
		
		// Callers get -1 after the log entry and must check for it before using the result as an
		// array index.
		Debug.LogError("Levels LevelsAll_GetByName. nameToGet not found = '" + nameToGet + "'. [Levels. "+"]");
		return -1;
	}
	
	
	
	/// <summary>
    /// Fill ArrayList  -->  LevelsAll[]
    /// partIndex == -1 fills all parts, otherwise only the part with this index (0..4)
    /// </summary>
    public static void LevelsAll_FillArrayList(System.Collections.ArrayList fill, int partIndex = -1)
    {
        // The platformer sub-game uses its own filler with the same partIndex meaning, so the
        // caller's part selection carries over.
        if (GamePlay.gameSubIs == GameSubIs.Platformer)
        {
            LevelsAll_FillArrayList_Platformer(fill, partIndex);
            return;
        }

        //
        // Levels Batch Part 1 Out of 5
        //
        if (partIndex == 0 || partIndex == -1)
        {
            // Each of the five part blocks appends exactly 20 levels. partIndex -1 yields 100
            // entries in part order 0..4. A single part index yields only its 20, and any other
            // value, such as 5, adds nothing.
            fill.Add(level_Tutorial_1);
            fill.Add(level_Tutorial_2);
            fill.Add(level_Tutorial_3);
            fill.Add(level_Tutorial_4);
            fill.Add(level_Tutorial_5);
            //   blox, labels, tiny, toon, holekvadro
            fill.Add(level_blox);
            fill.Add(level_labtiny);
            fill.Add(level_labtoon);
            fill.Add(level_holekvadro);
            fill.Add(level_lab1);

            fill.Add(level_lab3);

            fill.Add(level_stonesecret);
            fill.Add(level_holegoofy);

            fill.Add(level_waterakvarium);
            fill.Add(level_likeroom);

            fill.Add(level_stonepoll);
            fill.Add(level_waterdanger);

            fill.Add(level_lab2);

            fill.Add(level_stonetrick);
            fill.Add(level_joke);
        }
        //
        // Levels Batch Part 2 Out of 5       Desert 1     and    desert 2
        //
        if (partIndex == 1 || partIndex == -1)
        {
            // Part 1 holds the 20 desert levels: the first 15 come from the 'Desert 1' group and
            // the last 5 from 'desert 2'.
            fill.Add(level_desertlion);

            fill.Add(level_desertoak);

            fill.Add(level_desertfaraoh);

            fill.Add(level_desertparadox);

            fill.Add(level_deserttrap);

            fill.Add(level_desertbath);
            fill.Add(level_desertstrike);

            fill.Add(level_desertbadland);

            fill.Add(level_desertfontain);
            fill.Add(level_desertlift);

            fill.Add(level_desertomb);
            fill.Add(level_deserthouse);

            fill.Add(level_desertswim);
            fill.Add(level_desertwindow);

            fill.Add(level_desertworm);

            //   desert 2
            fill.Add(level_desertrush);

            fill.Add(level_desertwater);

            fill.Add(level_desertradio);

            fill.Add(level_desertlab);

            fill.Add(level_desertemple);
        }
        //
        // Levels Batch Part 3 Out of 5       Ice
        //
        if (partIndex == 2 || partIndex == -1)
        {
            //       Ice 1.  \/\/\/\/\/\/\/\/\/\/
            fill.Add(level_iceatlantis);
            // Part 2 holds the ice levels, 11 in 'Ice 1' including level_iceatlantis just above,
            // followed by 9 in 'Ice 2', for 20 in total.
            fill.Add(level_icebase);
            fill.Add(level_icefrozen);

            fill.Add(level_iceclimber);
            fill.Add(level_icecanyon);

            fill.Add(level_icewall);
            fill.Add(level_iceballs);

            fill.Add(level_icejump);

            fill.Add(level_icemc);

            fill.Add(level_icewarm);
            fill.Add(level_iceriver);

            //       Ice 2.  \/\/\/\/\/\/\/\/\/\/
            fill.Add(level_iceblox);
            fill.Add(level_icelab);

            fill.Add(level_iceabyss);
            fill.Add(level_iceholes);

            fill.Add(level_icebumper);
            fill.Add(level_icemonolith);

            fill.Add(level_icefly);
            fill.Add(level_iceshity);
            fill.Add(level_icewings);
        }
        //
        // Levels Batch Part 4 Out of 5       pyramide, stone, bouncers, waterprank, holes, ventil, bloxlike, lab
        //
        if (partIndex == 3 || partIndex == -1)
        {

            // Part 3 mixes the stone, bouncer, hole, vent, lab and first puzzle levels, again 20
            // entries.
            fill.Add(level_pyramide);
            fill.Add(level_stonelab);

            fill.Add(level_holeshit);

            fill.Add(level_bouncerfirst);

            fill.Add(level_bouncerpoker);

            fill.Add(level_waterprank);

            fill.Add(level_stonekvadrant);

            fill.Add(level_ventiholos);
            fill.Add(level_pyragram);

            fill.Add(level_bouncemagneto);
            fill.Add(level_bouncircus);
            fill.Add(level_columnscore);

            fill.Add(level_labwind);

            fill.Add(level_hole2cube);

            fill.Add(level_ventubus);

            fill.Add(level_stonefocus);


            fill.Add(level_bouncemaze);

            //   Puzzle
            fill.Add(level_puzzle1);

            fill.Add(level_holestars);

            fill.Add(level_lab4);

        }
        //
        // Levels Batch Part 5 Out of 5       and rotate, holes, and MANY ventil
        //
        if (partIndex == 4 || partIndex == -1)
        {

            //  puzzles
            fill.Add(level_puzzle2);


            // Part 4 ends the full list. level_behemoth and level_equinox here are the same
            // objects the demo and lite fillers reuse as padding.
            fill.Add(level_columns);


            fill.Add(level_pyramanti);


            fill.Add(level_pit);

            fill.Add(level_diagonal);

            fill.Add(level_holecubis);

            fill.Add(level_labyrintix);

            fill.Add(level_ventilatos);

            fill.Add(level_ventibax);

            fill.Add(level_bloxredux);

            fill.Add(level_bloxdiagonal);

            //  bouncore
            fill.Add(level_bouncore);


            fill.Add(level_behemoth);

            fill.Add(level_jokelebido);

            fill.Add(level_pitexile);

            fill.Add(level_equinox);

            fill.Add(level_exorcism);

            fill.Add(level_anafema);

            //  jericho
            fill.Add(level_jericho);

            //  acme
            fill.Add(level_acme);
        }

        // localTotal counts the part blocks written above (indices 0..4). It is compared with
        // LevelsAll_FillArrayList__TotalParts only when a single part was requested, so a change
        // to the shared part count that is not matched here shows up in the log.
        int localTotal = 5;    // 0..4

        if (partIndex != -1 && localTotal != LevelsAll_FillArrayList__TotalParts)
            Debug.LogError("Levels. localTotal != LevelsAll_FillArrayList__TotalParts. " +
                           "localTotal = " + localTotal + "LevelsAll_FillArrayList__TotalParts = " + LevelsAll_FillArrayList__TotalParts + 
                           ". [Levels. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
    }

    /// <summary>
    /// Fill ArrayList  -->  LevelsAll[]
    /// </summary>
    public static void LevelsAll_BusinessDemo_FillArrayList(System.Collections.ArrayList fill, int countLevels_MustBe)
    {
        // The demo list for the platformer sub-game differs only in its first level, and the same
        // count check and padding follow there.
        if (GamePlay.gameSubIs == GameSubIs.Platformer)
        {
            LevelsAll_BusinessDemo_FillArrayList_Platformer(fill, countLevels_MustBe);
            return;
        }

        // Appends the fixed demo set: 5 tutorials, 4 early levels, level_lab1, 10 desert levels
        // and 10 Ice 1 levels, 30 in all.
        fill.Add(level_Tutorial_1);
        fill.Add(level_Tutorial_2);
        fill.Add(level_Tutorial_3);
        fill.Add(level_Tutorial_4);
        fill.Add(level_Tutorial_5);
		
        //   blox, labels, tiny, toon, holekvadro
        fill.Add(level_blox);
        fill.Add(level_labtiny);
        fill.Add(level_labtoon);
        fill.Add(level_holekvadro);

        //  desert
        fill.Add(level_lab1);

        fill.Add(level_desertlion);
        fill.Add(level_desertoak);
        fill.Add(level_desertfaraoh);
        fill.Add(level_desertparadox);
        fill.Add(level_deserttrap);
        fill.Add(level_desertbath);
        fill.Add(level_desertstrike);
        fill.Add(level_desertbadland);
        fill.Add(level_desertfontain);
        fill.Add(level_desertlift);

		//  Ice 1.  \/\/\/\/\/\/\/\/\/\/
        fill.Add(level_iceatlantis);
        fill.Add(level_icebase);
        fill.Add(level_icefrozen);
        fill.Add(level_iceclimber);
        fill.Add(level_icecanyon);
        fill.Add(level_icewall);
        fill.Add(level_iceballs);
        fill.Add(level_icejump);
        fill.Add(level_icemc);
        fill.Add(level_icewarm);

        // countLevels_MustBe is only compared with the count. The list is neither trimmed nor
        // extended to match it, so a mismatch just produces a log entry.
        if (countLevels_MustBe != fill.Count)
        {
            Debug.LogError("Levels. LevelsAll_BusinessDemo_FillArrayList. count != countLevels_MustBe = " + countLevels_MustBe +
                           ". [Levels. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			Debug.LogError("     Generally it Vers_Very_Global.CS | BusinessDemo_LevelsGame_Max_Levels");
		}
		
		// Pads the list up to the level-map capacity, worlds times levels per world, by adding the
		// same level_behemoth object again and again. If that product were 100, the 30-entry demo
		// list would receive 70 more references to one object.
		while (fill.Count < GamePlay.LevelMap_WorldOne_LevelsCount * GamePlay.LevelMap_Worlds_Count)
			fill.Add (level_behemoth);
	}

    /// <summary>
    /// Fill ArrayList  -->  LevelsAll[]
    /// </summary>
    public static void LevelsAll_BusinessDemo_FillArrayList_Platformer(System.Collections.ArrayList fill, int countLevels_MustBe)
    {
        // Same order as LevelsAll_BusinessDemo_FillArrayList except the first entry, so the
        // expected count is also 30.
        fill.Add(level_Platformer_1);
        fill.Add(level_Tutorial_2);
        fill.Add(level_Tutorial_3);
        fill.Add(level_Tutorial_4);
        fill.Add(level_Tutorial_5);
		
        //   blox, labels, tiny, toon, holekvadro
        fill.Add(level_blox);
        fill.Add(level_labtiny);
        fill.Add(level_labtoon);
        fill.Add(level_holekvadro);
		
        //  desert
        fill.Add(level_lab1);
		
        fill.Add(level_desertlion);
        fill.Add(level_desertoak);
        fill.Add(level_desertfaraoh);
        fill.Add(level_desertparadox);
        fill.Add(level_deserttrap);
        fill.Add(level_desertbath);
        fill.Add(level_desertstrike);
        fill.Add(level_desertbadland);
        fill.Add(level_desertfontain);
        fill.Add(level_desertlift);
		
		//  Ice 1.  \/\/\/\/\/\/\/\/\/\/
        fill.Add(level_iceatlantis);
        fill.Add(level_icebase);
        fill.Add(level_icefrozen);
        fill.Add(level_iceclimber);
        fill.Add(level_icecanyon);
        fill.Add(level_icewall);
        fill.Add(level_iceballs);
        fill.Add(level_icejump);
        fill.Add(level_icemc);
        fill.Add(level_icewarm);

        // The message text names the non-platformer method, but the appended method name comes
        // from reflection and identifies this method.
        if (countLevels_MustBe != fill.Count)
        {
            Debug.LogError("Levels. LevelsAll_BusinessDemo_FillArrayList. count != countLevels_MustBe = " + countLevels_MustBe +
                           ". [Levels. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			Debug.LogError("     Generally it Vers_Very_Global.CS | BusinessDemo_LevelsGame_Max_Levels");
		}
		
		// Pads up to the level-map capacity with repeated level_behemoth, the same way the
		// non-platformer demo list does.
		while (fill.Count < GamePlay.LevelMap_WorldOne_LevelsCount * GamePlay.LevelMap_Worlds_Count)
			fill.Add (level_behemoth);
	}

	
	/// <summary>
	/// Fill ArrayList  -->  LevelsAll[]
	/// </summary>
	public static void LevelsAll_FillArrayList_Levels_Lite(System.Collections.ArrayList fill, int countLevels_MustBe)
	{
        // For the platformer sub-game, the lite filler logs and returns with nothing appended, and
        // the caller then builds an empty levelsAll.
        if (GamePlay.gameSubIs == GameSubIs.Platformer)
        {
            Debug.LogError("Levels. Lite not done for Platformer. [Levels. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        //   Tutorial, blox, tiny, toon, holekvadro
        fill.Add(level_Tutorial_1);
        // The lite set is 15 levels: 5 tutorials, 4 early levels, 3 desert levels, 2 ice levels
        // and level_deserttrap at the end.
        fill.Add(level_Tutorial_2);
        fill.Add(level_Tutorial_3);
        fill.Add(level_Tutorial_4);
        fill.Add(level_Tutorial_5);
        fill.Add(level_blox);
        fill.Add(level_labtiny);
        fill.Add(level_labtoon);
        fill.Add(level_holekvadro);

        //  corner desert
        fill.Add(level_desertlion);
        fill.Add(level_desertoak);
        fill.Add(level_desertfaraoh);

        //  first ice levels
        fill.Add(level_iceatlantis);
        fill.Add(level_icebase);

        fill.Add(level_deserttrap);

		
		// The count is only checked and logged here. The padding below runs whether or not the
		// count matched.
		if (countLevels_MustBe != fill.Count)
		{
			Debug.LogError("Levels. LevelsAll_FillArrayList_Levels_Lite. count != countLevels_MustBe = " + countLevels_MustBe +
			              ". [Levels. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		// Pads up to the level-map capacity with repeated level_equinox. LevelsAll_Create skips
		// indices past LevelsLiteVersion_LevelsCount during its duplicate check, so these repeats
		// are not reported.
		while (fill.Count < GamePlay.LevelMap_WorldOne_LevelsCount * GamePlay.LevelMap_Worlds_Count)
			fill.Add (level_equinox);


        //
        // Place all levels on one skin if it have been set
        //
        if (GamePlay.LevelsLiteVersion_Levels_All_To_Skin != LevelSkin.SkinType.None)
        {
            // LevelMy is a reference type here, so this sets the skin on the shared level objects
            // themselves. The change is visible wherever those objects are used, and a padded
            // level is written once per occurrence.
            foreach (LevelMy i in fill)
                i.skin = GamePlay.LevelsLiteVersion_Levels_All_To_Skin;
        }
    }
    


    /// <summary>
    /// Fill ArrayList  -->  LevelsAll[]
    /// partIndex == -1 fills all parts, otherwise only the part with this index (0..4)
    /// </summary>
    public static void LevelsAll_FillArrayList_Platformer(System.Collections.ArrayList fill, int partIndex = -1)
    {
        //
        // Levels Batch Part 1 Out of 5
        //
        if (partIndex == 0 || partIndex == -1)
        {
            // Same five 20-level parts as LevelsAll_FillArrayList, except that part 0 starts with
            // level_Platformer_1 instead of level_Tutorial_1.
            fill.Add(level_Platformer_1);
            fill.Add(level_Tutorial_2);
            fill.Add(level_Tutorial_3);
            fill.Add(level_Tutorial_4);
            fill.Add(level_Tutorial_5);
            //   blox, labels, tiny, toon, holekvadro
            fill.Add(level_blox);
            fill.Add(level_labtiny);
            fill.Add(level_labtoon);
            fill.Add(level_holekvadro);
            fill.Add(level_lab1);

            fill.Add(level_lab3);

            fill.Add(level_stonesecret);
            fill.Add(level_holegoofy);

            fill.Add(level_waterakvarium);
            fill.Add(level_likeroom);

            fill.Add(level_stonepoll);
            fill.Add(level_waterdanger);

            fill.Add(level_lab2);

            fill.Add(level_stonetrick);
            fill.Add(level_joke);
        }
        //
        // Levels Batch Part 2 Out of 5       Desert 1     and    desert 2
        //
        if (partIndex == 1 || partIndex == -1)
        {
            fill.Add(level_desertlion);

            fill.Add(level_desertoak);

            fill.Add(level_desertfaraoh);

            fill.Add(level_desertparadox);

            fill.Add(level_deserttrap);

            fill.Add(level_desertbath);
            fill.Add(level_desertstrike);

            fill.Add(level_desertbadland);

            fill.Add(level_desertfontain);
            fill.Add(level_desertlift);

            fill.Add(level_desertomb);
            fill.Add(level_deserthouse);

            fill.Add(level_desertswim);
            fill.Add(level_desertwindow);

            fill.Add(level_desertworm);

            //   desert 2
            fill.Add(level_desertrush);

            fill.Add(level_desertwater);

            fill.Add(level_desertradio);

            fill.Add(level_desertlab);

            fill.Add(level_desertemple);
        }
        //
        // Levels Batch Part 3 Out of 5       Ice
        //
        if (partIndex == 2 || partIndex == -1)
        {
            //       Ice 1.  \/\/\/\/\/\/\/\/\/\/
            fill.Add(level_iceatlantis);
            fill.Add(level_icebase);
            fill.Add(level_icefrozen);

            fill.Add(level_iceclimber);
            fill.Add(level_icecanyon);

            fill.Add(level_icewall);
            fill.Add(level_iceballs);

            fill.Add(level_icejump);

            fill.Add(level_icemc);

            fill.Add(level_icewarm);
            fill.Add(level_iceriver);

            //       Ice 2.  \/\/\/\/\/\/\/\/\/\/
            fill.Add(level_iceblox);
            fill.Add(level_icelab);

            fill.Add(level_iceabyss);
            fill.Add(level_iceholes);

            fill.Add(level_icebumper);
            fill.Add(level_icemonolith);

            fill.Add(level_icefly);
            fill.Add(level_iceshity);
            fill.Add(level_icewings);
        }
        //
        // Levels Batch Part 4 Out of 5       pyramide, stone, bouncers, waterprank, holes, ventil, bloxlike, lab
        //
        if (partIndex == 3 || partIndex == -1)
        {

            fill.Add(level_pyramide);
            fill.Add(level_stonelab);

            fill.Add(level_holeshit);

            fill.Add(level_bouncerfirst);

            fill.Add(level_bouncerpoker);

            fill.Add(level_waterprank);

            fill.Add(level_stonekvadrant);

            fill.Add(level_ventiholos);
            fill.Add(level_pyragram);

            fill.Add(level_bouncemagneto);
            fill.Add(level_bouncircus);
            fill.Add(level_columnscore);

            fill.Add(level_labwind);

            fill.Add(level_hole2cube);

            fill.Add(level_ventubus);

            fill.Add(level_stonefocus);


            fill.Add(level_bouncemaze);

            //   Puzzle
            fill.Add(level_puzzle1);

            fill.Add(level_holestars);

            fill.Add(level_lab4);

        }
        //
        // Levels Batch Part 5 Out of 5       and rotate, holes, and MANY ventil
        //
        if (partIndex == 4 || partIndex == -1)
        {

            //  puzzles
            fill.Add(level_puzzle2);


            fill.Add(level_columns);


            fill.Add(level_pyramanti);


            fill.Add(level_pit);

            fill.Add(level_diagonal);

            fill.Add(level_holecubis);

            fill.Add(level_labyrintix);

            fill.Add(level_ventilatos);

            fill.Add(level_ventibax);

            fill.Add(level_bloxredux);

            fill.Add(level_bloxdiagonal);

            //  bouncore
            fill.Add(level_bouncore);


            fill.Add(level_behemoth);

            fill.Add(level_jokelebido);

            fill.Add(level_pitexile);

            fill.Add(level_equinox);

            fill.Add(level_exorcism);

            fill.Add(level_anafema);

            //  jericho
            fill.Add(level_jericho);

            //  acme
            fill.Add(level_acme);
        }

        int localTotal = 5;    // 0..4

        // Same part-count consistency check as in LevelsAll_FillArrayList, run only for a
        // single-part request.
        if (partIndex != -1 && localTotal != LevelsAll_FillArrayList__TotalParts)
            Debug.LogError("Levels. localTotal != LevelsAll_FillArrayList__TotalParts. " +
                           "localTotal = " + localTotal + "LevelsAll_FillArrayList__TotalParts = " + LevelsAll_FillArrayList__TotalParts +
                           ". [Levels. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
    }




    ///  <summary>
    /// Fill ArrayList  -->  LevelsAll[]
    /// </summary>
    public static void LevelsAll_FillArrayList_Levels_Web(System.Collections.ArrayList fill, int countLevels_MustBe)
    {
        // This filler works only while the web flag is set. Otherwise it returns with the list
        // unchanged. LevelsAll_Create reaches it only when that flag is true and the lite flag is
        // false.
        if (! GamePlay.levelsWeb_Is)
        {
            Debug.LogError("Levels. Not GamePlay.levelsWeb_Is. [Levels. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }


        //   Tutorial, blox, tiny, toon, holekvadro
        fill.Add(level_Tutorial_1);
        // The web list is the full game's part 0 (20 levels) followed by its part 1 (20 desert
        // levels), 40 in all, with no padding.
        fill.Add(level_Tutorial_2);
        fill.Add(level_Tutorial_3);
        fill.Add(level_Tutorial_4);
        fill.Add(level_Tutorial_5);
        //   blox, labels, tiny, toon, holekvadro
        fill.Add(level_blox);
        fill.Add(level_labtiny);
        fill.Add(level_labtoon);
        fill.Add(level_holekvadro);
        fill.Add(level_lab1);

        fill.Add(level_lab3);

        fill.Add(level_stonesecret);
        fill.Add(level_holegoofy);

        fill.Add(level_waterakvarium);
        fill.Add(level_likeroom);

        fill.Add(level_stonepoll);
        fill.Add(level_waterdanger);

        fill.Add(level_lab2);

        fill.Add(level_stonetrick);
        fill.Add(level_joke);


        fill.Add(level_desertlion);

        fill.Add(level_desertoak);
            
        fill.Add(level_desertfaraoh);

        fill.Add(level_desertparadox);

        fill.Add(level_deserttrap);

        fill.Add(level_desertbath);
        fill.Add(level_desertstrike);

        fill.Add(level_desertbadland);

        fill.Add(level_desertfontain);
        fill.Add(level_desertlift);

        fill.Add(level_desertomb);
        fill.Add(level_deserthouse);

        fill.Add(level_desertswim);
        fill.Add(level_desertwindow);

        fill.Add(level_desertworm);

            //   desert 2
        fill.Add(level_desertrush);

        fill.Add(level_desertwater);

        fill.Add(level_desertradio);

        fill.Add(level_desertlab);

        fill.Add(level_desertemple);


        // The count is only compared and logged. The list keeps its 40 entries even when
        // countLevels_MustBe differs.
        if (countLevels_MustBe != fill.Count)
        {
            Debug.LogError("Levels. LevelsAll_FillArrayList_Levels_Lite. count != countLevels_MustBe = " + countLevels_MustBe +
                ". [Levels. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
        }
    }
    
}
