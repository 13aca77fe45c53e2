/*
 * Defines the cell vocabulary for level layouts, and the static slots for individual levels and
 * for the arrays that group them. Each cell constant pairs a two- or three-character identifier
 * with a descriptive string. The three-character set repeats every two-character value and adds
 * ten variants per kind by appending a period, a space and a suffix. The unsuffixed three-letter
 * form ends either in a doubled letter, as fff or fCC, or in an underscore, as m1_ or bS_. Test,
 * empty, start and the two exit kinds have no suffixed variants. The level members are only
 * declared: as static fields they start at their type's default and are shared across the whole
 * Levels class and with any caller, so whatever assigns them must run before anything reads them.
 */
using UnityEngine;



public partial class Levels
{
    #region Cells Abbreviation
    /// <summary>
    /// Being const, each value is embedded into every use site at compile time, so these names can
    /// serve as switch cases, and changing a value requires rebuilding all code that uses it. Names
    /// are unique but values are not: TT and TTT are both "test", and each two-letter name equals
    /// its three-letter twin, e.g. fC and fCC are both "platform. Grass_Flower", so a string
    /// comparison cannot tell such pairs apart. Digit variants follow base + ". " + digit 0 to 9
    /// (fE4 = "platform. Grass_Ventos. 4"); monster kinds use letters a to j instead (m3c =
    /// "monster 3. c").
    /// </summary>
    public const string TT = "test",
        __ = "empty",
        ff = "floorGrass",
        fw = "floorWall",
        ww = "wall forever",
        ii = "ice",
        ss = "sand",
        // platforms
        fC = "platform. Grass_Flower",         // Flower = CVETOK = Цветок
        fM = "platform. Grass_Mushroom",
        fv = "platform. Valve",                // Valve = VENTILique = вентиль
        fV = "platform. Grass_Valve",          // Grass_Valve = TRAVInoy_VENTIL = травяной вентиль
        fe = "platform. Ventos",
        fE = "platform. Grass_Ventos",
        fo = "platform. Worm",
        fO = "platform. Grass_Worm",
        m1 = "monster 1",
        m2 = "monster 2",
        m3 = "monster 3",
        m4 = "monster 4",
        m5 = "monster 5",
        m6 = "monster 6",
        m7 = "monster 7",
        m8 = "monster 8",
        m9 = "monster 9",
        pL = "propeller Left", 
        pR = "propeller Right",
        pU = "propeller Up",
        pD = "propeller Down",
        AU = "bAUncer",
        HB = "hole black",
        kL = "kolya Left",
        kR = "kolya Right",
        kU = "kolya Up",
        kD = "kolya Down",
        bS = "bonus Star",
        bC = "bonus Crystal",
        BC = "bonus Huge_Crystal",
        bW = "bonus Water",
        bR = "bonus Remove",
        bK = "bonus Key", //KEY - klucb = Ключь //
        bF = "bonus Fuel",
        ST = "start", // START = старт
        // exitOpen exitClosed
        EX = "exit Open",
        EC = "exit Closed",
        TTT = "test",
        ___ = "empty",
        fff = "floorGrass",
        ff1 = "floorGrass. 1",
        ff2 = "floorGrass. 2",
        ff3 = "floorGrass. 3",
        ff4 = "floorGrass. 4",
        ff5 = "floorGrass. 5",
        ff6 = "floorGrass. 6",
        ff7 = "floorGrass. 7",
        ff8 = "floorGrass. 8",
        ff9 = "floorGrass. 9",
        ff0 = "floorGrass. 0",
        fCC = "platform. Grass_Flower",         // Flower = CVETOK = Цветок
        fC1 = "platform. Grass_Flower. 1",
        fC2 = "platform. Grass_Flower. 2",
        fC3 = "platform. Grass_Flower. 3",
        fC4 = "platform. Grass_Flower. 4",
        fC5 = "platform. Grass_Flower. 5",
        fC6 = "platform. Grass_Flower. 6",
        fC7 = "platform. Grass_Flower. 7",
        fC8 = "platform. Grass_Flower. 8",
        fC9 = "platform. Grass_Flower. 9",
        fC0 = "platform. Grass_Flower. 0",
        fMM = "platform. Grass_Mushroom",
        fM1 = "platform. Grass_Mushroom. 1",
        fM2 = "platform. Grass_Mushroom. 2",
        fM3 = "platform. Grass_Mushroom. 3",
        fM4 = "platform. Grass_Mushroom. 4",
        fM5 = "platform. Grass_Mushroom. 5",
        fM6 = "platform. Grass_Mushroom. 6",
        fM7 = "platform. Grass_Mushroom. 7",
        fM8 = "platform. Grass_Mushroom. 8",
        fM9 = "platform. Grass_Mushroom. 9",
        fM0 = "platform. Grass_Mushroom. 0",
        fvv = "platform. Valve",                // Valve = VENTILique = вентиль
        fv1 = "platform. Valve. 1",
        fv2 = "platform. Valve. 2",
        fv3 = "platform. Valve. 3",
        fv4 = "platform. Valve. 4",
        fv5 = "platform. Valve. 5",
        fv6 = "platform. Valve. 6",
        fv7 = "platform. Valve. 7",
        fv8 = "platform. Valve. 8",
        fv9 = "platform. Valve. 9",
        fv0 = "platform. Valve. 0",
        fVV = "platform. Grass_Valve",          // Grass_Valve = TRAVInoy_VENTIL = травяной вентиль
        fV1 = "platform. Grass_Valve. 1",
        fV2 = "platform. Grass_Valve. 2",
        fV3 = "platform. Grass_Valve. 3",
        fV4 = "platform. Grass_Valve. 4",
        fV5 = "platform. Grass_Valve. 5",
        fV6 = "platform. Grass_Valve. 6",
        fV7 = "platform. Grass_Valve. 7",
        fV8 = "platform. Grass_Valve. 8",
        fV9 = "platform. Grass_Valve. 9",
        fV0 = "platform. Grass_Valve. 0",
        fee = "platform. Ventos",
        fe1 = "platform. Ventos. 1",
        fe2 = "platform. Ventos. 2",
        fe3 = "platform. Ventos. 3",
        fe4 = "platform. Ventos. 4",
        fe5 = "platform. Ventos. 5",
        fe6 = "platform. Ventos. 6",
        fe7 = "platform. Ventos. 7",
        fe8 = "platform. Ventos. 8",
        fe9 = "platform. Ventos. 9",
        fe0 = "platform. Ventos. 0",
        fEE = "platform. Grass_Ventos",
        fE1 = "platform. Grass_Ventos. 1",
        fE2 = "platform. Grass_Ventos. 2",
        fE3 = "platform. Grass_Ventos. 3",
        fE4 = "platform. Grass_Ventos. 4",
        fE5 = "platform. Grass_Ventos. 5",
        fE6 = "platform. Grass_Ventos. 6",
        fE7 = "platform. Grass_Ventos. 7",
        fE8 = "platform. Grass_Ventos. 8",
        fE9 = "platform. Grass_Ventos. 9",
        fE0 = "platform. Grass_Ventos. 0",
        foo = "platform. Worm",
        fo1 = "platform. Worm. 1",
        fo2 = "platform. Worm. 2",
        fo3 = "platform. Worm. 3",
        fo4 = "platform. Worm. 4",
        fo5 = "platform. Worm. 5",
        fo6 = "platform. Worm. 6",
        fo7 = "platform. Worm. 7",
        fo8 = "platform. Worm. 8",
        fo9 = "platform. Worm. 9",
        fo0 = "platform. Worm. 0",
        fOO = "platform. Grass_Worm",
        fO1 = "platform. Grass_Worm. 1",
        fO2 = "platform. Grass_Worm. 2",
        fO3 = "platform. Grass_Worm. 3",
        fO4 = "platform. Grass_Worm. 4",
        fO5 = "platform. Grass_Worm. 5",
        fO6 = "platform. Grass_Worm. 6",
        fO7 = "platform. Grass_Worm. 7",
        fO8 = "platform. Grass_Worm. 8",
        fO9 = "platform. Grass_Worm. 9",
        fO0 = "platform. Grass_Worm. 0",
        fww = "floorWall",
        fw1 = "floorWall. 1",
        fw2 = "floorWall. 2",
        fw3 = "floorWall. 3",
        fw4 = "floorWall. 4",
        fw5 = "floorWall. 5",
        fw6 = "floorWall. 6",
        fw7 = "floorWall. 7",
        fw8 = "floorWall. 8",
        fw9 = "floorWall. 9",
        fw0 = "floorWall. 0",
        www = "wall forever",
        ww1 = "wall forever. 1",
        ww2 = "wall forever. 2",
        ww3 = "wall forever. 3",
        ww4 = "wall forever. 4",
        ww5 = "wall forever. 5",
        ww6 = "wall forever. 6",
        ww7 = "wall forever. 7",
        ww8 = "wall forever. 8",
        ww9 = "wall forever. 9",
        ww0 = "wall forever. 0",
        iii = "ice",
        ii1 = "ice. 1",
        ii2 = "ice. 2",
        ii3 = "ice. 3",
        ii4 = "ice. 4",
        ii5 = "ice. 5",
        ii6 = "ice. 6",
        ii7 = "ice. 7",
        ii8 = "ice. 8",
        ii9 = "ice. 9",
        ii0 = "ice. 0",
        sss = "sand",
        ss1 = "sand. 1",
        ss2 = "sand. 2",
        ss3 = "sand. 3",
        ss4 = "sand. 4",
        ss5 = "sand. 5",
        ss6 = "sand. 6",
        ss7 = "sand. 7",
        ss8 = "sand. 8",
        ss9 = "sand. 9",
        ss0 = "sand. 0",
        m1_ = "monster 1",
        m1a = "monster 1. a",
        m1b = "monster 1. b",
        m1c = "monster 1. c",
        m1d = "monster 1. d",
        m1e = "monster 1. e",
        m1f = "monster 1. f",
        m1g = "monster 1. g",
        m1h = "monster 1. h",
        m1i = "monster 1. i",
        m1j = "monster 1. j",
        m2_ = "monster 2",
        m2a = "monster 2. a",
        m2b = "monster 2. b",
        m2c = "monster 2. c",
        m2d = "monster 2. d",
        m2e = "monster 2. e",
        m2f = "monster 2. f",
        m2g = "monster 2. g",
        m2h = "monster 2. h",
        m2i = "monster 2. i",
        m2j = "monster 2. j",
        m3_ = "monster 3",
        m3a = "monster 3. a",
        m3b = "monster 3. b",
        m3c = "monster 3. c",
        m3d = "monster 3. d",
        m3e = "monster 3. e",
        m3f = "monster 3. f",
        m3g = "monster 3. g",
        m3h = "monster 3. h",
        m3i = "monster 3. i",
        m3j = "monster 3. j",
        m4_ = "monster 4",
        m4a = "monster 4. a",
        m4b = "monster 4. b",
        m4c = "monster 4. c",
        m4d = "monster 4. d",
        m4e = "monster 4. e",
        m4f = "monster 4. f",
        m4g = "monster 4. g",
        m4h = "monster 4. h",
        m4i = "monster 4. i",
        m4j = "monster 4. j",
        m5_ = "monster 5",
        m5a = "monster 5. a",
        m5b = "monster 5. b",
        m5c = "monster 5. c",
        m5d = "monster 5. d",
        m5e = "monster 5. e",
        m5f = "monster 5. f",
        m5g = "monster 5. g",
        m5h = "monster 5. h",
        m5i = "monster 5. i",
        m5j = "monster 5. j",
        m6_ = "monster 6",
        m6a = "monster 6. a",
        m6b = "monster 6. b",
        m6c = "monster 6. c",
        m6d = "monster 6. d",
        m6e = "monster 6. e",
        m6f = "monster 6. f",
        m6g = "monster 6. g",
        m6h = "monster 6. h",
        m6i = "monster 6. i",
        m6j = "monster 6. j",
        m7_ = "monster 7",
        m7a = "monster 7. a",
        m7b = "monster 7. b",
        m7c = "monster 7. c",
        m7d = "monster 7. d",
        m7e = "monster 7. e",
        m7f = "monster 7. f",
        m7g = "monster 7. g",
        m7h = "monster 7. h",
        m7i = "monster 7. i",
        m7j = "monster 7. j",
        m8_ = "monster 8",
        m8a = "monster 8. a",
        m8b = "monster 8. b",
        m8c = "monster 8. c",
        m8d = "monster 8. d",
        m8e = "monster 8. e",
        m8f = "monster 8. f",
        m8g = "monster 8. g",
        m8h = "monster 8. h",
        m8i = "monster 8. i",
        m8j = "monster 8. j",
        m9_ = "monster 9",
        m9a = "monster 9. a",
        m9b = "monster 9. b",
        m9c = "monster 9. c",
        m9d = "monster 9. d",
        m9e = "monster 9. e",
        m9f = "monster 9. f",
        m9g = "monster 9. g",
        m9h = "monster 9. h",
        m9i = "monster 9. i",
        m9j = "monster 9. j",
        pL_ = "propeller Left",
        pL1 = "propeller Left. 1",
        pL2 = "propeller Left. 2",
        pL3 = "propeller Left. 3",
        pL4 = "propeller Left. 4",
        pL5 = "propeller Left. 5",
        pL6 = "propeller Left. 6",
        pL7 = "propeller Left. 7",
        pL8 = "propeller Left. 8",
        pL9 = "propeller Left. 9",
        pL0 = "propeller Left. 0",
        pR_ = "propeller Right",
        pR1 = "propeller Right. 1",
        pR2 = "propeller Right. 2",
        pR3 = "propeller Right. 3",
        pR4 = "propeller Right. 4",
        pR5 = "propeller Right. 5",
        pR6 = "propeller Right. 6",
        pR7 = "propeller Right. 7",
        pR8 = "propeller Right. 8",
        pR9 = "propeller Right. 9",
        pR0 = "propeller Right. 0",
        pU_ = "propeller Up",
        pU1 = "propeller Up. 1",
        pU2 = "propeller Up. 2",
        pU3 = "propeller Up. 3",
        pU4 = "propeller Up. 4",
        pU5 = "propeller Up. 5",
        pU6 = "propeller Up. 6",
        pU7 = "propeller Up. 7",
        pU8 = "propeller Up. 8",
        pU9 = "propeller Up. 9",
        pU0 = "propeller Up. 0",
        pD_ = "propeller Down",
        pD1 = "propeller Down. 1",
        pD2 = "propeller Down. 2",
        pD3 = "propeller Down. 3",
        pD4 = "propeller Down. 4",
        pD5 = "propeller Down. 5",
        pD6 = "propeller Down. 6",
        pD7 = "propeller Down. 7",
        pD8 = "propeller Down. 8",
        pD9 = "propeller Down. 9",
        pD0 = "propeller Down. 0",
        AU_ = "bAUncer",
        AU1 = "bAUncer. 1",
        AU2 = "bAUncer. 2",
        AU3 = "bAUncer. 3",
        AU4 = "bAUncer. 4",
        AU5 = "bAUncer. 5",
        AU6 = "bAUncer. 6",
        AU7 = "bAUncer. 7",
        AU8 = "bAUncer. 8",
        AU9 = "bAUncer. 9",
        AU0 = "bAUncer. 0",
        HB_ = "hole black",
        HB1 = "hole black. 1",
        HB2 = "hole black. 2",
        HB3 = "hole black. 3",
        HB4 = "hole black. 4",
        HB5 = "hole black. 5",
        HB6 = "hole black. 6",
        HB7 = "hole black. 7",
        HB8 = "hole black. 8",
        HB9 = "hole black. 9",
        HB0 = "hole black. 0",
        kL_ = "kolya Left",
        kL1 = "kolya Left. 1",
        kL2 = "kolya Left. 2",
        kL3 = "kolya Left. 3",
        kL4 = "kolya Left. 4",
        kL5 = "kolya Left. 5",
        kL6 = "kolya Left. 6",
        kL7 = "kolya Left. 7",
        kL8 = "kolya Left. 8",
        kL9 = "kolya Left. 9",
        kL0 = "kolya Left. 0",
        kR_ = "kolya Right",
        kR1 = "kolya Right. 1",
        kR2 = "kolya Right. 2",
        kR3 = "kolya Right. 3",
        kR4 = "kolya Right. 4",
        kR5 = "kolya Right. 5",
        kR6 = "kolya Right. 6",
        kR7 = "kolya Right. 7",
        kR8 = "kolya Right. 8",
        kR9 = "kolya Right. 9",
        kR0 = "kolya Right. 0",
        kU_ = "kolya Up",
        kU1 = "kolya Up. 1",
        kU2 = "kolya Up. 2",
        kU3 = "kolya Up. 3",
        kU4 = "kolya Up. 4",
        kU5 = "kolya Up. 5",
        kU6 = "kolya Up. 6",
        kU7 = "kolya Up. 7",
        kU8 = "kolya Up. 8",
        kU9 = "kolya Up. 9",
        kU0 = "kolya Up. 0",
        kD_ = "kolya Down",
        kD1 = "kolya Down. 1",
        kD2 = "kolya Down. 2",
        kD3 = "kolya Down. 3",
        kD4 = "kolya Down. 4",
        kD5 = "kolya Down. 5",
        kD6 = "kolya Down. 6",
        kD7 = "kolya Down. 7",
        kD8 = "kolya Down. 8",
        kD9 = "kolya Down. 9",
        kD0 = "kolya Down. 0",
        bS_ = "bonus Star",
        bS1 = "bonus Star. 1",
        bS2 = "bonus Star. 2",
        bS3 = "bonus Star. 3",
        bS4 = "bonus Star. 4",
        bS5 = "bonus Star. 5",
        bS6 = "bonus Star. 6",
        bS7 = "bonus Star. 7",
        bS8 = "bonus Star. 8",
        bS9 = "bonus Star. 9",
        bS0 = "bonus Star. 0",
        bC_ = "bonus Crystal",
        bC1 = "bonus Crystal. 1",
        bC2 = "bonus Crystal. 2",
        bC3 = "bonus Crystal. 3",
        bC4 = "bonus Crystal. 4",
        bC5 = "bonus Crystal. 5",
        bC6 = "bonus Crystal. 6",
        bC7 = "bonus Crystal. 7",
        bC8 = "bonus Crystal. 8",
        bC9 = "bonus Crystal. 9",
        bC0 = "bonus Crystal. 0",
        BC_ = "bonus Huge_Crystal",
        BC1 = "bonus Huge_Crystal. 1",
        BC2 = "bonus Huge_Crystal. 2",
        BC3 = "bonus Huge_Crystal. 3",
        BC4 = "bonus Huge_Crystal. 4",
        BC5 = "bonus Huge_Crystal. 5",
        BC6 = "bonus Huge_Crystal. 6",
        BC7 = "bonus Huge_Crystal. 7",
        BC8 = "bonus Huge_Crystal. 8",
        BC9 = "bonus Huge_Crystal. 9",
        BC0 = "bonus Huge_Crystal. 0",
        bW_ = "bonus Water",
        bW1 = "bonus Water. 1",
        bW2 = "bonus Water. 2",
        bW3 = "bonus Water. 3",
        bW4 = "bonus Water. 4",
        bW5 = "bonus Water. 5",
        bW6 = "bonus Water. 6",
        bW7 = "bonus Water. 7",
        bW8 = "bonus Water. 8",
        bW9 = "bonus Water. 9",
        bW0 = "bonus Water. 0",
        bR_ = "bonus Remove",
        bR1 = "bonus Remove. 1",
        bR2 = "bonus Remove. 2",
        bR3 = "bonus Remove. 3",
        bR4 = "bonus Remove. 4",
        bR5 = "bonus Remove. 5",
        bR6 = "bonus Remove. 6",
        bR7 = "bonus Remove. 7",
        bR8 = "bonus Remove. 8",
        bR9 = "bonus Remove. 9",
        bR0 = "bonus Remove. 0",
        bK_ = "bonus Key",
        bK1 = "bonus Key. 1",
        bK2 = "bonus Key. 2",
        bK3 = "bonus Key. 3",
        bK4 = "bonus Key. 4",
        bK5 = "bonus Key. 5",
        bK6 = "bonus Key. 6",
        bK7 = "bonus Key. 7",
        bK8 = "bonus Key. 8",
        bK9 = "bonus Key. 9",
        bK0 = "bonus Key. 0",
        bF_ = "bonus Fuel",
        bF1 = "bonus Fuel. 1",
        bF2 = "bonus Fuel. 2",
        bF3 = "bonus Fuel. 3",
        bF4 = "bonus Fuel. 4",
        bF5 = "bonus Fuel. 5",
        bF6 = "bonus Fuel. 6",
        bF7 = "bonus Fuel. 7",
        bF8 = "bonus Fuel. 8",
        bF9 = "bonus Fuel. 9",
        bF0 = "bonus Fuel. 0",
        ST_ = "start",
        EX_ = "exit Open",
        EC_ = "exit Closed";
    #endregion


    #region All levels
    /// <summary>
    /// Starts as null, as every static array field does until assigned, so reading Length or an
    /// element before something assigns it throws NullReferenceException. Each array slot holds its
    /// own element value, so reassigning one of the named level fields below after the array is
    /// filled does not change what the array already holds, and the reverse is also true.
    /// </summary>
    public static LevelMy[] levelsAll;
    /// <summary>
    /// Kept apart from levelsAll, with the same null-until-assigned rule; nothing declared here
    /// links it to the five level_Bonus_World fields, so whether those fields end up in this array
    /// depends entirely on the code that fills it.
    /// </summary>
    public static LevelMy[] bonusLevelsAll;
    /// <summary>
    /// Every named level is a public, mutable static field rather than readonly or const, so any
    /// code can replace a level at runtime and all later readers see the replacement; until
    /// something assigns it, each holds the default value of LevelMy.
    /// </summary>
    public static LevelMy level_acme;
    /// <summary>
    /// Declaration order here is alphabetical, but field order has no effect on the order of
    /// levelsAll or bonusLevelsAll, which is set only by whatever code fills those arrays.
    /// </summary>
    public static LevelMy level_anafema;
    public static LevelMy level_behemoth;
    public static LevelMy level_blox;
    public static LevelMy level_bloxdiagonal;
    public static LevelMy level_bloxredux;
    public static LevelMy level_bouncemagneto;
    public static LevelMy level_bouncemaze;
    public static LevelMy level_bouncerfirst;
    public static LevelMy level_bouncerpoker;
    public static LevelMy level_bouncircus;
    public static LevelMy level_bouncore;
    public static LevelMy level_columns;
    public static LevelMy level_columnscore;
    public static LevelMy level_desertbadland;
    public static LevelMy level_desertbath;
    public static LevelMy level_desertemple;
    public static LevelMy level_desertfaraoh;
    public static LevelMy level_desertfontain;
    public static LevelMy level_deserthouse;
    public static LevelMy level_desertlab;
    public static LevelMy level_desertlift;
    public static LevelMy level_desertlion;
    public static LevelMy level_desertoak;
    public static LevelMy level_desertomb;
    public static LevelMy level_desertparadox;
    public static LevelMy level_desertradio;
    public static LevelMy level_desertrush;
    public static LevelMy level_desertsecret;
    public static LevelMy level_desertstrike;
    public static LevelMy level_desertswim;
    public static LevelMy level_deserttrap;
    public static LevelMy level_desertwater;
    public static LevelMy level_desertwindow;
    /// <summary>
    /// Independent of bug_Level_desertworm further down: both are separate slots, so assigning one
    /// never changes the other.
    /// </summary>
    public static LevelMy level_desertworm;
    public static LevelMy level_diagonal;
    public static LevelMy level_equinox;
    public static LevelMy level_exorcism;
    public static LevelMy level_hole2cube;
    public static LevelMy level_holecubis;
    public static LevelMy level_holegoofy;
    public static LevelMy level_holekvadro;
    public static LevelMy level_holeshit;
    public static LevelMy level_holestars;
    public static LevelMy level_iceabyss;
    public static LevelMy level_iceatlantis;
    public static LevelMy level_iceballs;
    public static LevelMy level_icebase;
    public static LevelMy level_iceblox;
    public static LevelMy level_icebumper;
    public static LevelMy level_icecanyon;
    public static LevelMy level_iceclimber;
    public static LevelMy level_icefly;
    public static LevelMy level_icefrozen;
    public static LevelMy level_iceholes;
    public static LevelMy level_icejump;
    public static LevelMy level_icelab;
    public static LevelMy level_icemc;
    public static LevelMy level_icemonolith;
    public static LevelMy level_iceriver;
    public static LevelMy level_iceshity;
    public static LevelMy level_icewall;
    public static LevelMy level_icewarm;
    public static LevelMy level_icewings;
    public static LevelMy level_jericho;
    public static LevelMy level_joke;
    public static LevelMy level_jokelebido;
    /// <summary>
    /// lab1 to lab4 are numbered only in their names; no array or index connects them, so code that
    /// walks them in sequence has to name each field or go through a grouping array.
    /// </summary>
    public static LevelMy level_lab1;
    public static LevelMy level_lab2;
    public static LevelMy level_lab3;
    public static LevelMy level_lab4;
    public static LevelMy level_labtiny;
    public static LevelMy level_labtoon;
    public static LevelMy level_labwind;
    public static LevelMy level_labyrintix;
    public static LevelMy level_likeroom;
    public static LevelMy level_pit;
    public static LevelMy level_pitexile;
    public static LevelMy level_puzzle1;
    public static LevelMy level_puzzle2;
    public static LevelMy level_pyragram;
    public static LevelMy level_pyramanti;
    public static LevelMy level_pyramide;
    public static LevelMy level_stonefocus;
    public static LevelMy level_stonekvadrant;
    public static LevelMy level_stonelab;
    public static LevelMy level_stonepoll;
    public static LevelMy level_stonesecret;
    public static LevelMy level_stonetrick;
    public static LevelMy level_ventibax;
    public static LevelMy level_ventiholos;
    public static LevelMy level_ventilatos;
    public static LevelMy level_ventubus;
    public static LevelMy level_waterakvarium;
    public static LevelMy level_waterdanger;
    public static LevelMy level_waterprank;

    #region New Lev from Школа персонажа
    /// <summary>
    /// Spelled with a capital L, unlike the level_ fields, so any case-sensitive lookup that
    /// matches names by the "level_" prefix does not find it.
    /// </summary>
    public static LevelMy 
        Level_SecontLevelSand_NotFall;
    #endregion

    #region Бонусы - Bonus_Scene_Levels

    /// <summary>
    /// The five fields are declared in one statement and share its modifiers; the 1 to 5 numbering
    /// exists only in the names, so counting or iterating them needs bonusLevelsAll or explicit
    /// references to each field.
    /// </summary>
    public static LevelMy
        level_Bonus_World_1,
        level_Bonus_World_2,
        level_Bonus_World_3,
        level_Bonus_World_4,
        level_Bonus_World_5;

    #endregion

    /// <summary>
    /// An int that is 0 until assigned; nothing here sets it or ties it to the length of levelsAll
    /// or bonusLevelsAll, so it cannot be assumed to match either. Any integer division by it
    /// before assignment throws DivideByZeroException.
    /// </summary>
    public static int LevelsAll_FillArrayList__TotalParts;

    #region Персонажи


    /// <summary>
    /// Same kind of slot as the lettered level list: static, public, assignable by any code, and at
    /// the default until filled. level_HeroInTheWall_Tests shares this statement with the tutorial
    /// fields, so the modifiers on the line apply to it equally.
    /// </summary>
    public static LevelMy
        level_Platformer_1,
        level_Tutorial_1,
        level_Tutorial_2,
        level_Tutorial_3,
        level_Tutorial_4,
        level_Tutorial_5,
        level_HeroInTheWall_Tests;

    #endregion


    #region Документация
    // page about fixing - All my tests from Bouncing-BasicLines
    // Documentation___Основная_документация_по_игре_-_стена_моих_тестов

    #region Новые Levels из skype

    public static LevelMy
        level_0;
    #endregion


    #region Новые Levels из google-карты-тестов --- 23.09.2019 --- 

    /// <summary>
    /// Eight slots declared in one statement; like the other level fields they hold nothing until
    /// assigned, so reading one before it is assigned yields the default LevelMy.
    /// </summary>
    public static LevelMy
    level_AlignExample_With_Doc,
    level_Asynch_Monsters,
    level_Empty_Base_3,
    level_Mon,
    level_Obstacles,
    level_Water_Example_Height,
    level_Water_Example_Height_Plus_Movement,
    level_Water_Example_Initially;


    #endregion

    #endregion

    #region Levels - to fix some bug
    /// <summary>
    /// Uses the bug_ prefix instead of level_ and shares no storage with level_desertworm, so the
    /// two can hold different levels at the same time.
    /// </summary>
    public static LevelMy
        bug_Level_desertworm;
    #endregion

    #endregion
}
