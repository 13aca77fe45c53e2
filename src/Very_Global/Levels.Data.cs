public partial class Levels
{
    #region Placeholder fields
    // The designed levels are not in the project. Each level gets this plain field: a floor row, a start and an open exit.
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
        __, ST, __, __, __, __, __, __, __, __, EX, __,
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


    static Levels()
    {
        level_acme                               = new LevelMy { name = "acme", crystal_Count = 0, field_Basic = field_Placeholder };
        level_anafema                            = new LevelMy { name = "anafema", crystal_Count = 0, field_Basic = field_Placeholder };
        level_behemoth                           = new LevelMy { name = "behemoth", crystal_Count = 0, field_Basic = field_Placeholder };
        level_blox                               = new LevelMy { name = "blox", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bloxdiagonal                       = new LevelMy { name = "bloxdiagonal", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bloxredux                          = new LevelMy { name = "bloxredux", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bouncemagneto                      = new LevelMy { name = "bouncemagneto", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bouncemaze                         = new LevelMy { name = "bouncemaze", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bouncerfirst                       = new LevelMy { name = "bouncerfirst", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bouncerpoker                       = new LevelMy { name = "bouncerpoker", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bouncircus                         = new LevelMy { name = "bouncircus", crystal_Count = 0, field_Basic = field_Placeholder };
        level_bouncore                           = new LevelMy { name = "bouncore", crystal_Count = 0, field_Basic = field_Placeholder };
        level_columns                            = new LevelMy { name = "columns", crystal_Count = 0, field_Basic = field_Placeholder };
        level_columnscore                        = new LevelMy { name = "columnscore", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertbadland                      = new LevelMy { name = "desertbadland", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertbath                         = new LevelMy { name = "desertbath", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertemple                        = new LevelMy { name = "desertemple", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertfaraoh                       = new LevelMy { name = "desertfaraoh", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertfontain                      = new LevelMy { name = "desertfontain", crystal_Count = 0, field_Basic = field_Placeholder };
        level_deserthouse                        = new LevelMy { name = "deserthouse", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertlab                          = new LevelMy { name = "desertlab", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertlift                         = new LevelMy { name = "desertlift", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertlion                         = new LevelMy { name = "desertlion", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertoak                          = new LevelMy { name = "desertoak", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertomb                          = new LevelMy { name = "desertomb", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertparadox                      = new LevelMy { name = "desertparadox", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertradio                        = new LevelMy { name = "desertradio", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertrush                         = new LevelMy { name = "desertrush", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertsecret                       = new LevelMy { name = "desertsecret", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertstrike                       = new LevelMy { name = "desertstrike", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertswim                         = new LevelMy { name = "desertswim", crystal_Count = 0, field_Basic = field_Placeholder };
        level_deserttrap                         = new LevelMy { name = "deserttrap", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertwater                        = new LevelMy { name = "desertwater", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertwindow                       = new LevelMy { name = "desertwindow", crystal_Count = 0, field_Basic = field_Placeholder };
        level_desertworm                         = new LevelMy { name = "desertworm", crystal_Count = 0, field_Basic = field_Placeholder };
        level_diagonal                           = new LevelMy { name = "diagonal", crystal_Count = 0, field_Basic = field_Placeholder };
        level_equinox                            = new LevelMy { name = "equinox", crystal_Count = 0, field_Basic = field_Placeholder };
        level_exorcism                           = new LevelMy { name = "exorcism", crystal_Count = 0, field_Basic = field_Placeholder };
        level_hole2cube                          = new LevelMy { name = "hole2cube", crystal_Count = 0, field_Basic = field_Placeholder };
        level_holecubis                          = new LevelMy { name = "holecubis", crystal_Count = 0, field_Basic = field_Placeholder };
        level_holegoofy                          = new LevelMy { name = "holegoofy", crystal_Count = 0, field_Basic = field_Placeholder };
        level_holekvadro                         = new LevelMy { name = "holekvadro", crystal_Count = 0, field_Basic = field_Placeholder };
        level_holeshit                           = new LevelMy { name = "holeshit", crystal_Count = 0, field_Basic = field_Placeholder };
        level_holestars                          = new LevelMy { name = "holestars", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceabyss                           = new LevelMy { name = "iceabyss", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceatlantis                        = new LevelMy { name = "iceatlantis", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceballs                           = new LevelMy { name = "iceballs", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icebase                            = new LevelMy { name = "icebase", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceblox                            = new LevelMy { name = "iceblox", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icebumper                          = new LevelMy { name = "icebumper", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icecanyon                          = new LevelMy { name = "icecanyon", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceclimber                         = new LevelMy { name = "iceclimber", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icefly                             = new LevelMy { name = "icefly", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icefrozen                          = new LevelMy { name = "icefrozen", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceholes                           = new LevelMy { name = "iceholes", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icejump                            = new LevelMy { name = "icejump", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icelab                             = new LevelMy { name = "icelab", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icemc                              = new LevelMy { name = "icemc", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icemonolith                        = new LevelMy { name = "icemonolith", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceriver                           = new LevelMy { name = "iceriver", crystal_Count = 0, field_Basic = field_Placeholder };
        level_iceshity                           = new LevelMy { name = "iceshity", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icewall                            = new LevelMy { name = "icewall", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icewarm                            = new LevelMy { name = "icewarm", crystal_Count = 0, field_Basic = field_Placeholder };
        level_icewings                           = new LevelMy { name = "icewings", crystal_Count = 0, field_Basic = field_Placeholder };
        level_jericho                            = new LevelMy { name = "jericho", crystal_Count = 0, field_Basic = field_Placeholder };
        level_joke                               = new LevelMy { name = "joke", crystal_Count = 0, field_Basic = field_Placeholder };
        level_jokelebido                         = new LevelMy { name = "jokelebido", crystal_Count = 0, field_Basic = field_Placeholder };
        level_lab1                               = new LevelMy { name = "lab1", crystal_Count = 0, field_Basic = field_Placeholder };
        level_lab2                               = new LevelMy { name = "lab2", crystal_Count = 0, field_Basic = field_Placeholder };
        level_lab3                               = new LevelMy { name = "lab3", crystal_Count = 0, field_Basic = field_Placeholder };
        level_lab4                               = new LevelMy { name = "lab4", crystal_Count = 0, field_Basic = field_Placeholder };
        level_labtiny                            = new LevelMy { name = "labtiny", crystal_Count = 0, field_Basic = field_Placeholder };
        level_labtoon                            = new LevelMy { name = "labtoon", crystal_Count = 0, field_Basic = field_Placeholder };
        level_labwind                            = new LevelMy { name = "labwind", crystal_Count = 0, field_Basic = field_Placeholder };
        level_labyrintix                         = new LevelMy { name = "labyrintix", crystal_Count = 0, field_Basic = field_Placeholder };
        level_likeroom                           = new LevelMy { name = "likeroom", crystal_Count = 0, field_Basic = field_Placeholder };
        level_pit                                = new LevelMy { name = "pit", crystal_Count = 0, field_Basic = field_Placeholder };
        level_pitexile                           = new LevelMy { name = "pitexile", crystal_Count = 0, field_Basic = field_Placeholder };
        level_puzzle1                            = new LevelMy { name = "puzzle1", crystal_Count = 0, field_Basic = field_Placeholder };
        level_puzzle2                            = new LevelMy { name = "puzzle2", crystal_Count = 0, field_Basic = field_Placeholder };
        level_pyragram                           = new LevelMy { name = "pyragram", crystal_Count = 0, field_Basic = field_Placeholder };
        level_pyramanti                          = new LevelMy { name = "pyramanti", crystal_Count = 0, field_Basic = field_Placeholder };
        level_pyramide                           = new LevelMy { name = "pyramide", crystal_Count = 0, field_Basic = field_Placeholder };
        level_stonefocus                         = new LevelMy { name = "stonefocus", crystal_Count = 0, field_Basic = field_Placeholder };
        level_stonekvadrant                      = new LevelMy { name = "stonekvadrant", crystal_Count = 0, field_Basic = field_Placeholder };
        level_stonelab                           = new LevelMy { name = "stonelab", crystal_Count = 0, field_Basic = field_Placeholder };
        level_stonepoll                          = new LevelMy { name = "stonepoll", crystal_Count = 0, field_Basic = field_Placeholder };
        level_stonesecret                        = new LevelMy { name = "stonesecret", crystal_Count = 0, field_Basic = field_Placeholder };
        level_stonetrick                         = new LevelMy { name = "stonetrick", crystal_Count = 0, field_Basic = field_Placeholder };
        level_ventibax                           = new LevelMy { name = "ventibax", crystal_Count = 0, field_Basic = field_Placeholder };
        level_ventiholos                         = new LevelMy { name = "ventiholos", crystal_Count = 0, field_Basic = field_Placeholder };
        level_ventilatos                         = new LevelMy { name = "ventilatos", crystal_Count = 0, field_Basic = field_Placeholder };
        level_ventubus                           = new LevelMy { name = "ventubus", crystal_Count = 0, field_Basic = field_Placeholder };
        level_waterakvarium                      = new LevelMy { name = "waterakvarium", crystal_Count = 0, field_Basic = field_Placeholder };
        level_waterdanger                        = new LevelMy { name = "waterdanger", crystal_Count = 0, field_Basic = field_Placeholder };
        level_waterprank                         = new LevelMy { name = "waterprank", crystal_Count = 0, field_Basic = field_Placeholder };
        Level_SecontLevelSand_NotFall            = new LevelMy { name = "SecontLevelSand_NotFall", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Bonus_World_1                      = new LevelMy { name = "Bonus_World_1", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_2                      = new LevelMy { name = "Bonus_World_2", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_3                      = new LevelMy { name = "Bonus_World_3", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_4                      = new LevelMy { name = "Bonus_World_4", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Bonus_World_5                      = new LevelMy { name = "Bonus_World_5", bonusLevel = true, crystal_Count = 0, field_Basic = field_Placeholder_Bonus };
        level_Platformer_1                       = new LevelMy { name = "Platformer_1", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Tutorial_1                         = new LevelMy { name = "Tutorial_1", tutorialLevel = true, crystal_Count = 0, field_Basic = field_Placeholder };
        level_Tutorial_2                         = new LevelMy { name = "Tutorial_2", tutorialLevel = true, crystal_Count = 0, field_Basic = field_Placeholder };
        level_Tutorial_3                         = new LevelMy { name = "Tutorial_3", tutorialLevel = true, crystal_Count = 0, field_Basic = field_Placeholder };
        level_Tutorial_4                         = new LevelMy { name = "Tutorial_4", tutorialLevel = true, crystal_Count = 0, field_Basic = field_Placeholder };
        level_Tutorial_5                         = new LevelMy { name = "Tutorial_5", tutorialLevel = true, crystal_Count = 0, field_Basic = field_Placeholder };
        level_HeroInTheWall_Tests                = new LevelMy { name = "HeroInTheWall_Tests", crystal_Count = 0, field_Basic = field_Placeholder };
        level_0                                  = new LevelMy { name = "0", crystal_Count = 0, field_Basic = field_Placeholder };
        level_AlignExample_With_Doc              = new LevelMy { name = "AlignExample_With_Doc", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Asynch_Monsters                    = new LevelMy { name = "Asynch_Monsters", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Empty_Base_3                       = new LevelMy { name = "Empty_Base_3", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Mon                                = new LevelMy { name = "Mon", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Obstacles                          = new LevelMy { name = "Obstacles", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Water_Example_Height               = new LevelMy { name = "Water_Example_Height", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Water_Example_Height_Plus_Movement = new LevelMy { name = "Water_Example_Height_Plus_Movement", crystal_Count = 0, field_Basic = field_Placeholder };
        level_Water_Example_Initially            = new LevelMy { name = "Water_Example_Initially", crystal_Count = 0, field_Basic = field_Placeholder };
        bug_Level_desertworm                     = new LevelMy { name = "bug_desertworm", crystal_Count = 0, field_Basic = field_Placeholder };

        bonusLevelsAll = new LevelMy[] { level_Bonus_World_1, level_Bonus_World_2, level_Bonus_World_3, level_Bonus_World_4, level_Bonus_World_5 };

        LevelsAll_FillArrayList__TotalParts = 5;    // LevelsAll_FillArrayList parts 0..4
    }
}
