/*
 * Keeps the game scene's inventory state and passes item actions on to the UI. Awake publishes the
 * static instance, starts the background music after a one-second delay and, for every level
 * except 122, loads the level's first scene panel and then calls loadOver. Picking up, using and
 * combining items change itemList and then tell uiManager.instance to refresh, so that object must
 * exist before those calls. The selected item is held in seleOBJ, which onSelectItem sets and the
 * magnifier and GetSelectOBJ read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class gameSceneManager : MonoBehaviour
{
    public static gameSceneManager instance = null;
    public Transform uiRoot;
    public GameObject UIPanel;  //UI
    private GameObject seleOBJ;   //点击的道具

    private GameObject itemShowPanel;

    //全局物件（鼠标下面的物品）
    public Dictionary<string, GameObject> GlobalOBJ = new Dictionary<string, GameObject>();

    public int cruLevel = 1;    //不同的level（关卡）
    /// <summary>
    /// This list can hold duplicates, and each Remove call below takes out only the first match.
    /// </summary>
    public List<string> itemList = new List<string>();  //道具列表

    void Awake()
    {
        instance = this;
        StartCoroutine(playMainMusic());

        // For level 122 no panel is loaded here and loadOver is not called. Any other level loads
        // panel scene1 from game<level>/scene/, for example game3/scene/ for level 3.
        if (GameManager.cur_level != 122)
        {
            PanelManager.GetInstance().Load("game" + GameManager.cur_level + "/scene/", "scene1");
            GameManager.GetInstance().loadOver();
        }
    }

    //播放游戏背景音 轻音乐
    IEnumerator playMainMusic()
    {
        yield return new WaitForSeconds(1);
        audioManager.GetInstance().PlayMainMuisc("music/mainMusic");
    }


    //保存全局物体，比如：酒瓶子再不同的场景需要使用！
    public void registerGlobalOBJ(string keyName, GameObject obj)
    {
        // A repeated key overwrites the earlier object instead of throwing the exception that
        // Dictionary.Add would raise.
        if (GlobalOBJ.ContainsKey(keyName))
        {
            print("已经存在相同KEY,已经替换");
            GlobalOBJ[keyName] = obj;
        }
        else
        {
            GlobalOBJ.Add(keyName, obj);
            print("添加成功--" + obj.name);
        }
    }
    //查找全局物体 比如：酒瓶子再不同的场景需要使用！
    public GameObject FindGlobalOBJ(string keyName)
    {
        // Unknown keys give null, so callers must check the result before using it.
        if (GlobalOBJ.ContainsKey(keyName))
        {
            return GlobalOBJ[keyName];
        }
        return null;
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 获取道具！
    /// </summary>
    /// <param name="name"></param>
    public void getItem(string name)
    {
        audioManager.GetInstance().PlaySoundEffect("music/getItem");
        itemList.Add(name);

        //更新列表
        uiManager.instance.addItem(name);
    }

    /// <summary>
    /// Adds the item like getItem(string) but plays no sound effect.
    /// </summary>
    public void getItem(string name, bool noSound)
    {
        itemList.Add(name);
        //更新列表
        uiManager.instance.addItem(name);
    }

    public void getItem(Transform item, string itemName, bool dontDestoryItemByLoad = false)
    {
        // Unity's object test also treats a destroyed uiManager as missing. This overload hands
        // the item to uiManager and does not touch itemList itself.
        if (!uiManager.instance)
        {
            print("请初始化uiManager！");
            return;
        }
        uiManager.instance.GetItem(item, itemName, dontDestoryItemByLoad);

    }

    /// <summary>
    /// //显示面板（游戏场景！）
    /// </summary>
    /// <param name="panelName"></param>
    public GameObject showPanel(string panelName)
    {
        return PanelManager.GetInstance().Load("game" + GameManager.cur_level + "/scene/", panelName);
    }

    /// <summary>
    ///  返回上一个面板
    /// </summary>
    public void lastPanel(bool dele = false)
    {
        PanelManager.GetInstance().lastPanel(dele);
    }


    //得到当前选中的道具！
    public GameObject GetSelectOBJ()
    {
        return seleOBJ;
    }

    public void onMagnifierClick()
    {
        if (seleOBJ != null)
        {
            lookItem();
        }
    }

    void lookItem()
    {
        // The item display panel is loaded once and cached. Later magnifier clicks reuse it and
        // send showItem with the selected object's name.
        if (itemShowPanel == null)
        {
            itemShowPanel = showPanel("itemShow");
            itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
        }

        if (itemShowPanel != null)
        {
            itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
        }
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="name"></param>
    public void useItem(string name, bool playSound = true)
    {
        // The sound plays before the ownership check, so it is heard even when the item is not
        // held.
        if (playSound)
        {
            audioManager.GetInstance().PlaySoundEffect("music/useItem");
        }
        if (!itemList.Contains(name))
        {
            print("没有该道具！" + name);
            return;
        }
        itemList.Remove(name);
        //更新列表
        uiManager.instance.deleItem(name);
        // Using an item clears the selection, so the magnifier does nothing until another item is
        // selected.
        onSelectItem(null);
    }

    /// <summary>
    /// 选择道具
    /// </summary>
    public void onSelectItem(GameObject go)
    {
        seleOBJ = go;
    }

    /// <summary>
    /// 与道具合并
    /// </summary>
    /// <param name="item1">需要移除的道具1</param>
    /// <param name="item2">需要移除的道具2</param>
    /// <param name="finallyItem">合并后获得的道具</param>
    public void composeItem(string item1, string item2, string finallyItem)
    {
        // The inputs are not checked. With itemList [key, rope], composing key and rope into hook
        // leaves [hook]. An input that is not held is simply not removed.
        itemList.Add(finallyItem);
        itemList.Remove(item1);
        itemList.Remove(item2);

        uiManager.instance.updataItemList();
    }

    public void ClearselectItem(GameObject go)
    {
        // Works on the stored selection rather than on go, and then clears it.
        uiManager.instance.clearSeleObj(seleOBJ);
        onSelectItem(null);
    }
}
