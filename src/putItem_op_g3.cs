using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Accepts inventory items on a slot. Clicking the "click" child while holding an item named in
/// useItems shows that item's child under itemRoot, records the placement and may consume the item.
/// Placements are stored through GameInfoDataManager and shown again in Start. When every child of
/// itemRoot is showing, the slot opens, either at once or after 0.5 s when animPut is set.
/// </summary>
public class putItem_op_g3 : baseGuizi {
	Transform click_btn;
	Transform itemRoot;
	[Tooltip("使用道具的名字")]
	public string useItems;
	[Tooltip("使用的道具所包含的字符串")]
	public string callUseItemMethod;
	[Tooltip("使用道具后不销毁道具")]
	public bool 不销毁道具;
	[Tooltip("使用道具后不销毁道具")]
	public bool isOver;
	public bool animPut;
	void Start()
	{
		itemRoot = transform.Find ("itemRoot");
		click_btn = transform.Find ("click");
		NewEventInterface.AddOnEvent(click_btn,Click,"onClick");

		string[] names = useItems.Split (',');
		for (int i=0; i<names.Length; i++) {
			// Each name needs a child of the same name under itemRoot. Empty entries left by stray
			// commas are skipped.
			if (names[i] != string.Empty && GameInfoDataManager.GetInstance().GetPutItemState(names[i]))
			{
				itemRoot.Find(names[i]).gameObject.SetActive(true);
			}
		}
	}

	bool canUseItem()
	{
		// Returns false only when getbool is true for the panel found by checkTrans1 with
		// checkbool1.
		Transform tr = PanelManager.GetInstance ().GetPanel (checkTrans1);
		if (getbool(tr, checkbool1)) {
		
			return false;
		}
		return true;
	}
	void Click(Transform tr)
	{
		if (isOver) {
			return;
		}
		if (tr == click_btn) {
			GameObject useitem =	gameSceneManager.instance.GetSelectOBJ();
			if (useitem != null && System.Array.IndexOf(useItems.Split (','), useitem.name) != -1)
			{
				if (!GetCanOp())
				{
					if (cantOPEvent != null)
					{
						cantOPEvent();
					
					}
					return;
				}
				audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
				itemRoot.Find(useitem.name).gameObject.SetActive(true);
				if (useitem.name == "g3_gouliang")
				{
					transform.Find("ani").gameObject.SetActive(true);

				}
				// Pops the item in from zero scale and full transparency to full size and opacity
				// over 0.3 s. The 0.5 s delay before opening lasts longer than this tween.
				if (animPut && itemRoot.Find(useitem.name).GetComponent<Image>() != null)
				{
					itemRoot.Find(useitem.name).GetComponent<Image>().DOFade(0,0) ;
					itemRoot.Find(useitem.name).DOScale(0,0);
					itemRoot.Find(useitem.name).DOScale(1,0.3f).SetEase(Ease.OutBack);
					itemRoot.Find(useitem.name).GetComponent<Image>().DOFade(1,0.3f) ;
				}
				if (!不销毁道具)
				{
					gameSceneManager.instance.useItem(useitem.name, true);
				}
				if (callUseItemMethod != string.Empty)
				{
					CallObj.gameObject.SendMessage(callUseItemMethod,useitem.name);
				}
				GameInfoDataManager.GetInstance().ChangePutItemState(useitem.name,true);
				if (checkIsOk())
				{
					if (animPut)
					{
						timerManager.GetInstance().addTimer(0.5f, over);
					}
					else
					{
						onOpen();
						isOver = true;

					}
				}
			}
			else if (clickEvent != null)
			{
				clickEvent();
			
			}
		}
	}
	void over(int ID,object obj)
	{
		onOpen();
		isOver = true;
	}
	bool checkIsOk()
	{
		// Every child counts, not only those listed in useItems. For example, with children a and
		// b, placing a alone keeps this false.
		for (int i=0; i<itemRoot.childCount; i++) {
			if (!itemRoot.GetChild(i).gameObject.activeSelf)
			{
				return false;
			}
		}
		return true;
	}
	public delegate void EventHandler ();  
    public event EventHandler cantOPEvent;
	public event EventHandler clickEvent;
}
