// Part G, jobs 50 and 51: shop, shop message box, stars recording; recommendation popups and their callbacks.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the shop and the recommendation popups through simulated clicks. OpenShop builds the shop
/// scene, runs Play, asks GamePlay to open the shop and waits until it is current and no switch is
/// under way. From there an item button opens the shop message box, whose optional buttons buy with
/// stars, take a one-time gift, or switch a bought item off after a confirm. The recommendation
/// tests end a level, or request a skip, and answer the popup that appears. Results are read from
/// GamePlay's static counters, the panels' active state, the links opened and the queued events.
/// </summary>
public class PartG2_ShopTests : PartG2Test
{
    GameObject OpenShop()
    {
        GameObject shop = ShopScene();
        Play();
        Call("GUI_Shop_Open", EventWhat.GUI_Panel_On_DoNow_Menu, 0f, false, false);
        // Waits on both conditions, because the current panel can be set while its switching
        // animation still runs.
        StepUntil(() => gp.gui_Current_Panel == shop && !gp.guiSwitchingNow);
        return shop;
    }
    /// <summary>
    /// Looks the named object up under the shop message box.
    /// </summary>
    GameObject Optional(string name) { return Find(Get<GameObject>("shopMessageBox_Panel_Obj"), name); }

    [Fact]
    public void Job50_Shop_sells_the_flame_for_stars_and_marks_it_bought()
    {
        NewGame();
        GamePlay.levelsStatistic_Stars = 500;
        GameObject shop = OpenShop();
        GameObject box = Get<GameObject>("shopMessageBox_Panel_Obj");
        // The flame is priced at 300 stars.
        Assert.Equal("300", Find(Find(shop, "Item Flame. Content"), "price Number").GetComponent<GUIText>().text);

        Click(shop, "Item Flame. Button");
        StepUntil(() => gp.gui_Current_Panel == box && !gp.guiSwitchingNow);
        Assert.True(Find(box, "Buy. Flame").activeSelf);
        // With 500 stars against 300, buying with stars is offered and getting more stars is not.
        Assert.True(Optional("Button. Buy. Stars").activeSelf);
        Assert.False(Optional("Button. Get more stars").activeSelf);

        Click(Optional("Button. Buy. Stars"));
        StepUntil(() => gp.gui_Current_Panel == shop && !gp.guiSwitchingNow);

        // 500 minus the 300 price leaves 200; the flame is counted both as bought and as switched
        // on.
        Assert.Equal(200, GamePlay.levelsStatistic_Stars);
        Assert.Equal(1, GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int);
        Assert.Equal(1, GamePlay.levelsStatistic_Jetpack_BigFlame_On_Int);
        Assert.True(Find(Find(shop, "Item Flame. Content"), "allready Have Icon").activeSelf);
        Assert.False(box.activeSelf);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Shop_without_enough_stars_offers_more_stars_and_has_no_money_items()
    {
        NewGame();
        GamePlay.levelsStatistic_Stars = 100;
        GameObject shop = OpenShop();
        // The money items are hidden in the shop.
        Assert.False(Find(shop, "Item Stars small. Button").activeSelf);
        Assert.False(Find(shop, "Item Stars big. Content").activeSelf);

        // The click lands where the hidden button sits and does not open the message box.
        Click(shop, "Item Stars small. Button");
        Host.Step(5);
        Assert.Same(shop, gp.gui_Current_Panel);

        Click(shop, "Item Flame. Button");
        Host.Step(5);
        // With 100 stars against 300, only getting more stars is offered and nothing is spent.
        Assert.False(Optional("Button. Buy. Stars").activeSelf);
        Assert.True(Optional("Button. Get more stars").activeSelf);
        Assert.True(Optional("Summary. Stars not enaugh").activeSelf);
        Assert.Equal(100, GamePlay.levelsStatistic_Stars);
        Assert.Equal(0, GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int);
    }

    [Theory]
    [InlineData(false, 600)]
    [InlineData(true, 500)]    // once only: the link again, no more stars
    public void Shop_Facebook_gift_opens_the_page_and_gives_its_stars_once(bool hadIt, int starsAfter)
    {
        NewGame();
        GameObject messageBox = MessageBox("ShopItem. OnceDo. Facebook");
        GamePlay.levelsStatistic_Stars = 500;
        GamePlay.levelsStatistic_Stars_For_Facebook_Bought_Int = hadIt ? 1 : 0;
        GameObject shop = OpenShop();
        Click(shop, "Item Stars for Facebook. Button");
        Host.Step(5);

        // A gift already taken shows only its close button; a new one shows its take button.
        Click(Optional(hadIt ? "Button. Close. Allready have. OnceDoItem" : "Button. Buy. OnceDoItem"));
        Host.Step(5);

        Assert.Equal(new[] { "https://www.facebook.com/examplestudio" }, Host.opened);
        // The first time adds 100 to the 500 stars; the second time opens the same page but leaves
        // 500.
        Assert.Equal(starsAfter, GamePlay.levelsStatistic_Stars);
        Assert.Equal(1, GamePlay.levelsStatistic_Stars_For_Facebook_Bought_Int);
        // Only the first taking opens a message box; Back from it returns to the shop.
        Assert.Same(hadIt ? shop : messageBox, gp.gui_Current_Panel);
        if (!hadIt)
        {
            Click(messageBox, "Button. Back");
            Host.Step(5);
            Assert.Same(shop, gp.gui_Current_Panel);
        }
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Shop_item_bought_is_switched_off_after_the_player_confirms()
    {
        NewGame();
        GameObject messageBox = MessageBox("ShopItem. Equip. Sure to off");
        // The flame starts both bought and on, so the message box offers switching it off.
        GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int = GamePlay.levelsStatistic_Jetpack_BigFlame_On_Int = 1;
        GameObject shop = OpenShop();
        Click(shop, "Item Flame. Button");
        Host.Step(5);

        // Switching off asks first in the message box. Yes sets the item to off but keeps it
        // bought, and returns to the shop message box showing the not-active button.
        Click(Optional("Button. Allready have. Active. Button"));
        Host.Step(5);
        Assert.Same(messageBox, gp.gui_Current_Panel);
        Click(messageBox, "Button. Yes");
        Host.Step(5);

        Assert.Equal(0, GamePlay.levelsStatistic_Jetpack_BigFlame_On_Int);
        Assert.Equal(1, GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int);
        Assert.True(Optional("Button. Allready have. Not active. Button").activeSelf);
        Assert.Same(Get<GameObject>("shopMessageBox_Panel_Obj"), gp.gui_Current_Panel);
        Assert.Empty(Host.Errors());
    }

    // --- job 51: recommendations ---

    [Theory]
    [InlineData("Button. Yes", true, true)]
    [InlineData("Button. No", false, false)]
    [InlineData("Button. Dont again", false, true)]
    public void Job51_Rate_recommendation_after_a_level_rates_or_never_asks_again_then_goes_on(string button, bool rated, bool neverAgain)
    {
        NewGame();
        ShopScene();
        LevelObjects();
        GamePlay.platformIs_Debug_Override = PlatformIs.Android;
        // Stored before RecommendationConditions_Init_LoadPrefs__After_Shop reads the prefs.
        PlayerPrefs.SetInt("recommend_Rate_Levels_prefs_NextRecommend_After_LevelsComplete_CountDown", 1);
        Play();
        // A reachable network is reported and checked for one frame before the level ends.
        Host.Internet(NetworkReachability.ReachableViaLocalAreaNetwork);
        InternetMy.InternetReachability_Start();
        Host.Step();
        Call("RecommendationConditions_Init_LoadPrefs__After_Shop");
        // Levels 0 to 24 are complete and level 25 is being played, with two deaths, when it is
        // completed.
        Complete(Enumerable.Range(0, 25).ToArray());
        gp.Level_Start_OnlyLevelVars(25, -1);
        GamePlay.statsCurrent_Deaths = 2;
        GameObject rate = Get<GameObject>("recommendation_Rate_Panel_Obj");

        gp.Level_Complete_NowExit();
        StepUntil(() => gp.gui_Current_Panel == rate && !gp.guiSwitchingNow);
        Assert.Same(rate, gp.gui_Current_Panel);
        Click(rate, button);

        // Only Yes opens the rating link; both Yes and "Dont again" store the never-again pref.
        Assert.Equal(rated ? new[] { "http://studio.example/_links_from_games/Rate_Inside_Levels__Android__URL.html" } : new string[0], Host.opened);
        Assert.Equal(neverAgain ? 1 : 0, PlayerPrefs.GetInt("recommend_Rate_Levels_prefs_NotAgain", 0));
        // Whatever the answer, the level-finished panel is queued next.
        Assert.Contains(EventWhat.GUI_Panel_On_DoNow_LevelFinished, Queued().Select(e => e.what));
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Skip_level_recommendation_buys_the_skip_with_stars_and_opens_the_level_map()
    {
        NewGame();
        ShopScene();
        LevelObjects();
        Play();
        Call("RecommendationConditions_Init_LoadPrefs__After_Shop");
        Complete(Enumerable.Range(0, 7).ToArray());
        gp.Level_Start_OnlyLevelVars(7, -1);
        // With 50 stars the skip costs 10, leaving 40.
        GamePlay.levelsStatistic_Stars = 50;
        GameObject skip = Get<GameObject>("recommendation_SkipLevel_Panel_Obj");
        GameObject box = Get<GameObject>("shopMessageBox_Panel_Obj");

        Call("GUI_Recommendation_Standard_Open__SkipLevel_And_After_StartCurrentLevel");
        StepUntil(() => gp.gui_Current_Panel == skip && !gp.guiSwitchingNow);
        Click(skip, "Button. Yes");
        StepUntil(() => gp.gui_Current_Panel == box && !gp.guiSwitchingNow);
        Assert.True(Find(box, "Buy. Skip Level").activeSelf);
        Click(Optional("Button. Buy. Stars"));

        Assert.Equal(40, GamePlay.levelsStatistic_Stars);
        // Level 7 is recorded as skipped, so the first unplayed level becomes 8. The level map is
        // queued with 7 in its float argument.
        Assert.True(GamePrefs.LevelCompleteInfo_Get(7).Skipped());
        Assert.Equal(8, GamePrefs.LevelsComplete_Get_FirstNotPlayed_Index());
        Assert.Equal(7, QueuedEvent(EventWhat.GUI_Panel_On_DoNow_LevelMap).float_1);
        Assert.Empty(Host.Errors());
    }
}
