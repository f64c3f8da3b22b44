/*
 * Shows paged hint images and texts for the current level, with return, previous and next buttons.
 * Start reads the last viewed page from PlayerPrefs, sets the page count by level, clamps the page
 * and button visibility, and then draws the page with initPage. Moving forward goes through
 * showPage. It unlocks a page through the global or per-level hint flags, otherwise by spending 5
 * gold, and otherwise opens the store and refuses. The page is saved to PlayerPrefs after each
 * move, so reopening the panel resumes there.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class helpPanel : MonoBehaviour
{
    public static helpPanel instance;
    public Transform item1;
    public Transform return_btn;
    public Transform lastBtn, next_btn;
    public Transform jdRoot;
    public Transform root;
    public Transform Content;
    private int cur_page;   //单关的使用！
    private int cur_level;  //当前的level
    private int maxPage; //关卡最大页数！ 由level决定
    public Text pageInfoText;  //文本信息

    void Start()
    {
        instance = this;
        // The key is per level, for example new_showPage2 for level 2, and a first visit defaults
        // to page 1.
        cur_page = PlayerPrefs.GetInt("new_showPage" + GameManager.cur_level, 1);  //当前的面板（动画）
        root.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);


        //创建事件
        EventInterface.AddOnEvent(return_btn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(lastBtn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(next_btn.gameObject, this.gameObject, "Click", "onClick");

        //关于页数的初始化！
        cur_level = GameManager.cur_level;

        // Levels other than 1 to 4 leave maxPage at 0, and the clamp below then sets cur_page to 0.
        if (cur_level == 1)
        {
            maxPage = 10;
        }
        else if (cur_level == 2)
        {
            maxPage = 6;
        }
        else if (cur_level == 3)
        {
            maxPage = 8;
        }
        else if (cur_level == 4)
        {
            maxPage = 9;
        }

        #region 初始化的时候按钮处理
        // Worked example for level 1 (maxPage 10): a stored 12 becomes 10, with next hidden and
        // previous shown. A stored 5 passes both clamps and only shows previous, leaving next in
        // its scene state.
        if (cur_page <= 1)
        {
            cur_page = 1;
            lastBtn.gameObject.SetActive(false);
            next_btn.gameObject.SetActive(true);
        }

        // Runs after the lower clamp, so with maxPage 0 cur_page ends at 0 with the next button
        // hidden.
        if (cur_page >= maxPage)
        {
            cur_page = maxPage;
            lastBtn.gameObject.SetActive(true);
            next_btn.gameObject.SetActive(false);
        }

        if (cur_page != 1)
        {
            lastBtn.gameObject.SetActive(true);
        }
        #endregion
        initPage(cur_level, cur_page);
    }


    //通用处理方法
    public void Click(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform cur = go.transform;
        if (cur == return_btn)
        {
            // Shrinks the panel to zero. Only when the tween is killed does it hide the image and
            // destroy the panel object.
            root.DOScale(new Vector3(0f, 0, 1f), 0.4f).SetEase(Ease.InBack).OnKill(()=> {
                item1.gameObject.SetActive(false);
                Destroy(this.gameObject);
            });
        }
        else if (cur == lastBtn)
        {
            cur_page--;
            PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
            // Going back needs no unlock, so the page is drawn directly, and next is shown again
            // because this page is no longer the last.
            next_btn.gameObject.SetActive(true);
            if (cur_page <= 1)
            {
                cur_page = 1;
                initPage(cur_level, cur_page);
                lastBtn.gameObject.SetActive(false);
            }
            else
            {
                initPage(cur_level, cur_page);
            }
        }
        else if (cur == next_btn)
        {
            // The page index advances only when showPage has unlocked and drawn the next page. A
            // refusal leaves cur_page unchanged after the store has been shown.
            if (showPage(cur_page + 1))
            {
                cur_page++;
                PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
                lastBtn.gameObject.SetActive(true);
            }
            // Hiding next on the last page keeps showPage from being asked for a page past
            // maxPage.
            if (cur_page >= maxPage)
            {
                cur_page = maxPage;
                next_btn.gameObject.SetActive(false);
            }
        }
    }

    //购买提示本页
    private bool buyPage(int page)
    {
        //购买操作
        if (GameManager.GetInstance().getGoldCount() >= 5)
        {
            // For example, 12 gold gives newGold 7, which is written to the goldCount pref and
            // passed to addGold. The page is then marked as bought under Tips<page>_<level>, for
            // example Tips4_2.
            int newGold = GameManager.GetInstance().getGoldCount() - 5;
            PlayerPrefs.SetInt("goldCount", newGold);
            GameManager.GetInstance().addGold(newGold);
            PlayerPrefs.SetInt("Tips" + page + "_" + cur_level, 1);
            return true;
        }
        else
        {
            return false;
        }
    }

    //解锁页面
    private bool showPage(int page)
    {
        //全局解锁
        if (GameManager.GetInstance().GetAllTip_allGame())
        {
            initPage(cur_level, page);
            return true;
        }

        //单关解锁
        if (GameManager.GetInstance().GetLevelTips(cur_level, page) || GameManager.GetInstance().GetAllTips(cur_level))
        {
            initPage(cur_level, page);
            return true;
        }

        //购买解锁
        if (buyPage(page))
        {
            initPage(cur_level, page);
            return true;
        }

        //商店界面
        GameManager.GetInstance().showStore();
        return false;
    }

    //初始化面板
    private void initPage(int level, int page)
    {

        // The counter is set before the sprite check, so a missing image still changes it while
        // the picture and text keep showing the previous page.
        jdRoot.GetChild(0).GetComponent<Text>().text = page + "/" + maxPage;
        Sprite cur_sp = Resources.Load("help/" + level + "/" + page, typeof(Sprite)) as Sprite;

        if (cur_sp == null)
        {
            print("没有找到资源");
            return;
        }
        item1.GetComponent<Image>().sprite = cur_sp;
        item1.gameObject.SetActive(true);


        string readStrInfo = readTipData.getInfo(level,page);

        pageInfoText.text = readStrInfo;


        // The height is reset to its base on every call, so a long page does not leave the next
        // one oversized.
        Content.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(350.20f, 461.39f);
        if(readStrInfo.Length > 400)
        {
            int num = readStrInfo.Length - 400;      //需要添加文字的长度
            // Decimal division keeps the fraction for Ceiling, where integer division would drop
            // it. Example: 450 characters give num 50, and 50/16 = 3.125 rounds up to 4 lines, for
            // a height of 461.39 + 4*17 = 529.39.
            decimal tempNum = num / 16m;             //需要增加的框高度量
            int lineCount = (int)System.Math.Ceiling(tempNum);   //向上取整数

            Content.gameObject.GetComponent<RectTransform>().sizeDelta =new  Vector2(350.20f, 461.39f + lineCount * 17);
        }
    }
}
