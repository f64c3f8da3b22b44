/*
 * Shows a shop panel that pops in, blanks its three price labels and fills its three detail texts
 * from GameTIshi tips 2, 3 and 4. EventInterface routes its buttons and its close button to
 * onClick by name.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class shopPanel : MonoBehaviour {

	Transform btn1;
	Transform btn2;
	Transform btn3;
	Transform close_btn1;
	Transform root;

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
		btn1 = transform.Find ("root/gold_btn");
		btn2 = transform.Find ("root/meigui1");
		btn3 = transform.Find ("root/meigui999");
		root = transform.Find ("root");
		// Scales root up to full size over 0.4 s, so root is expected to start smaller.
		root.DOScale (new Vector3 (1, 1, 1), 0.4f).SetEase(Ease.OutBack);
		close_btn1 = transform.Find ("root/close");

		priceText1 = btn1.Find ("Text").GetComponent<Text> ();
		priceText2 = btn2.Find ("Text").GetComponent<Text> ();
		priceText3 = btn3.Find ("Text").GetComponent<Text> ();

		detil1 = transform.Find ("root/detil1").GetComponent<Text>();
		detil2 = transform.Find ("root/detil2").GetComponent<Text>();
		detil3 = transform.Find ("root/detil3").GetComponent<Text>();

		EventInterface.AddOnEvent (btn1.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (btn2.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (btn3.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (close_btn1.gameObject,gameObject , "onClick", "onClick");

		priceText1.text = "";
		priceText2.text = "";
		priceText3.text = "";

		// If GameTIshi has not loaded its data yet, these texts are empty strings.
		detil1.text = GameTIshi.getInfo (2);
		detil2.text = GameTIshi.getInfo (3);
		detil3.text = GameTIshi.getInfo (4);
	}

	public void onClick(GameObject go)
	{
		// isClick is never cleared, so only the first click plays the sound and every later click
		// returns here.
		if (isClick) {
			return;
		}
		Transform tr = go.transform;
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		isClick = true;
	}
	void Update()
	{

	}
}
