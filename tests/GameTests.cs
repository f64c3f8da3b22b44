/*
 * Drives the game scene through its UI hierarchy and checks the results. Each test loads a level
 * with Scene, then acts by clicking named paths or by calling gameSceneManager and GameManager
 * directly. It moves time forward with EngineHost.Run or Frame and asserts on active objects,
 * sprites, texts, PlayerPrefs and the clips recorded by the audio sources. The static helpers
 * resolve paths under the shared Bar, Help and Store roots, so renaming a node in the scene
 * hierarchy breaks many tests at once. Several tests set GameManager.cur_level, PlayerPrefs,
 * Application.systemLanguage or ad_script.instance before the call they check, because the code
 * under test reads them at that moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Find, Click, Scene and Build are called unqualified, so they come from the World base class
/// rather than from this class.
/// </summary>
public class GameTests : World
{
    /// <summary>
    /// Each child of this content transform is one slot named after its item, so slot order and
    /// names can be compared directly with itemList.
    /// </summary>
    const string Bar = "UI/itemRoot/root/Viewport/root";
    /// <summary>
    /// Help and Store end in a slash so child names are appended directly, as in Help + "jd/Text".
    /// </summary>
    const string Help = "UI/helpPanel/root/";
    const string Store = "UI/storePanel/root/";

    /// <summary>
    /// Both accessors re-read the singleton on every use instead of caching it, so they follow
    /// whatever instance the last Scene call left behind.
    /// </summary>
    static gameSceneManager Game => gameSceneManager.instance;
    static GameManager Manager => GameManager.GetInstance();
    /// <summary>
    /// Returns slot names in sibling order, which the tests compare element by element with the
    /// expected item order.
    /// </summary>
    static string[] BarItems() => Enumerable.Range(0, Find(Bar).childCount).Select(i => Find(Bar).GetChild(i).name).ToArray();
    static string TextOf(string path) => Find(path).GetComponent<Text>().text;
    static string SpriteOf(Transform t) => t.GetComponent<Image>().sprite.name;
    /// <summary>
    /// Returns false both when the path is missing and when any parent is inactive, so tests that
    /// must prove destruction use Find and Assert.Null instead.
    /// </summary>
    static bool Shown(string path) => Find(path) != null && Find(path).gameObject.activeInHierarchy;
    /// <summary>
    /// Counts how often the named clip went through effectSource, skipping null entries, so a test
    /// can tell one sound from two.
    /// </summary>
    static int Plays(string clip) => audioManager.GetInstance().effectSource.played.Count(c => c != null && c.name == clip);
    /// <summary>
    /// Counts only direct children with that name, which lets a test detect a second copy of the
    /// same panel.
    /// </summary>
    static int Count(string parent, string name) => Enumerable.Range(0, Find(parent).childCount).Count(i => Find(parent).GetChild(i).name == name);

    /// <summary>
    /// Each item is added with a null target, which joins it at once, unlike the delayed pickup
    /// with a target transform. The bar is opened through beibao only when it is not already shown,
    /// so a second Pick does not click beibao again.
    /// </summary>
    static void Pick(params string[] items)
    {
        foreach (string item in items) Game.getItem(null, item);
        if (!Shown("UI/itemRoot")) Click("UI/beibao");
    }

    [Fact]
    public void LevelStartLoadsItsSceneRestoresSavedItemsAndStartsTheMusicAfterOneSecond()
    {
        // The level is set before saving, since the pickup test reads the level-1 inventory back
        // from Inventory1.
        GameManager.cur_level = 1;
        GameInfoDataManager.GetInstance().saveInventory("g1_book");
        GameInfoDataManager.GetInstance().saveDontDestoryInventory("g1_nangua");
        Scene(1);
        Assert.True(Shown("panels/scene1"));
        // Items saved with saveDontDestoryInventory come before the level's own saved items, and
        // restoring them plays no getItem sound.
        Assert.Equal(new[] { "g1_nangua", "g1_book" }, Game.itemList);
        Assert.Equal(new[] { "g1_nangua", "g1_book" }, BarItems());
        Assert.Equal(0, Plays("getItem"));
        AudioSource music = audioManager.GetInstance().mainSource;
        // Running 0.9 s and then 0.2 s brackets the one-second delay: no clip at 0.9 s, exactly
        // one looping mainMusic by 1.1 s.
        EngineHost.Run(0.9f);
        Assert.Empty(music.played);
        EngineHost.Run(0.2f);
        Assert.Equal("mainMusic", music.played.Single().name);
        Assert.True(music.loop);
    }

    [Fact]
    public void LevelZeroHidesTheMenusForGoodAndShowsTheGold()
    {
        // Gold is stored before Scene so the label already reads X3 when the level loads.
        PlayerPrefs.SetInt("goldCount", 3);
        Scene(0);
        // Eleven seconds is past the ten-second self-hide of the menus, and on level 0 even
        // Button_setting stays hidden afterwards.
        EngineHost.Run(11);
        foreach (string path in new[] { "UI/Button_setting", "UI/mask/root", "UI/mask/root2", "UI/Button_help", "UI/Button_vedio" })
        {
            Assert.False(Shown(path), path);
        }
        Assert.Equal("X3", TextOf("UI/mask/root/Button_Gold/Text"));
    }

    [Fact]
    public void SettingsMenuHidesByItselfAfterTenSecondsAndOnShouqi()
    {
        Scene(1);
        Transform root = Find("UI/mask/root"), root2 = Find("UI/mask/root2");
        // At 9.5 s the setting button is still hidden; by 10.7 s root has slid to x -550, root2 to
        // y 338, and the button is back.
        EngineHost.Run(9.5f);
        Assert.False(Shown("UI/Button_setting"));
        EngineHost.Run(1.2f);
        Assert.Equal(-550, root.localPosition.x);
        Assert.Equal(338, root2.localPosition.y);
        Assert.True(Shown("UI/Button_setting"));

        // Clicking the button slides both menus back to x -35 and y 71 within 0.6 s and hides the
        // button again.
        Click("UI/Button_setting");
        EngineHost.Run(0.6f);
        Assert.Equal(-35, root.localPosition.x);
        Assert.Equal(71, root2.localPosition.y);
        Assert.False(Shown("UI/Button_setting"));

        Click("UI/mask/root/shouqi");
        EngineHost.Run(0.6f);
        Assert.Equal(-550, root.localPosition.x);
        Assert.True(Shown("UI/Button_setting"));
    }

    [Fact]
    public void ItemBarSlidesInAndOut()
    {
        Scene(1);
        // Clicking beibao shows itemRoot and openBeibao at once; the slide to x 521 and the huiqu
        // button only appear after the 0.6 s animation.
        Click("UI/beibao");
        Assert.True(Shown("UI/itemRoot"));
        Assert.False(Shown("UI/beibao"));
        Assert.True(Shown("UI/openBeibao"));
        EngineHost.Run(0.6f);
        Assert.Equal(521, Find("UI/itemRoot").localPosition.x);
        Assert.True(Shown("UI/itemRoot/huiqu"));

        Click("UI/itemRoot/huiqu");
        // huiqu hides itself immediately, but the bar turns inactive and beibao returns only after
        // the slide-out finishes.
        Assert.False(Shown("UI/itemRoot/huiqu"));
        EngineHost.Run(0.6f);
        Assert.False(Shown("UI/itemRoot"));
        Assert.True(Shown("UI/beibao"));
        Assert.False(Shown("UI/openBeibao"));
    }

    [Fact]
    public void PickupSavesTheItemAndGivesItASlotAndTheBarFollowsTheCount()
    {
        Scene(1);
        Game.getItem(null, "g1_book");
        // With the third argument true, the item is saved under DontDestoryInventory instead of
        // the level key, and an item with no art gets the "default" sprite.
        Game.getItem(null, "nothing", true);
        Assert.Equal("g1_book", PlayerPrefs.GetString("Inventory1"));
        Assert.Equal("nothing", PlayerPrefs.GetString("DontDestoryInventory"));
        Assert.Equal("g1_book", SpriteOf(Find(Bar + "/g1_book/daoju")));
        Assert.Equal("default", SpriteOf(Find(Bar + "/nothing/daoju")));
        Assert.Equal(2, Plays("getItem"));
        // The scroll view stays disabled while two slots fit; with five slots it becomes enabled.
        Assert.False(Find("UI/itemRoot/root").GetComponent<ScrollRect>().enabled);

        // Passing a parented transform as the target delays the pickup: the item is absent at 0.9
        // s, appended by 1.1 s, and the key object stays active.
        Transform key = new GameObject("key").transform;
        key.SetParent(Find("panels"));
        Game.getItem(key, "g1_nangua");
        EngineHost.Run(0.9f);
        Assert.DoesNotContain("g1_nangua", Game.itemList);
        EngineHost.Run(0.2f);
        Assert.Equal(new[] { "g1_book", "nothing", "g1_nangua" }, BarItems());
        Assert.True(key.gameObject.activeSelf);

        Pick("g1_longzi", "g1_bianfu");
        // Bar height is 94 per slot plus 10, so five slots give 5 * 94 + 10 = 480.
        Assert.Equal(5 * 94 + 10, Find(Bar).sizeDelta.y);
        Assert.True(Find("UI/itemRoot/root").GetComponent<ScrollRect>().enabled);
    }

    [Fact]
    public void UsingAnItemLeavesItNowhereAndAMissingOneIsOnlyReported()
    {
        Scene(1);
        Pick("g1_book", "g1_nangua");
        Game.getItem(null, "g1_longzi", true);
        // The book is selected first so that using it also clears the selection.
        Game.onSelectItem(Find(Bar + "/g1_book").gameObject);
        Game.useItem("g1_book");
        // g1_longzi was saved under DontDestoryInventory, so using it empties that key while
        // g1_nangua stays in Inventory1.
        Game.useItem("g1_longzi");
        EngineHost.Frame();
        Assert.Equal(new[] { "g1_nangua" }, Game.itemList);
        Assert.Equal(new[] { "g1_nangua" }, BarItems());
        Assert.Equal("g1_nangua", PlayerPrefs.GetString("Inventory1"));
        Assert.Equal("", PlayerPrefs.GetString("DontDestoryInventory"));
        Assert.Null(Game.GetSelectOBJ());

        // Using an item that is no longer held leaves the list unchanged.
        Game.useItem("g1_book");
        Assert.Equal(new[] { "g1_nangua" }, Game.itemList);
    }

    [Fact]
    public void ComposingLeavesExactlyTheNewListInTheBar()
    {
        Scene(1);
        Pick("g1_book", "g1_nangua", "g1_longzi");
        // composeItem removes both inputs and appends the result. The bar is checked before and
        // after a frame to show that no deferred refresh adds a duplicate slot. Height goes from 2
        // * 94 + 10 = 198 to 292 after one more pickup.
        Game.composeItem("g1_book", "g1_nangua", "g1_bianfu");
        Assert.Equal(new[] { "g1_longzi", "g1_bianfu" }, BarItems());
        EngineHost.Frame();
        Assert.Equal(new[] { "g1_longzi", "g1_bianfu" }, BarItems());
        Assert.Equal(2 * 94 + 10, Find(Bar).sizeDelta.y);
        Pick("g1_book");
        Assert.Equal(3 * 94 + 10, Find(Bar).sizeDelta.y);
    }

    [Fact]
    public void SelectingASlotHighlightsItAndOpensItsCloseUpButAnEmptySlotSelectsNothing()
    {
        Scene(1);
        Pick("g1_nangua", "L2_lianaiglzhi");
        // A slot click shows its Image_jihuo highlight, selects the item, opens panels/Event_ plus
        // its name and plays lookItem once.
        Click(Bar + "/g1_nangua");
        Assert.True(Shown(Bar + "/g1_nangua/Image_jihuo"));
        Assert.Equal("g1_nangua", Game.GetSelectOBJ().name);
        Assert.True(Shown("panels/Event_g1_nangua"));
        Assert.Equal(1, Plays("lookItem"));

        // L2_lianaiglzhi opens Event_zhi rather than a panel named after the item, and it clears
        // the previous highlight and close-up.
        Click(Bar + "/L2_lianaiglzhi");
        Assert.False(Shown(Bar + "/g1_nangua/Image_jihuo"));
        Assert.True(Shown("panels/Event_zhi"));
        Assert.False(Shown("panels/Event_g1_nangua"));

        // "noart" has no art, so the refresh stops and leaves its slot empty
        Game.composeItem("g1_nangua", "L2_lianaiglzhi", "noart");
        // The empty slot left by the stopped refresh is named "item"; selecting it selects nothing
        // and shows no highlight.
        uiManager.instance.selectItem(Find(Bar + "/item"));
        Assert.Null(Game.GetSelectOBJ());
        Assert.False(Shown(Bar + "/item/Image_jihuo"));
    }

    [Fact]
    public void MagnifierShowsTheSelectedItemOnly()
    {
        Scene(1);
        Pick("g1_book");
        // With nothing selected the magnifier creates no itemShow panel; after selection it shows
        // the item's sprite.
        Click("UI/Magnifier");
        Assert.Null(Find("panels/itemShow"));
        Game.onSelectItem(Find(Bar + "/g1_book").gameObject);
        Click("UI/Magnifier");
        Assert.Equal("g1_book", SpriteOf(Find("panels/itemShow/image")));
    }

    [Fact]
    public void LevelThreeLookButtonsOpenTheirCloseUpsAlsoAfterARefresh()
    {
        Scene(3);
        Pick("g3_hongfz", "g3_lvfz");
        // On level 3 each slot carries a look button. Composing rebuilds the slots, and look
        // buttons on rebuilt slots still open their close-ups, closing any other.
        Assert.True(Shown(Bar + "/g3_hongfz/look"));
        Game.composeItem("g3_lvfz", "none", "g3_lanfz");
        Click(Bar + "/g3_lanfz/look");
        Assert.True(Shown("panels/Event_g3_lanfz"));
        Click(Bar + "/g3_hongfz/look");
        Assert.True(Shown("panels/Event_g3_hongfz"));
        Assert.False(Shown("panels/Event_g3_lanfz"));
    }

    [Fact]
    public void BackClosesTheTopPanelAndShowsTheOneBelowAndOnLevel122ThePaperDestroysItself()
    {
        Scene(1);
        Pick("g1_nangua", "L2_lianaiglzhi");
        Click(Bar + "/g1_nangua");
        Assert.False(Shown("panels/scene1"));
        // lastPanel hides the top close-up and reshows scene1; the return button on Event_zhi does
        // the same.
        Game.lastPanel();
        Assert.False(Shown("panels/Event_g1_nangua"));
        Assert.True(Shown("panels/scene1"));

        Click(Bar + "/L2_lianaiglzhi");
        Click("panels/Event_zhi/return");
        Assert.False(Shown("panels/Event_zhi"));
        Assert.True(Shown("panels/scene1"));

        // On level 122 the paper's return button destroys zhiOBJ, and after a frame Unity's
        // overloaded equality reports the object as null.
        GameManager.cur_level = 122;
        Click(Bar + "/L2_lianaiglzhi");
        GameObject paper = uiManager.instance.zhiOBJ;
        paper.transform.Find("return").GetComponent<Button>().onClick.Invoke();
        EngineHost.Frame();
        Assert.True(paper == null);
    }

    [Fact]
    public void PaperPanelShowsTheImageForTheDeviceLanguageAndKeepsItWhenArtIsMissing()
    {
        // The image sprite suffix follows the device language: Japanese gives _r,
        // ChineseTraditional _c and English _u. Sending show applies a language change again.
        Application.systemLanguage = SystemLanguage.Japanese;
        Scene(2);
        Pick("L2_lianaiglzhi", "L2_lianaiglzhi2");
        Click(Bar + "/L2_lianaiglzhi");
        GameObject paper = uiManager.instance.zhiOBJ;
        Transform image = paper.transform.Find("image");
        Assert.Equal("L2_lianaiglzhi_r", SpriteOf(image));
        Application.systemLanguage = SystemLanguage.ChineseTraditional;
        paper.SendMessage("show");
        Assert.Equal("L2_lianaiglzhi_c", SpriteOf(image));
        Application.systemLanguage = SystemLanguage.English;
        paper.SendMessage("show");
        Assert.Equal("L2_lianaiglzhi_u", SpriteOf(image));

        // The second paper item reuses the same zhiOBJ and keeps the previous _u sprite.
        Click(Bar + "/L2_lianaiglzhi2");
        Assert.Same(paper, uiManager.instance.zhiOBJ);
        Assert.Equal("L2_lianaiglzhi_u", SpriteOf(image));
    }

    [Fact]
    public void HintPagesUnlockByPurchaseOrCoinsElseOpenTheStoreAndAreRemembered()
    {
        Scene(1);
        Click("UI/Button_help");
        // Level 1 has ten hint pages, and page 1 opens free with the text from
        // readTipData.getInfo(1, 1).
        Assert.Equal("1/10", TextOf(Help + "jd/Text"));
        Assert.Equal("1", SpriteOf(Find(Help + "item1")));
        Assert.Equal(readTipData.getInfo(1, 1), TextOf(Help + "Content/Text"));
        Assert.NotEmpty(TextOf(Help + "Content/Text"));
        Assert.False(Shown(Help + "last"));

        // Without gold or a purchase, next stays on 1/10 and opens the store instead.
        Click(Help + "next");
        Assert.Equal("1/10", TextOf(Help + "jd/Text"));
        Assert.NotNull(Find("UI/storePanel"));

        // With 12 gold, page 2 costs 5 coins (12 - 5 = 7). Going back and forward again leaves the
        // count at 7, so an unlocked page is not charged twice.
        PlayerPrefs.SetInt("goldCount", 12);
        Click(Help + "next");
        Assert.Equal("2/10", TextOf(Help + "jd/Text"));
        Assert.Equal("X7", TextOf("UI/mask/root/Button_Gold/Text"));
        Assert.True(Shown(Help + "last"));
        Click(Help + "last");
        Assert.Equal("1/10", TextOf(Help + "jd/Text"));
        Assert.False(Shown(Help + "last"));
        Click(Help + "next");
        Assert.Equal(7, Manager.getGoldCount());

        // After a paid buyHelp, page 3 opens and the count stays at 7.
        PurchaseManager.GetInstance().pays = true;
        Manager.buyHelp();
        Click(Help + "next");
        Assert.Equal("3/10", TextOf(Help + "jd/Text"));
        Assert.Equal(7, Manager.getGoldCount());

        Click(Help + "return");
        EngineHost.Run(0.5f);
        Assert.Null(Find("UI/helpPanel"));
        // buyAllHelp on level 2 unlocks all six of its pages. Back on level 1 the panel reopens at
        // 3/10, so the page reached is kept per level.
        GameManager.cur_level = 2;
        Manager.buyAllHelp();
        Click("UI/Button_help");
        while (Shown(Help + "next")) Click(Help + "next");
        Assert.Equal("6/6", TextOf(Help + "jd/Text"));
        GameManager.cur_level = 1;
        Click(Help + "return");
        EngineHost.Run(0.5f);
        Click("UI/Button_help");
        Assert.Equal("3/10", TextOf(Help + "jd/Text"));
    }

    [Fact]
    public void StoreBuysOnlyWhenPaidRestoresAndCloses()
    {
        Scene(1);
        Manager.showStore();
        Assert.Equal(langChange.GetstoreDetil3(), TextOf(Store + "detil3"));
        Assert.NotEmpty(TextOf(Store + "detil3"));
        // Without payment both buttons buy nothing, and the two clicks give a single btnCommon
        // play; the panel is gone 0.5 s later.
        Click(Store + "curLevel_btn");
        Click(Store + "allLevel_btn");
        Assert.Equal(1, Plays("btnCommon"));
        EngineHost.Run(0.5f);
        Assert.Null(Find("UI/storePanel"));
        Assert.False(Manager.GetAllTips(1));
        Assert.False(Manager.GetAllTip_allGame());

        // With pays set, each button completes its purchase: current-level tips, all-game tips and
        // ad removal, which hides the banner.
        PurchaseManager.GetInstance().pays = true;
        foreach (string button in new[] { "curLevel_btn", "allLevel_btn", "Ad_btn" })
        {
            Manager.showStore();
            Click(Store + button);
            EngineHost.Run(0.5f);
        }
        Assert.True(Manager.GetAllTips(1));
        Assert.True(Manager.GetAllTip_allGame());
        Assert.True(ad_script.instance.bannerHidden);

        // After PlayerPrefs is wiped, restore brings the tips back and sets removeAD to 1 at once.
        // The waiting panel it shows is gone after 30 s.
        PlayerPrefs.DeleteAll();
        Manager.showStore();
        Click(Store + "reStore_btn");
        Assert.NotNull(Find("UI/waitingPanel"));
        Assert.True(Manager.GetAllTips(1));
        Assert.Equal(1, PlayerPrefs.GetInt("removeAD"));
        EngineHost.Run(30);
        Assert.Null(Find("UI/waitingPanel"));
    }

    [Fact]
    public void RemoveAdsButtonAsksForThePurchase()
    {
        Scene(1);
        // The first click, made without payment, leaves the banner shown.
        Click("UI/mask/root/Button_removeAD");
        Assert.False(ad_script.instance.bannerHidden);
        PurchaseManager.GetInstance().pays = true;
        Click("UI/mask/root/Button_removeAD");
        Assert.True(ad_script.instance.bannerHidden);
    }

    [Fact]
    public void GoldAndVideoButtonsOpenTheAdPanel()
    {
        Scene(1);
        Click("UI/mask/root/Button_Gold");
        Click("UI/Button_vedio/Button");
        // The two buttons each add an ADPanel under UI, and both copies remain.
        Assert.Equal(2, Count("UI", "ADPanel"));
    }

    [Fact]
    public void SoundPanelSetsAndKeepsBothVolumes()
    {
        Scene(1);
        Click("UI/mask/root2/Button_voice");
        Slider main = Find("UI/voicePanel/root/mainVoice").GetComponent<Slider>();
        // The main slider starts at 1, and moving either slider sets its source volume right away.
        // Reopening the panel reads the effect value 0.6 back.
        Assert.Equal(1, main.value);
        main.value = 0.3f;
        Find("UI/voicePanel/root/effectVoice").GetComponent<Slider>().value = 0.6f;
        Assert.Equal(0.3f, audioManager.GetInstance().mainSource.volume);
        Assert.Equal(0.6f, audioManager.GetInstance().effectSource.volume);
        Click("UI/voicePanel/root/close");
        Assert.Null(Find("UI/voicePanel"));
        Click("UI/mask/root2/Button_voice");
        Assert.Equal(0.6f, Find("UI/voicePanel/root/effectVoice").GetComponent<Slider>().value);
    }

    [Fact]
    public void HomeHidesTheBannerAndAsksForTheLoadingLevelOnlyWithTheAdScript()
    {
        Scene(1);
        ad_script ads = ad_script.instance;
        // Without ad_script.instance the home button does nothing and the level stays 1. With it,
        // the banner is hidden, cur_level becomes 122 and the "loading" level is requested
        // asynchronously.
        ad_script.instance = null;
        Click("UI/mask/root/Button_home");
        Assert.Equal(1, GameManager.cur_level);
        ad_script.instance = ads;
        Click("UI/mask/root/Button_home");
        Assert.True(ads.bannerHidden);
        Assert.Equal(122, GameManager.cur_level);
        Assert.Equal("LoadLevelAsync loading", Application.lastRequest);
    }

    [Fact]
    public void RateAndMoreGamesOpenTheStorePagesAndRatingKeepsTheMenu()
    {
        Scene(1);
        // The clicks happen at 9 s. At 11 s the setting button is still hidden, past the
        // ten-second self-hide seen in the settings test.
        EngineHost.Run(9);
        Click("UI/mask/root/Button_dianzan");
        Assert.StartsWith("OpenURL market://details", Application.lastRequest);
        Click("UI/mask/root2/more_game");
        Assert.StartsWith("OpenURL market://search", Application.lastRequest);
        EngineHost.Run(2);
        Assert.False(Shown("UI/Button_setting"));
    }

    [Fact]
    public void ShopPanelShowsTheSheetsDetailsAndTakesOneClick()
    {
        Scene(1);
        // The spec builds a shopPanel with gold, meigui1, meigui999, close and three detail texts.
        // detil3 is filled from GameTIshi.getInfo(4), and the gold and close clicks together give
        // one btnCommon play.
        Transform shop = Build(". shopPanel\nroot\nroot/gold_btn\nroot/gold_btn/Text Text\nroot/meigui1\nroot/meigui1/Text Text\n"
            + "root/meigui999\nroot/meigui999/Text Text\nroot/close\nroot/detil1 Text\nroot/detil2 Text\nroot/detil3 Text").transform;
        Assert.Equal(GameTIshi.getInfo(4), shop.Find("root/detil3").GetComponent<Text>().text);
        Assert.NotEmpty(GameTIshi.getInfo(4));
        shop.Find("root/gold_btn").GetComponent<Button>().onClick.Invoke();
        shop.Find("root/close").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, Plays("btnCommon"));
    }

    [Fact]
    public void TipSheetGivesTheTextInTheDeviceLanguageAndEmptyForAMissingId()
    {
        Scene(1);
        Application.systemLanguage = SystemLanguage.Japanese;
        // getInfo picks the text by Application.systemLanguage at call time and returns an empty
        // string for an id with no entry.
        Assert.Equal("ここに手がかりがありそうだ。", GameTIshi.getInfo(1));
        Application.systemLanguage = SystemLanguage.Chinese;
        Assert.Equal("这里好像有线索。", GameTIshi.getInfo(1));
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("There seems to be a clue here.", GameTIshi.getInfo(1));
        Assert.Equal("", GameTIshi.getInfo(99));
    }

    [Fact]
    public void TalkShowsOnStartOrOnEnableAndAClickClosesIt()
    {
        Scene(1);
        // Without isEnableCall the talk panel appears only after a frame, showing
        // GameTIshi.getInfo(talkID); clicking it closes it.
        Build(". talkWithID talkID=1");
        Assert.Null(Find("UI/talkPanel"));
        EngineHost.Frame();
        Assert.Equal(GameTIshi.getInfo(1), TextOf("UI/talkPanel/root/Text"));
        Click("UI/talkPanel");
        Assert.Null(Find("UI/talkPanel"));

        // With isEnableCall=true, exactly one talkPanel exists after a frame.
        Build(". talkWithID talkID=1 isEnableCall=true");
        EngineHost.Frame();
        Assert.Equal(1, Count("UI", "talkPanel"));
        bool called = false;
        Click("UI/talkPanel");
        // The callback passed to showTalk runs when its panel is clicked.
        Manager.showTalk(1, () => called = true);
        Click("UI/talkPanel");
        Assert.True(called);
    }

    [Fact]
    public void GlobalObjectsAreStoredReplacedAndMissingOnesAreNull()
    {
        Scene(1);
        GameObject first = new GameObject("a"), second = new GameObject("b");
        Game.registerGlobalOBJ("bottle", first);
        Assert.Same(first, Game.FindGlobalOBJ("bottle"));
        // Registering under an existing key replaces the stored object, and an unknown key returns
        // null.
        Game.registerGlobalOBJ("bottle", second);
        Assert.Same(second, Game.FindGlobalOBJ("bottle"));
        Assert.Null(Game.FindGlobalOBJ("none"));
    }
}
