public partial class Levels
{
    #region Placeholder fields
    // The designed levels are not in the project. Each level gets this plain field: a floor row, a start, LevelMy's default 3 crystals and an open exit.
    static LevelMy.Field field_Placeholder = new LevelMy.Field { field = new string[LevelMy.Field_Array_Size]
    {
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, ST, __, bC, __, bC, __, bC, __, __, EX, __,
        ff, ff, ff, ff, ff, ff, ff, ff, ff, ff, ff, ff,
    } };

    // Bonus levels: the huge crystal is the key that opens the closed exit (GamePlay.Ball_AndTrigger_Level_CrystalHuge).
    static LevelMy.Field field_Placeholder_Bonus = new LevelMy.Field { field = new string[LevelMy.Field_Array_Size]
    {
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, __, __, __, __, __, __, __, __, __, __, __,
        __, ST, __, __, __, BC, __, __, __, __, EC, __,
        ff, ff, ff, ff, ff, ff, ff, ff, ff, ff, ff, ff,
    } };
    #endregion


    /// <summary>
    /// Runs once, before the first use of any static member of Levels and after the class's static
    /// field initializers, so field_Placeholder and field_Placeholder_Bonus are already built when
    /// the assignments below read them. Each LevelMy object initializer sets only the members it
    /// names, and every other member keeps the value LevelMy gives it.
    /// </summary>
    static Levels()
    {
        // This level and every later one without its own field get field_Placeholder, so they all
        // share one string array: a change to a cell of that array, made through any one level, is
        // seen by all of them. The array's initializer lists 18 rows of 12 cells, 216 entries,
        // which C# accepts only when LevelMy.Field_Array_Size is a constant equal to 216.
        level_acme                               = new LevelMy { name = "acme", field_Basic = field_Placeholder };
        level_anafema                            = new LevelMy { name = "anafema", field_Basic = field_Placeholder };
        level_behemoth                           = new LevelMy { name = "behemoth", field_Basic = field_Placeholder };
        level_blox                               = new LevelMy { name = "blox", field_Basic = field_Placeholder };
        level_bloxdiagonal                       = new LevelMy { name = "bloxdiagonal", field_Basic = field_Placeholder };
        level_bloxredux                          = new LevelMy { name = "bloxredux", field_Basic = field_Placeholder };
        level_bouncemagneto                      = new LevelMy { name = "bouncemagneto", field_Basic = field_Placeholder };
        level_bouncemaze                         = new LevelMy { name = "bouncemaze", field_Basic = field_Placeholder };
        level_bouncerfirst                       = new LevelMy { name = "bouncerfirst", field_Basic = field_Placeholder };
        level_bouncerpoker                       = new LevelMy { name = "bouncerpoker", field_Basic = field_Placeholder };
        level_bouncircus                         = new LevelMy { name = "bouncircus", field_Basic = field_Placeholder };
        level_bouncore                           = new LevelMy { name = "bouncore", field_Basic = field_Placeholder };
        level_columns                            = new LevelMy { name = "columns", field_Basic = field_Placeholder };
        level_columnscore                        = new LevelMy { name = "columnscore", field_Basic = field_Placeholder };
        // Each statement assigns only its own member and reads none set by another, so their
        // order, alphabetical by name from "acme" to "waterprank", affects nothing here; only
        // bonusLevelsAll further down depends on members set before it.
        level_desertbadland                      = new LevelMy { name = "desertbadland", field_Basic = field_Placeholder };
        level_desertbath                         = new LevelMy { name = "desertbath", field_Basic = field_Placeholder };
        level_desertemple                        = new LevelMy { name = "desertemple", field_Basic = field_Placeholder };
        level_desertfaraoh                       = new LevelMy { name = "desertfaraoh", field_Basic = field_Placeholder };
        level_desertfontain                      = new LevelMy { name = "desertfontain", field_Basic = field_Placeholder };
        level_deserthouse                        = new LevelMy { name = "deserthouse", field_Basic = field_Placeholder };
        level_desertlab                          = new LevelMy { name = "desertlab", field_Basic = field_Placeholder };
        level_desertlift                         = new LevelMy { name = "desertlift", field_Basic = field_Placeholder };
        level_desertlion                         = new LevelMy { name = "desertlion", field_Basic = field_Placeholder };
        level_desertoak                          = new LevelMy { name = "desertoak", field_Basic = field_Placeholder };
        level_desertomb                          = new LevelMy { name = "desertomb", field_Basic = field_Placeholder };
        level_desertparadox                      = new LevelMy { name = "desertparadox", field_Basic = field_Placeholder };
        level_desertradio                        = new LevelMy { name = "desertradio", field_Basic = field_Placeholder };
        level_desertrush                         = new LevelMy { name = "desertrush", field_Basic = field_Placeholder };
        level_desertsecret                       = new LevelMy { name = "desertsecret", field_Basic = field_Placeholder };
        level_desertstrike                       = new LevelMy { name = "desertstrike", field_Basic = field_Placeholder };
        level_desertswim                         = new LevelMy { name = "desertswim", field_Basic = field_Placeholder };
        level_deserttrap                         = new LevelMy { name = "deserttrap", field_Basic = field_Placeholder };
        level_desertwater                        = new LevelMy { name = "desertwater", field_Basic = field_Placeholder };
        level_desertwindow                       = new LevelMy { name = "desertwindow", field_Basic = field_Placeholder };
        level_desertworm                         = new LevelMy { name = "desertworm", field_Basic = field_Placeholder };
        level_diagonal                           = new LevelMy { name = "diagonal", field_Basic = field_Placeholder };
        level_equinox                            = new LevelMy { name = "equinox", field_Basic = field_Placeholder };
        level_exorcism                           = new LevelMy { name = "exorcism", field_Basic = field_Placeholder };
        level_hole2cube                          = new LevelMy { name = "hole2cube", field_Basic = field_Placeholder };
        level_holecubis                          = new LevelMy { name = "holecubis", field_Basic = field_Placeholder };
        level_holegoofy                          = new LevelMy { name = "holegoofy", field_Basic = field_Placeholder };
        level_holekvadro                         = new LevelMy { name = "holekvadro", field_Basic = field_Placeholder };
        level_holeshit                           = new LevelMy { name = "holeshit", field_Basic = field_Placeholder };
        level_holestars                          = new LevelMy { name = "holestars", field_Basic = field_Placeholder };
        // As in every entry from level_acme on, the name string is the member name without its
        // level_ prefix. The two entries that break this pattern are Level_SecontLevelSand_NotFall
        // and bug_Level_desertworm, further down.
        level_iceabyss                           = new LevelMy { name = "iceabyss", field_Basic = field_Placeholder };
        level_iceatlantis                        = new LevelMy { name = "iceatlantis", field_Basic = field_Placeholder };
        level_iceballs                           = new LevelMy { name = "iceballs", field_Basic = field_Placeholder };
        level_icebase                            = new LevelMy { name = "icebase", field_Basic = field_Placeholder };
        level_iceblox                            = new LevelMy { name = "iceblox", field_Basic = field_Placeholder };
        level_icebumper                          = new LevelMy { name = "icebumper", field_Basic = field_Placeholder };
        level_icecanyon                          = new LevelMy { name = "icecanyon", field_Basic = field_Placeholder };
        level_iceclimber                         = new LevelMy { name = "iceclimber", field_Basic = field_Placeholder };
        level_icefly                             = new LevelMy { name = "icefly", field_Basic = field_Placeholder };
        level_icefrozen                          = new LevelMy { name = "icefrozen", field_Basic = field_Placeholder };
        level_iceholes                           = new LevelMy { name = "iceholes", field_Basic = field_Placeholder };
        level_icejump                            = new LevelMy { name = "icejump", field_Basic = field_Placeholder };
        level_icelab                             = new LevelMy { name = "icelab", field_Basic = field_Placeholder };
        level_icemc                              = new LevelMy { name = "icemc", field_Basic = field_Placeholder };
        level_icemonolith                        = new LevelMy { name = "icemonolith", field_Basic = field_Placeholder };
        level_iceriver                           = new LevelMy { name = "iceriver", field_Basic = field_Placeholder };
        level_iceshity                           = new LevelMy { name = "iceshity", field_Basic = field_Placeholder };
        level_icewall                            = new LevelMy { name = "icewall", field_Basic = field_Placeholder };
        level_icewarm                            = new LevelMy { name = "icewarm", field_Basic = field_Placeholder };
        level_icewings                           = new LevelMy { name = "icewings", field_Basic = field_Placeholder };
        level_jericho                            = new LevelMy { name = "jericho", field_Basic = field_Placeholder };
        level_joke                               = new LevelMy { name = "joke", field_Basic = field_Placeholder };
        level_jokelebido                         = new LevelMy { name = "jokelebido", field_Basic = field_Placeholder };
        level_lab1                               = new LevelMy { name = "lab1", field_Basic = field_Placeholder };
        level_lab2                               = new LevelMy { name = "lab2", field_Basic = field_Placeholder };
        level_lab3                               = new LevelMy { name = "lab3", field_Basic = field_Placeholder };
        level_lab4                               = new LevelMy { name = "lab4", field_Basic = field_Placeholder };
        level_labtiny                            = new LevelMy { name = "labtiny", field_Basic = field_Placeholder };
        level_labtoon                            = new LevelMy { name = "labtoon", field_Basic = field_Placeholder };
        level_labwind                            = new LevelMy { name = "labwind", field_Basic = field_Placeholder };
        level_labyrintix                         = new LevelMy { name = "labyrintix", field_Basic = field_Placeholder };
        level_likeroom                           = new LevelMy { name = "likeroom", field_Basic = field_Placeholder };
        level_pit                                = new LevelMy { name = "pit", field_Basic = field_Placeholder };
        level_pitexile                           = new LevelMy { name = "pitexile", field_Basic = field_Placeholder };
        level_puzzle1                            = new LevelMy { name = "puzzle1", field_Basic = field_Placeholder };
        level_puzzle2                            = new LevelMy { name = "puzzle2", field_Basic = field_Placeholder };
        level_pyragram                           = new LevelMy { name = "pyragram", field_Basic = field_Placeholder };
        level_pyramanti                          = new LevelMy { name = "pyramanti", field_Basic = field_Placeholder };
        level_pyramide                           = new LevelMy { name = "pyramide", field_Basic = field_Placeholder };
        level_stonefocus                         = new LevelMy { name = "stonefocus", field_Basic = field_Placeholder };
        level_stonekvadrant                      = new LevelMy { name = "stonekvadrant", field_Basic = field_Placeholder };
        level_stonelab                           = new LevelMy { name = "stonelab", field_Basic = field_Placeholder };
        level_stonepoll                          = new LevelMy { name = "stonepoll", field_Basic = field_Placeholder };
        level_stonesecret                        = new LevelMy { name = "stonesecret", field_Basic = field_Placeholder };
        level_stonetrick                         = new LevelMy { name = "stonetrick", field_Basic = field_Placeholder };
        level_ventibax                           = new LevelMy { name = "ventibax", field_Basic = field_Placeholder };
        level_ventiholos                         = new LevelMy { name = "ventiholos", field_Basic = field_Placeholder };
        level_ventilatos                         = new LevelMy { name = "ventilatos", field_Basic = field_Placeholder };
        level_ventubus                           = new LevelMy { name = "ventubus", field_Basic = field_Placeholder };
        level_waterakvarium                      = new LevelMy { name = "waterakvarium", field_Basic = field_Placeholder };
        level_waterdanger                        = new LevelMy { name = "waterdanger", field_Basic = field_Placeholder };
        level_waterprank                         = new LevelMy { name = "waterprank", field_Basic = field_Placeholder };
        // The member's prefix is Level_ with a capital L, but the name string still drops that
        // prefix.
        Level_SecontLevelSand_NotFall            = new LevelMy { name = "SecontLevelSand_NotFall", field_Basic = field_Placeholder };
        // Bonus levels set crystal_Count to 0 because their field, field_Placeholder_Bonus, holds
        // no bC cells (field_Placeholder has three). Its only crystal cell is BC, which opens the
        // closed exit EC. Without the 0, these levels would keep LevelMy's default count while the
        // field has none of those cells.
        level_Bonus_World_1                      = new LevelMy { name = "Bonus_World_1", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_2                      = new LevelMy { name = "Bonus_World_2", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_3                      = new LevelMy { name = "Bonus_World_3", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_4                      = new LevelMy { name = "Bonus_World_4", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_5                      = new LevelMy { name = "Bonus_World_5", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        // Platformer_1 uses the ordinary field with no flag set, so nothing in these data sets it
        // apart from the other levels except its name.
        level_Platformer_1                       = new LevelMy { name = "Platformer_1", field_Basic = field_Placeholder };
        // The tutorial levels differ from ordinary ones only by tutorialLevel = true. They use the
        // same shared field and keep the default crystal count.
        level_Tutorial_1                         = new LevelMy { name = "Tutorial_1", tutorialLevel = true, field_Basic = field_Placeholder };
        level_Tutorial_2                         = new LevelMy { name = "Tutorial_2", tutorialLevel = true, field_Basic = field_Placeholder };
        level_Tutorial_3                         = new LevelMy { name = "Tutorial_3", tutorialLevel = true, field_Basic = field_Placeholder };
        level_Tutorial_4                         = new LevelMy { name = "Tutorial_4", tutorialLevel = true, field_Basic = field_Placeholder };
        level_Tutorial_5                         = new LevelMy { name = "Tutorial_5", tutorialLevel = true, field_Basic = field_Placeholder };
        // From here to Water_Example_Initially, the levels again carry only a name and the shared
        // field, with no flag or crystal count of their own.
        level_HeroInTheWall_Tests                = new LevelMy { name = "HeroInTheWall_Tests", field_Basic = field_Placeholder };
        level_0                                  = new LevelMy { name = "0", field_Basic = field_Placeholder };
        level_AlignExample_With_Doc              = new LevelMy { name = "AlignExample_With_Doc", field_Basic = field_Placeholder };
        level_Asynch_Monsters                    = new LevelMy { name = "Asynch_Monsters", field_Basic = field_Placeholder };
        level_Empty_Base_3                       = new LevelMy { name = "Empty_Base_3", field_Basic = field_Placeholder };
        level_Mon                                = new LevelMy { name = "Mon", field_Basic = field_Placeholder };
        level_Obstacles                          = new LevelMy { name = "Obstacles", field_Basic = field_Placeholder };
        level_Water_Example_Height               = new LevelMy { name = "Water_Example_Height", field_Basic = field_Placeholder };
        level_Water_Example_Height_Plus_Movement = new LevelMy { name = "Water_Example_Height_Plus_Movement", field_Basic = field_Placeholder };
        level_Water_Example_Initially            = new LevelMy { name = "Water_Example_Initially", field_Basic = field_Placeholder };
        // The name is "bug_desertworm", not "desertworm", so it stays distinct from
        // level_desertworm's name even though both levels use the same field.
        bug_Level_desertworm                     = new LevelMy { name = "bug_desertworm", field_Basic = field_Placeholder };

        // Built only after the five bonus levels above are assigned: an array initializer copies
        // the values its elements hold at that moment, so if it were placed earlier it would hold
        // their unset values. Element i is Bonus_World_(i+1); for example, index 0 is
        // Bonus_World_1 and index 4 is Bonus_World_5.
        bonusLevelsAll = new LevelMy[] { level_Bonus_World_1, level_Bonus_World_2, level_Bonus_World_3, level_Bonus_World_4, level_Bonus_World_5 };

        // Because it is set in the static constructor, this count has its value by the time any
        // code reads a member of Levels, the same as every level above.
        LevelsAll_FillArrayList__TotalParts = 5;    // LevelsAll_FillArrayList parts 0..4
    }
}
