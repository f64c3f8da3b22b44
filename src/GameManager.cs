/*
 * Holds the current level and turns purchases and saved flags into PlayerPrefs state and UI
 * actions. Buy requests go to PurchaseManager, and a successful purchase comes back through
 * onPurchased. onPurchased records a flag that GetAllTips, GetAllTip_allGame and the ad-removal
 * key read later. The remaining methods open popups under uiManager's transform, restore saved
 * items when the scene has loaded, and open store pages.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager
{
    static GameManager instance;
    public static int cur_level;
    public static bool storeInitOk;

    private const string tipsId = "Halloween_tips";
    private const string pjUrl = "market://details?id=com.escape.room";
    private const string moreUrl = "market://search?q=escape room";

    public static GameManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameManager();
        }
        return instance;
    }

    //购买
    public static void BuyAD()
    {
        PurchaseManager.GetInstance().Buy("Halloween_ads");
    }

    public void buyHelp()
    {
        // Per-level product id: at level 3 it is tipsId with 3 appended.
        PurchaseManager.GetInstance().Buy(tipsId + cur_level);
    }

    public void buyAllHelp()
    {
        PurchaseManager.GetInstance().Buy("halloween_alltips");
    }

    //购买成功
    public void onPurchased(string productId)
    {
        if (productId == "halloween_alltips")
        {
            PlayerPrefs.SetInt("AllTips_allGame", 1);
        }
        else if (productId == "Halloween_ads")
        {
            PlayerPrefs.SetInt("removeAD", 1);
            if (ad_script.instance != null)
            {
                ad_script.GetInstance().hiedBanner();
            }
        }
        else if (productId.StartsWith(tipsId))
        {
            // Strips the prefix to get the level, so the tips id for level 3 sets AllTips3, which
            // GetAllTips(3) reads; unknown ids change nothing.
            PlayerPrefs.SetInt("AllTips" + productId.Substring(tipsId.Length), 1);
        }
    }

    public bool GetAllTips(int level)
    {
        return PlayerPrefs.GetInt("AllTips" + level, 0) == 1;
    }

    public bool GetAllTip_allGame()
    {
        return PlayerPrefs.GetInt("AllTips_allGame", 0) == 1;
    }

    public bool GetLevelTips(int level, int page)
    {
        // The key puts page before level, so page 2 of level 3 is Tips2_3.
        return PlayerPrefs.GetInt("Tips" + page + "_" + level, 0) == 1;
    }

    public int getGoldCount()
    {
        return PlayerPrefs.GetInt("goldCount", 0);
    }

    //显示金币
    public void addGold(int n)
    {
        if (uiManager.instance != null)
        {
            // Only shows n as the label text, for example X5; the stored goldCount is not changed
            // here.
            uiManager.instance.transform.Find("mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + n;
        }
    }

    public void reqHelp()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/helpPanel", uiManager.instance.transform);
    }

    public void showStore()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/storePanel", uiManager.instance.transform);
    }

    //等待面板，时间到自动关闭
    public void showWaiting(float seconds)
    {
        GameObject panel = PanelManager.GetInstance().LoadOther("Prefabs/public/waitingPanel", uiManager.instance.transform);
        // The popup is not on PanelManager's stack, so only this timer removes it, after the given
        // seconds.
        timerManager.GetInstance().addTimer(seconds, (id, obj) => Object.Destroy(panel));
    }

    //对话
    public void showTalk(int talkID, System.Action callback)
    {
        GameObject panel = PanelManager.GetInstance().LoadOther("Prefabs/public/talkPanel", uiManager.instance.transform);
        panel.transform.Find("root/Text").GetComponent<Text>().text = GameTIshi.getInfo(talkID);
        // A click anywhere on the panel root closes the panel and then runs callback if one was
        // given.
        NewEventInterface.AddOnEvent(panel.transform, tr =>
        {
            Object.Destroy(panel);
            if (callback != null)
            {
                callback();
            }
        }, "onClick");
    }

    //场景加载完成，恢复道具
    public void loadOver()
    {
        List<string> items = GameInfoDataManager.GetInstance().GetAllInventory();
        for (int i = 0; i < items.Count; i++)
        {
            // Cross-level items come first, in the order GetAllInventory returns them.
            gameSceneManager.instance.getItem(items[i], true);
        }
    }

    public void goToPJ()
    {
        Application.OpenURL(pjUrl);
    }

    public void moGame()
    {
        Application.OpenURL(moreUrl);
    }
}
