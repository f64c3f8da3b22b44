/*
 * Runs the in-level HUD. Awake finds buttons under fixed child paths and sends all their clicks to
 * one Click handler, and Update slides the settings bars away after ten seconds. The item bar
 * under itemRoot is built from gameSceneManager.instance.itemList, or gains and loses slots one at
 * a time, and itemCount is kept in step to size the content and switch scrolling on or off.
 * GetItem saves a picked-up item through GameInfoDataManager and flies a copy toward beibao before
 * gameSceneManager.getItem runs. Selecting a slot reports it to gameSceneManager and, for some
 * item names, opens a panel for the current level, held in the showOBJ fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Acts as a singleton through instance, which Awake sets, so other scripts can reach it only after
/// this object has woken.
/// </summary>
public class uiManager :MonoBehaviour{

    Transform btn_help;
    Transform btn_home;
    Transform btn_dianzan;
    Transform btn_moreGame;
    Transform Gold;
    Transform itemRoot;
    Transform itemRootShow;
    Transform Magnifier;
    Transform itemClone;
    Transform addGoldRoot;
    Transform setting_btn;
    Transform root;
    Transform vedio_btn;
    Transform removeAD_btn;
    Transform root2;
    Transform voice_btn;
    Transform shouHui_btn;
	Transform huiquBtn;    // 回去 (收回 道具箱子)按钮; 


    ArrayList DontDestoryInventoryItems=new ArrayList();

    /// <summary>
    /// Holds whichever uiManager ran Awake last.
    /// </summary>
    public static uiManager instance;
    /// <summary>
    /// Slot count used in the content height formula itemCount * 94 + 10; deleItem relies on it
    /// rather than childCount.
    /// </summary>
    public int itemCount;

    /// <summary>
    /// isShowSetting and showTime form the auto-hide timer: time accumulates only while the bars
    /// are shown.
    /// </summary>
    bool isShowSetting;
    float showTime;

    /// <summary>
    /// Each field holds one open panel; the same field is reused for a different panel in each
    /// level, so slot 1 means a different panel per level.
    /// </summary>
    public GameObject showOBJ1;
    public GameObject showOBJ2;
    public GameObject showOBJ3;
    public GameObject showOBJ4;
    public GameObject showOBJ5;
    public GameObject showOBJ6;
    public GameObject showOBJ7;
    public GameObject showOBJ8;
    public GameObject showOBJ9;
    public GameObject showOBJ10;
    public GameObject zhiOBJ;
    public GameObject zhi1OBJ;

    /// <summary>
    /// beibao and openBeibao are set in the inspector, because Awake registers clicks on them and
    /// showInventory swaps their visibility.
    /// </summary>
    public Transform beibao;
    public Transform openBeibao;


    // Use this for initialization
    void Awake () {
        instance = this;
        isShowSetting = true;
        itemCount = 0;
        showTime = 0;
        // Every path is relative to this object; the buttons below are looked up by name and
        // compared by reference in Click.
        root = transform.Find("mask/root");
        root2 = transform.Find("mask/root2");
        setting_btn = transform.Find("Button_setting");
        btn_help = transform.Find("Button_help");
        btn_home = transform.Find("mask/root/Button_home");
        btn_dianzan = transform.Find("mask/root/Button_dianzan");
        btn_moreGame = transform.Find("mask/root2/more_game");
        Gold = transform.Find("mask/root/Button_Gold");
        itemRoot = transform.Find("itemRoot/root/Viewport/root");
        itemRootShow = transform.Find("itemRoot");
		// huiquBtn lives under itemRootShow, so itemRoot must be found before this line.
		huiquBtn=itemRootShow.Find("huiqu");
        // itemClone is the template slot; each clone is activated after creation, so the template
        // itself can stay hidden.
        itemClone = transform.Find("item");
        addGoldRoot = transform.Find("mask/root/Button_Gold");
        vedio_btn = transform.Find("Button_vedio/Button");
        removeAD_btn = transform.Find("mask/root/Button_removeAD");
        voice_btn = transform.Find("mask/root2/Button_voice");
        shouHui_btn = transform.Find("mask/root/shouqi");

        // Every button gets the same Click callback; Click tells them apart by comparing the
        // Transform it receives.
        NewEventInterface.AddOnEvent(shouHui_btn,Click,"onClick");

        NewEventInterface.AddOnEvent(btn_help,Click,"onClick");
        NewEventInterface.AddOnEvent(btn_home,Click,"onClick");
        NewEventInterface.AddOnEvent(btn_dianzan,Click,"onClick");
        NewEventInterface.AddOnEvent(btn_moreGame,Click,"onClick");
        NewEventInterface.AddOnEvent(addGoldRoot,Click,"onClick");
        NewEventInterface.AddOnEvent(setting_btn,Click,"onClick");
        NewEventInterface.AddOnEvent(vedio_btn,Click,"onClick");
        NewEventInterface.AddOnEvent(removeAD_btn,Click,"onClick");
        NewEventInterface.AddOnEvent(voice_btn,Click,"onClick");
		NewEventInterface.AddOnEvent (beibao, Click, "onClick");
        NewEventInterface.AddOnEvent(openBeibao, Click, "onClick");
		NewEventInterface.AddOnEvent (huiquBtn, Click, "onClick");

        // The gold label is written once here, e.g. a count of 12 shows as X12.
        transform.Find("mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GameManager.GetInstance().getGoldCount();


	   // Level 0 hides the settings button, both bars, help and the video button.
	   if(GameManager.cur_level==0)
	   {
			setting_btn.gameObject.SetActive(false);
			root.gameObject.SetActive(false);
			root2.gameObject.SetActive(false);
		    btn_help.gameObject.SetActive(false);
			transform.Find ("Button_vedio").gameObject.SetActive (false);
		}
    }

    void Update()
    {
        // cur_level 122 is set by the home click just before the loading scene loads, so the timer
        // stops from then on, as it does on level 0.
        if (GameManager.cur_level == 122||GameManager.cur_level == 0)
        {
            return;
        }

        // Once 10 seconds have built up, about 600 frames at 60 fps, hideSetting clears
        // isShowSetting, so the timer stays idle until setting_btn shows the bars again.
        if (isShowSetting)
        {
            showTime += Time.deltaTime;
            if (showTime >= 10)
            {
                hideSetting();
            }
        }
        
    }

    void hideSetting()
    {
        isShowSetting = false;
        showTime = 0;
        // root slides to x -550 and root2 to y 338 over half a second; setting_btn comes back only
        // from the OnKill callback of root's tween.
        root.DOLocalMoveX(-550, 0.5f).OnKill(showBtn);
        root2.DOLocalMoveY(338, 0.5f);

    }

    void showBtn()
    {
        setting_btn.gameObject.SetActive(true);
    }


   

	/// <summary>
	/// Toggles the item bar by whether itemRootShow is active: open slides it to x 655 and then
	/// hides it, closed activates it, swaps beibao for openBeibao and slides it to x 521.
	/// </summary>
	void showInventory(){
		if(itemRootShow.gameObject.activeSelf){
			itemRootShow.DOLocalMoveX(655,0.5f).OnKill(hideInventory);
			// huiquBtn is hidden at the start of closing and shown again only when the opening
			// slide ends.
			huiquBtn.gameObject.SetActive(false);
		}else{
			itemRootShow.gameObject.SetActive(true);
			beibao.gameObject.SetActive(false);
			openBeibao.gameObject.SetActive(true);
			itemRootShow.DOLocalMoveX(521,0.5f).OnKill(showHuiquBtn);
		}
	}
	/// <summary>
	/// Runs when the closing tween ends, deactivating the bar and restoring beibao in place of
	/// openBeibao.
	/// </summary>
	void hideInventory(){
		itemRootShow.gameObject.SetActive(false);
		beibao.gameObject.SetActive(true);
		openBeibao.gameObject.SetActive(false);
	}
	void showHuiquBtn(){
		huiquBtn.gameObject.SetActive(true);
	}
    public void Click(Transform tr)
    {
        // The click sound plays for every button before the branch for that button runs.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn_help)
        {
            GameManager.GetInstance().reqHelp();
        }
        else if (tr == btn_home)
        {
			// If ad_script.instance is null, home does nothing: no banner call, no level change.
			if (ad_script.instance == null)
			{
				return;
			}
			ad_script.GetInstance().hiedBanner();
            GameManager.cur_level = 122;
            Application.LoadLevelAsync("loading");
		}
		else if (tr == btn_dianzan)
		{
            // Resetting showTime holds off the auto-hide while the player uses this button.
            showTime = 0;
			GameManager.GetInstance ().goToPJ ();

		}
		else if (tr == btn_moreGame)
		{
			GameManager.GetInstance ().moGame ();

		}
		else if (tr == removeAD_btn)
		{
            GameManager.BuyAD();
        }
        else if (tr == beibao||tr == huiquBtn||tr ==openBeibao)
        {
            showInventory();
        }
        else if (tr == addGoldRoot)
        {
            showTime = 0;
			PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", transform);
        }
        else if (tr == voice_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", transform);
        }
        else if (tr == setting_btn)
        {
            // Brings root back to x -35 and root2 to y 71, then restarts the timer so the bars
            // hide again after 10 seconds.
            setting_btn.gameObject.SetActive(false);
            root.DOLocalMoveX(-35, 0.5f);
            root2.DOLocalMoveY(71, 0.5f);
            isShowSetting = true;
            showTime = 0;
        }
        else if (tr == vedio_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", transform);
        }
        else if (tr == shouHui_btn)
        {
            hideSetting();
        }
        
        
    }

    /// <summary>
    /// Clones the template, loads the sprite from Resources at item/&lt;name&gt; and falls back to
    /// default if none is found. It also names the slot after the item, which is how deleItem,
    /// hasEvent and showLook find it.
    /// </summary>
    public void initAddItem(string itemName)
    {
        Transform tr = Instantiate(itemClone);
        tr.SetParent(itemRoot, false);
        tr.gameObject.SetActive(true);


        Sprite itemBG = Resources.Load("item/" + itemName, typeof(Sprite)) as Sprite;
        if (itemBG==null)
        {
            print("没有找到资源,已经加载默认图标，请检查！！！"+itemName);
            itemBG = Resources.Load("default", typeof(Sprite)) as Sprite;
        }
        itemCount++;
        tr.name = itemName;
        GameObject obj = tr.Find("daoju").gameObject;
        obj.GetComponent<Image>().sprite = itemBG;
        NewEventInterface.AddOnEvent(tr, selectItem, "ButtononClick");
        obj.SetActive(true);
        hasLook(tr.gameObject,itemName);

        // Scrolling switches on at five or more children; with four or fewer the list fits without
        // it.
        if (itemRoot.childCount < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }

        // Content height grows by 94 per slot plus 10, e.g. 3 items give 292.
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, itemCount * 94 + 10);

    }


    /// <summary>
    /// Adds one slot for the item, the same way as initAddItem.
    /// </summary>
    public void addItem(string itemName)
    {
        initAddItem(itemName);
    }


    /// <summary>
    /// When isSave is set, the item is first taken from the normal inventory and, only if that
    /// returns false, from the do-not-destroy inventory; a log line is printed if neither holds it.
    /// </summary>
    public void deleItem(string itemName)
    {

        if (GameInfoDataManager.GetInstance().isSave)
        {
            if (!(GameInfoDataManager.GetInstance().useInventory(itemName) || GameInfoDataManager.GetInstance().useDontDestoryInventory(itemName)))
            {
                print("存储数据里没有找到该道具！！！");
            }
        }


        // With no slot of that name, the method returns before itemCount changes, so the count
        // stays matched to real slots.
        if (itemRoot.Find(itemName) == null)
        {
            return;
        }


        // Find returns the first child with that name, so with duplicate names one slot is removed
        // per call.
        itemCount--;

        // DestroyObject is deferred, so childCount still counts the slot being removed; itemCount
        // does not.
        DestroyObject(itemRoot.Find(itemName).gameObject);

        if (itemCount < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;

            // With scrolling off, the list's y is reset to 0 so no scrolled-away gap remains.
            itemRoot.localPosition = new Vector3(itemRoot.localPosition.x, 0, 0);

        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }

        // After removal the height shrinks by 94, e.g. 4 remaining give 386.
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, itemCount * 94 + 10);
    }



    //刷新道具列表
    public void updataItemList()
    {

        initItemList();
    }



    //初始化道具栏
    public void initItemRoot(int item_count)
    {

        // The old slots go at once, so the new slots below start at index 0.
        while (itemRoot.childCount > 0)
        {
            DestroyImmediate(itemRoot.GetChild(0).gameObject);
        }
        // itemCount is set straight from the argument here, not counted up per slot as in
        // initAddItem.
        itemCount = item_count;


        if (item_count < 5)
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            itemRoot.parent.parent.gameObject.GetComponent<ScrollRect>().enabled = true;
        }

        for (int i = 0; i < item_count; i++)
        {

            Transform tr = Instantiate(itemClone);
            tr.SetParent(itemRoot, false);
            tr.gameObject.SetActive(true);
        }

        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0, item_count * 94 + 10);

    }

    //清除所有选中状态
    public void clearSeleObj(GameObject go)
    {

        for (int i = 0; i < itemRoot.childCount; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Slot i takes list entry i, so the order of itemList is the order shown.
    /// </summary>
    void initItemList()
    {

        List<string> tmpList = gameSceneManager.instance.itemList;

        initItemRoot(tmpList.Count);

        for (int i = 0; i < tmpList.Count; i++)
        {

            //读取资源
            Sprite itemBG = Resources.Load("item/" + tmpList[i], typeof(Sprite)) as Sprite;
            if (itemBG == null)
            {
                print(tmpList[i]);
                print("没有找到资源");
                // The first missing sprite stops the loop, so that slot and every later one keep
                // the template's look and name.
                return;
            }

            //给每个格子新道具图像
            itemRoot.GetChild(i).name = tmpList[i];
            GameObject obj = itemRoot.GetChild(i).Find("daoju").gameObject;
            obj.GetComponent<Image>().sprite = itemBG;
            // Each filled slot reports clicks to selectItem, and hasLook may add a second button
            // on it.
            NewEventInterface.AddOnEvent(itemRoot.GetChild(i), selectItem, "ButtononClick");
            obj.SetActive(true);

            hasLook(itemRoot.GetChild(i).gameObject, tmpList[i]);

        }

    }


    //选中道具
    public void selectItem(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/lookItem");
        //首先清除所有选中状态
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }

        if (tr != null)
        {
            tr.Find("Image_jihuo").gameObject.SetActive(true);
            
            // A slot still named item is treated as empty: the highlight is removed again and the
            // scene manager is told nothing is selected.
            if (tr.name == "item")
            {
                tr.Find("Image_jihuo").gameObject.SetActive(false);

                gameSceneManager.instance.onSelectItem(null);
                return;
            }
        }

        // This runs after the null check, so a null tr still throws here.
        gameSceneManager.instance.onSelectItem(tr.gameObject);
        // hasEvent runs after the scene manager is told of the selection, using the slot name as
        // the item name.
        hasEvent(tr.name);

    }


    /// <summary>
    /// Saves the item first, to the do-not-destroy store when dontDestoryItemByLoad is true and to
    /// the normal one otherwise; with no item Transform the scene manager gets it at once, with no
    /// animation.
    /// </summary>
    public void GetItem(Transform item,string itemName,bool dontDestoryItemByLoad = false)
    {
        if (dontDestoryItemByLoad)
        {
            GameInfoDataManager.GetInstance().saveDontDestoryInventory(itemName);//存储要获得的道具！！！
        }
        else
        {
            GameInfoDataManager.GetInstance().saveInventory(itemName);
        }

        if (item == null)
        {
            gameSceneManager.instance.getItem(itemName);
            return;
        }

        // A copy is animated so the scene object passed in is left as it is. It is reparented here
        // keeping its world position, then moves to this object's local origin while growing to
        // double size.
        item = Instantiate(item.gameObject, item.position, item.rotation,item.parent).transform;
        item.SetParent(transform,true);
        item.gameObject.SetActive(true);
        item.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
        item.DOScale(new Vector3(2, 2, 2), 0.5f).OnKill(()=> onOver1(item, itemName));
       
    }


    /// <summary>
    /// Shrinks the copy to nothing while it flies to the bar. itemCount is read before onOver2
    /// calls getItem: with the bar open, 0 gives y 200, 2 gives y 0, and 4 or more give y -163, all
    /// at beibao's x. With the bar closed it flies to beibao itself.
    /// </summary>
    private void onOver1(Transform item, string itemName)
    {
        item.DOScale(new Vector3(0, 0, 0), 0.5f).OnKill(()=> onOver2(item, itemName));

        if (itemRootShow.gameObject.activeSelf == true)
        {
            if (itemCount < 4)
            {
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, 100 - (itemCount - 1) * 100, 0), 0.5f);
            }
            else
            {
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, -163, 0), 0.5f);
            }
        }
        else
        {
            item.DOLocalMove(beibao.transform.localPosition, 0.5f);
        }
    }

    /// <summary>
    /// Runs when the shrink ends: the copy is hidden, the item handed to the scene manager, and the
    /// copy destroyed.
    /// </summary>
    private void onOver2(Transform item, string itemName)
    {
        item.gameObject.SetActive(false);
        gameSceneManager.instance.getItem(itemName);
        DestroyObject(item.gameObject);
    }
    /// <summary>
    /// The look button is added only on level 3.
    /// </summary>
    void hasLook(GameObject go,string itemName)
    {
			if (GameManager.cur_level == 3) {
			    doShowLook (go, itemName);
            }
    }

    /// <summary>
    /// Only these three item names get the look child shown and wired to showLook.
    /// </summary>
    void doShowLook(GameObject go,string itemName)
    {
        if (itemName == "g3_hongfz"||itemName == "g3_lvfz" || itemName == "g3_lanfz")
        {
            Transform tr = go.transform.Find("look");
            tr.gameObject.SetActive(true);
            NewEventInterface.AddOnEvent(tr, showLook, "onClick");
        }
    }

    /// <summary>
    /// The clicked look button's parent is the slot, whose name picks the panel; each of the three
    /// has its own field, showOBJ5 to showOBJ7.
    /// </summary>
    void showLook(Transform tr)
    {
        string eventName = tr.parent.name;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (eventName == "g3_hongfz")
        {
            closePanel(showOBJ5);
            // Other panels are closed first, and a new panel is shown only if this field holds
            // none or an inactive one, so a second click does not stack another copy.
            if (showOBJ5 == null || !showOBJ5.activeSelf)
            {
                showOBJ5 = gameSceneManager.instance.showPanel("Event_g3_hongfz");
            }
        }
        else if (eventName == "g3_lvfz")
        {
            closePanel(showOBJ6);
            if (showOBJ6 == null || !showOBJ6.activeSelf)
            {
                showOBJ6 = gameSceneManager.instance.showPanel("Event_g3_lvfz");
            }
        }
        else if (eventName == "g3_lanfz")
        {
            closePanel(showOBJ7);
            if (showOBJ7 == null || !showOBJ7.activeSelf)
            {
                showOBJ7 = gameSceneManager.instance.showPanel("Event_g3_lanfz");
            }
        }
    }

    /// <summary>
    /// Any name containing zhi takes this path ahead of the level switch. The panel is loaded
    /// through PanelManager when missing or inactive, and show is sent on every selection, even if
    /// it was already open. Levels outside 1 to 6 open nothing.
    /// </summary>
    void hasEvent(string name)
    {
        if (name.Contains("zhi"))
        {
            closePanel(zhiOBJ);
            if (zhiOBJ == null || !zhiOBJ.activeSelf)
            {
                zhiOBJ = PanelManager.GetInstance().Load(string.Empty, "Event_zhi");
            }
            zhiOBJ.SendMessage("show");

            return;
        }

        switch (GameManager.cur_level)
        {
            case 1:
                doScene1Event(name);
                break;
            case 2:
                doScene2Event(name);
                break;
            case 3:
                doScene3Event(name);
                break;
            case 4:
                doScene4Event(name);
                break;
            case 5:
                doScene5Event(name);
                break;
            case 6:
                doScene6Event(name);
                break;
        }

    }

    /// <summary>
    /// Checks the twelve held panels in turn and calls lastPanel(false) once for each one that
    /// exists, is active and is not selfobj. Unity's bool conversion makes destroyed objects count
    /// as absent.
    /// </summary>
    void closePanel(GameObject selfobj)
    {
        if (zhiOBJ && zhiOBJ.activeSelf && selfobj != zhiOBJ)
        {
            gameSceneManager.instance.lastPanel(false);
        }

        if (zhi1OBJ && zhi1OBJ.activeSelf && selfobj != zhi1OBJ)
        {
            gameSceneManager.instance.lastPanel(false);
        }


        if (showOBJ1 && showOBJ1.activeSelf && selfobj != showOBJ1)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ2 && showOBJ2.activeSelf && selfobj != showOBJ2)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ3 && showOBJ3.activeSelf && selfobj != showOBJ3)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ4 && showOBJ4.activeSelf && selfobj != showOBJ4)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ5 && showOBJ5.activeSelf && selfobj != showOBJ5)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ6 && showOBJ6.activeSelf && selfobj != showOBJ6)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ7 && showOBJ7.activeSelf && selfobj != showOBJ7)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ8 && showOBJ8.activeSelf && selfobj != showOBJ8)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ9 && showOBJ9.activeSelf && selfobj != showOBJ9)
        {
            gameSceneManager.instance.lastPanel(false);
        }
        if (showOBJ10 && showOBJ10.activeSelf && selfobj != showOBJ10)
        {
            gameSceneManager.instance.lastPanel(false);
        }
    }
    /// <summary>
    /// Names are matched exactly; the four checks are separate ifs, but any one name matches at
    /// most one of them.
    /// </summary>
    void doScene1Event(string name)
    {
        if (name == "g1_nangua")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g1_nangua");
            }
        }
        if (name == "g1_longzi")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_g1_longzi");
            }
        }
        if (name == "g1_book")
        {
            closePanel(showOBJ3);
            if (showOBJ3 == null || !showOBJ3.activeSelf)
            {
                showOBJ3 = gameSceneManager.instance.showPanel("Event_g1_book");
            }
        }
        if (name == "g1_bianfu")
        {
            closePanel(showOBJ4);
            if (showOBJ4 == null || !showOBJ4.activeSelf)
            {
                showOBJ4 = gameSceneManager.instance.showPanel("Event_g1_bianfu");
            }
        }
    }
    /// <summary>
    /// Level 4 uses fields 1 and 2 for its two panels.
    /// </summary>
    void doScene4Event(string name)
    {
        if (name == "g4_book")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g4_book");
            }
        }
        else if (name == "g4_wano")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_g4_wano");
            }
        }
    }
    //Click事件
    void doScene2Event(string name)
    {
        if (name == "g2_guiziKey2")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g2_gzKey2");
            }
        }
        else if (name == "g2_jz_zan")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_g2_jz_zan");
            }
        }
        else if (name == "g2_nor_fz")
        {
            closePanel(showOBJ3);
            if (showOBJ3 == null || !showOBJ3.activeSelf)
            {
                showOBJ3 = gameSceneManager.instance.showPanel("Event_g2_nor_fz");
            }
        }
        else if (name == "g2_wawa")
        {
            closePanel(showOBJ4);
            if (showOBJ4 == null || !showOBJ4.activeSelf)
            {
                showOBJ4 = gameSceneManager.instance.showPanel("Event_g2_wawa");
            }
        }
    }

    /// <summary>
    /// On level 3 the name g1_fazhan is matched and opens Event_g1_fazhan.
    /// </summary>
    void doScene3Event(string name)
    {
        if (name == "g1_fazhan")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g1_fazhan");
            }
        }
        if (name == "g3_muban")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_g3_muban");
            }
        }
    }

    void doScene5Event(string name)
    {
        // Contains matches any name holding g5_box1, e.g. g5_box12 as well as g5_box1.
        if (name.Contains("g5_box1"))
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g5_box1");
            }
        }
    }
    /// <summary>
    /// Level 6 maps three exact names onto fields 1 to 3.
    /// </summary>
    void doScene6Event(string name)
    {
        if(name == "g6_box1")
        {
            closePanel(showOBJ1);
            if (showOBJ1 == null || !showOBJ1.activeSelf)
            {
                showOBJ1 = gameSceneManager.instance.showPanel("Event_g6_box1");
            }
        }
        if (name == "g6_tongxingzheng")
        {
            closePanel(showOBJ2);
            if (showOBJ2 == null || !showOBJ2.activeSelf)
            {
                showOBJ2 = gameSceneManager.instance.showPanel("Event_g6_tongxingzheng");
            }
        }
        if (name == "g6_gunzi")
        {
            closePanel(showOBJ3);
            if (showOBJ3 == null || !showOBJ3.activeSelf)
            {
                showOBJ3 = gameSceneManager.instance.showPanel("Event_g6_gunzi");
            }
        }
    }
}
