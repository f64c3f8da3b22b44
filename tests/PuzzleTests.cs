/*
 * Drives the level puzzle components through their fields, messages and buttons, and checks what
 * they show, store and report. Each test loads a level scene and builds a puzzle from a text
 * layout. The layout's first line names the component and its options, and each later line is a
 * child path, with "!" marking a hidden child. The tests then tap children, press buttons, pick
 * bag items and advance engine time. A PuzzleRx child named by CallObj counts the openings, so
 * each test can check how often a puzzle opened.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// n counts calls to onOpen, and Opened reads it; the tests expect a puzzle given CallObj=rx to
/// reach it once per opening.
/// </summary>
public class PuzzleRx : MonoBehaviour { public int n; void onOpen() => n++; }

public class PuzzleTests : World
{
    /// <summary>
    /// Runs one engine frame after building, so the puzzle has had its first update before a test
    /// touches it.
    /// </summary>
    static T Make<T>(string layout) { var p = Build(layout).GetComponent<T>(); EngineHost.Frame(); return p; }
    static int Opened(Component p) => p.transform.Find("rx").GetComponent<PuzzleRx>().n;
    static bool On(Component p, string path) => p.transform.Find(path).gameObject.activeSelf;
    /// <summary>
    /// Paths are comma-separated and sent in order; each one becomes a "Click1" message carrying
    /// that child's GameObject, as a tap on it would.
    /// </summary>
    static void Tap(Component p, string paths) { foreach (var s in paths.Split(',')) p.gameObject.SendMessage("Click1", p.transform.Find(s).gameObject); }
    /// <summary>
    /// Fires the child's Button listeners directly, then runs a frame so any changes they start can
    /// apply.
    /// </summary>
    static void Press(Component p, string path) { p.transform.Find(path).GetComponent<Button>().onClick.Invoke(); EngineHost.Frame(); }
    /// <summary>
    /// Puts the item into the bag, opens the bag panel only if it is still hidden (so the bag
    /// button is never clicked twice), then clicks the item's entry.
    /// </summary>
    static void Pick(string item)
    {
        gameSceneManager.instance.getItem(null, item);
        EngineHost.Frame();
        if (!Find("UI/itemRoot").gameObject.activeSelf) Click("UI/beibao");
        Click("UI/itemRoot/root/Viewport/root/" + item);
    }
    /// <summary>
    /// Answer 1,2,3 with an extra child 5 that is not in the answer, for the wrong-digit case;
    /// extra appends options to the first line.
    /// </summary>
    static string G3(string extra = "") => $". click_by_one_by_nor_g3 Answerstr=1,2,3 CallObj=rx {extra}\nrx PuzzleRx\n1\n2\n3\n5";
    /// <summary>
    /// The ani children start hidden, so a test can see whether a tap on item/1 or item/2 was
    /// accepted.
    /// </summary>
    const string G4 = ". click_by_one_by_nor_g4 Answerstr=1,2 CallObj=rx\nrx PuzzleRx\nitem\nitem/1\n!item/1/ani\nitem/2\n!item/2/ani";
    /// <summary>
    /// Both item slots under itemRoot start hidden; one turns visible when its item is placed.
    /// </summary>
    static string Put(string extra = "") => $". putItem_op_g3 useItems=g3_key,g3_coin CallObj=rx {extra}\nrx PuzzleRx\nclick\nitemRoot\n!itemRoot/g3_key\n!itemRoot/g3_coin";
    // A ring of 10 slots, each showing state 1 (child "1") but slot `two` showing state 2.
    static string Ring(string r, int two) => string.Concat(Enumerable.Range(1, 10).Select(k => $"\n{r}/{k}\n{(k == two ? "!" : "")}{r}/{k}/1\n{(k == two ? "" : "!")}{r}/{k}/2"));
    /// <summary>
    /// A slot is in state 2 exactly when its child "1" is hidden, matching how Ring lays them out.
    /// </summary>
    static int State(Component p, string slot) => On(p, slot + "/1") ? 1 : 2;
    static string Names(Transform[] ts) => string.Join(",", ts.Select(t => t.name));

    /// <summary>
    /// Five buttons, pieces t/1..t/12 and position markers p/0..p/11 placed at x = i. Rows are
    /// given by piece names, so in the test below top slot k sits at x = k and bottom slot k at x =
    /// 6 + k.
    /// </summary>
    static zhuanPanGame_op Turn(string top, string bottom)
    {
        var z = Build(". zhuanPanGame_op CallObj=rx\nrx PuzzleRx\nbtn\nbtn/1\nbtn/2\nbtn/3\nbtn/4\nbtn/5\nt\np"
            + string.Concat(Enumerable.Range(0, 12).Select(i => $"\nt/{i + 1}\np/{i}"))).GetComponent<zhuanPanGame_op>();
        Transform T(string n) => z.transform.Find("t/" + n);
        z.shangItem = top.Split(',').Select(T).ToArray();
        z.xiaItem = bottom.Split(',').Select(T).ToArray();
        z.ItemPosition = Enumerable.Range(0, 12).Select(i => { var t = z.transform.Find("p/" + i); t.localPosition = new Vector3(i, 0, 0); return t; }).ToArray();
        EngineHost.Frame();
        return z;
    }

    [Fact]
    public void HidesHalfASecondAfterEnabled()
    {
        Scene(1);
        // Hidden after about half a second: still active at 0.45 s, inactive by 0.55 s, and the
        // delay starts again when the object is re-enabled.
        var h = Build(". heidSUNZI");
        EngineHost.Run(0.45f); Assert.True(h.activeSelf);
        EngineHost.Run(0.1f); Assert.False(h.activeSelf);
        h.SetActive(true);
        EngineHost.Run(0.45f); Assert.True(h.activeSelf);
        EngineHost.Run(0.1f); Assert.False(h.activeSelf);
    }

    [Fact]
    public void SequenceLockOpensOnceOnTheRightSequence()
    {
        Scene(1);
        var p = Make<click_by_one_by_nor_g3>(G3());
        Tap(p, "1,2"); Assert.False(p.isOpen);
        Tap(p, "3"); Assert.True(p.isOpen); Assert.Equal(1, Opened(p));
        // A second full sequence after opening leaves the count at 1.
        Tap(p, "1,2,3"); Assert.Equal(1, Opened(p));
    }

    [Fact]
    public void SequenceLockStartsOverOnAWrongDigitAndMayGoOn()
    {
        Scene(1);
        var p = Make<click_by_one_by_nor_g3>(G3("结束了还可以继续点=true"));
        // Tapping 5 restarts the sequence, so the following 3 does not complete it; with the extra
        // option, each of the two later full sequences opens the lock.
        Tap(p, "1,2,5,3"); Assert.Equal(0, Opened(p));
        Tap(p, "1,2,3,1,2,3"); Assert.Equal(2, Opened(p));
    }

    [Fact]
    public void SickleLockOpensOnTheRightSequence()
    {
        Scene(4);
        var p = Make<click_by_one_by_nor_g4>(G4);
        Pick("g4_liandao");
        Tap(p, "item/1"); Assert.True(On(p, "item/1/ani"));
        EngineHost.Run(0.55f);
        Tap(p, "item/2"); Assert.True(p.isOpen); Assert.Equal(1, Opened(p));
    }

    [Fact]
    public void SickleLockIgnoresClicksWithoutSickleOrWhileWaiting()
    {
        Scene(4);
        var p = Make<click_by_one_by_nor_g4>(G4);
        Tap(p, "item/1"); Assert.False(On(p, "item/1/ani"));
        Pick("g4_liandao");
        // item/2 is ignored while item/1's animation is still running; only after about 0.55 s is
        // it accepted.
        Tap(p, "item/1,item/2"); Assert.False(On(p, "item/2/ani"));
        EngineHost.Run(0.55f);
        Tap(p, "item/2"); Assert.True(p.isOpen);
    }

    [Fact]
    public void TwoRingsTurnSwapAndOpen()
    {
        Scene(2);
        var p = Make<g2_op_1>(". g2_op_1 CallObj=rx\nrx PuzzleRx\n1\n2\n3\nzhuan\nzhuan1\nbg\nbg1" + Ring("bg", 1) + Ring("bg1", 9));
        // Button 1 moves the bg ring's state-2 mark back one slot, wrapping from 1 to 10.
        Tap(p, "1"); Assert.Equal(2, State(p, "bg/10")); Assert.Equal(1, State(p, "bg/1"));
        // zhuan turns one tenth of a circle, 36 degrees, per step.
        EngineHost.Run(0.1f); Assert.Equal(-36f, p.transform.Find("zhuan").localEulerAngles.z);
        Tap(p, "2"); Assert.Equal(2, State(p, "bg1/8")); Assert.False(p.isOpen);
        // After button 3 the bg mark sits at slot 8, where bg1's mark was, and the lock opens.
        Tap(p, "3"); Assert.Equal(2, State(p, "bg/8")); Assert.Equal(1, State(p, "bg/7"));
        Assert.True(p.isOpen); Assert.Equal(1, Opened(p));
    }

    [Fact]
    public void PutItemsInPlaceOpens()
    {
        Scene(3);
        var p = Make<putItem_op_g3>(Put());
        Pick("g3_key"); Press(p, "click");
        Assert.True(On(p, "itemRoot/g3_key")); Assert.DoesNotContain("g3_key", gameSceneManager.instance.itemList);
        // The placement is saved in GameInfoDataManager, which the last put-item test relies on.
        Assert.True(GameInfoDataManager.GetInstance().GetPutItemState("g3_key")); Assert.False(p.isOpen);
        Pick("g3_coin"); Press(p, "click");
        Assert.True(p.isOpen); Assert.Equal(1, Opened(p));
    }

    [Fact]
    public void PutItemRefusedWhileConditionNotMet()
    {
        Scene(3);
        var gate = PanelManager.GetInstance().Load("game3/scene/", "Event_g3_muban").AddComponent<baseGuizi>();
        var p = Make<putItem_op_g3>(Put("checkTrans1=Event_g3_muban checkbool1=isOpen"));
        int cant = 0; p.cantOPEvent += () => cant++;
        Pick("g3_key"); Press(p, "click");
        Assert.Equal(1, cant); Assert.False(On(p, "itemRoot/g3_key")); Assert.Contains("g3_key", gameSceneManager.instance.itemList);
        // The key is still selected, so pressing again without another Pick places it once the
        // gate is open.
        gate.isOpen = true; Press(p, "click");
        Assert.True(On(p, "itemRoot/g3_key")); Assert.Equal(1, cant);
    }

    [Fact]
    public void PutItemKeptWhenAskedAndRememberedByANewInstance()
    {
        Scene(3);
        var p = Make<putItem_op_g3>(Put("不销毁道具=true"));
        Pick("g3_key"); Press(p, "click");
        Assert.True(On(p, "itemRoot/g3_key")); Assert.Contains("g3_key", gameSceneManager.instance.itemList);
        var q = Make<putItem_op_g3>(Put());
        // q reads the stored put state for g3_key; nothing was stored for g3_coin.
        Assert.True(On(q, "itemRoot/g3_key")); Assert.False(On(q, "itemRoot/g3_coin"));
    }

    [Fact]
    public void TurntableOpensOnAWinningTopRow()
    {
        Scene(1);
        // btn 1 swaps top 0/1 with bottom 0/1 round, then the top row shifts left.
        var z = Turn("1,2,4,6,10,12", "7,3,5,8,9,11");
        Press(z, "btn/1"); EngineHost.Run(0.5f);
        // Traced: bottom 7 goes to top 0, top 1 to top 1, top 2 to bottom 1 and bottom 3 to bottom
        // 0. The top row 7,1,4,6,10,12 then shifts left.
        Assert.Equal("1,4,6,10,12,7", Names(z.shangItem)); Assert.Equal("3,2,5,8,9,11", Names(z.xiaItem));
        Assert.Equal(5f, z.transform.Find("t/7").localPosition.x); Assert.Equal(7f, z.transform.Find("t/2").localPosition.x);
        Assert.True(z.isPass); Assert.Equal(1, Opened(z));
        // Once passed, further presses leave the rows unchanged.
        Press(z, "btn/3"); EngineHost.Run(0.5f); Assert.Equal("1,4,6,10,12,7", Names(z.shangItem));
        var y = Turn("1,2,4,6,10,12", "3,7,5,8,9,11");
        // btn/2 comes before the first turn finishes and has no effect on the rows, which show
        // only btn/1's turn.
        Press(y, "btn/1"); Press(y, "btn/2"); EngineHost.Run(0.5f);
        Assert.Equal("1,4,6,10,12,3", Names(y.shangItem)); Assert.False(y.isPass); Assert.Equal(0, Opened(y));
    }

    [Fact]
    public void IsSameOrSubclassOf()
    {
        var t = new GameObject("x").transform;
        Assert.True(t.IsSameOrSubclassOf<RectTransform>()); Assert.True(t.IsSameOrSubclassOf<Transform>());
        // A null component gives false rather than throwing.
        Assert.False(t.IsSameOrSubclassOf<Image>()); Assert.False(((Component)null).IsSameOrSubclassOf<Component>());
    }
}
