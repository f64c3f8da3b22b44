/*
 * Shows a store panel with buttons to buy help for the current level, buy help for all levels,
 * call GameManager.BuyAD, restore purchases and close. Prices come from PurchaseManager once the
 * store reports it is ready, and the detail texts come from langChange. The first click runs its
 * action, then the panel shrinks and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class storePanel : MonoBehaviour {
	
	Transform btn1;
	Transform btn2;
	Transform btn3;
	Transform close_btn1;
	Transform root;
	
	Transform reStore_btn;

	Text priceText1;
	Text priceText2;
	Text priceText3;
	
	Text detil1;
	Text detil2;
	Text detil3;
	
	string appl;
	bool isClick;
	void Awake()
	{
		btn1 = transform.Find ("root/curLevel_btn");
		btn2 = transform.Find ("root/allLevel_btn");
		btn3 = transform.Find ("root/Ad_btn");
		reStore_btn = transform.Find ("root/reStore_btn");
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1, 1, 1), 0.4f).SetEase(Ease.OutBack);
		close_btn1 = transform.Find ("root/close");
		
		priceText1 = transform.Find ("root/curLevel_btn/Text").GetComponent<Text> ();
		priceText2 = transform.Find ("root/allLevel_btn/Text").GetComponent<Text> ();
		priceText3 = btn3.Find ("Text").GetComponent<Text> ();
		
		detil1 = transform.Find ("root/detil1").GetComponent<Text>();
		detil2 = transform.Find ("root/detil2").GetComponent<Text>();
		detil3 = transform.Find ("root/detil3").GetComponent<Text>();
		
		EventInterface.AddOnEvent (btn1.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (btn2.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (btn3.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (reStore_btn.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (close_btn1.gameObject,gameObject , "onClick", "onClick");
		
		string allTipsPrice = string.Empty;
		string levelTipsPrice = string.Empty;
		string adsPrice = string.Empty;
		// Until the store is ready, the price labels stay empty and PurchaseManager is not
		// queried.
		if (GameManager.storeInitOk) {
			var pm = PurchaseManager.GetInstance ();
			allTipsPrice = pm.GetPrice ("halloween_alltips");
			levelTipsPrice = pm.GetPrice ("Halloween_tips2");
			adsPrice = pm.GetPrice ("Halloween_ads");
		}

		// curLevel_btn shows the "Halloween_tips2" price and allLevel_btn shows the
		// "halloween_alltips" price.
		priceText1.text = levelTipsPrice;
		priceText2.text = allTipsPrice;
		priceText3.text = adsPrice;
		
		detil1.text = langChange.GetstoreDetil1();
		detil2.text = langChange.GetstoreDetil2();
		detil3.text = langChange.GetstoreDetil3();

	
	}
	
	public void onClick(GameObject go)
	{
		// isClick is never cleared, so the panel handles exactly one click, after which it closes.
		if (isClick) {
			return;
		}
		Transform tr = go.transform;
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		isClick = true;
		if (tr == btn1) {
			GameManager.GetInstance().buyHelp();
		} 
		else if (tr == btn2) {
			GameManager.GetInstance().buyAllHelp();
		} 
		else if (tr == btn3) {
			GameManager.BuyAD ();
		}
		else if (tr == reStore_btn) {
			GameManager.GetInstance().showWaiting(30);
			PurchaseManager.GetInstance().Restore();
		}
		// This runs for every button, including close, which matches no branch above. OnKill fires
		// when the 0.4 s InBack tween ends, and only then is the panel destroyed.
		root.DOScale (new Vector3 (0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => 
		    {
				Destroy(gameObject);
		});
	}
	void Update()
	{
		
	}
}
