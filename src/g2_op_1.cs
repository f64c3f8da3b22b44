/*
 * Runs a two-ring puzzle in which each of the ten slots per ring shows a state through which of
 * its first two children is active. Button "1" or "2" shifts the states of ring bg or bg1 by one
 * slot and turns that ring's dial. Button "3" rotates four slots between the rings. After every
 * click, check opens the puzzle if every slot of bg1 shows state 1.
 */
using UnityEngine;
using DG.Tweening;

public class g2_op_1 : baseGuizi {
	Transform btn1;
	Transform btn2;
	Transform btn3;
	Transform item1;
	Transform item2;
	Transform zhuan1;
	Transform zhuan2;

	int r1;
	int r2;
	void Start()
	{
		btn1 = transform.Find ("1");
		btn2 = transform.Find ("2");
		btn3 = transform.Find ("3");
		item1 = transform.Find ("bg");
		item2 = transform.Find ("bg1");
		zhuan1 = transform.Find ("zhuan");
		zhuan2 = transform.Find ("zhuan1");
	}
	void Click1(GameObject go)
	{
		if (go.name == "1") {
			round(item1);
		}
		else if (go.name == "2") {
			round(item2);
		}
		else if (go.name == "3") {
			upDown();
		}
		if (check ()) {
			onOpen();
		}
	}
	void round(Transform tr)
	{
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		// All ten states are read before any is written, so the shift uses the old values: slot k
		// takes slot k+1, and slot 10 takes slot 1.
		int a = GetItemNumb (tr.Find ("1"));
		int b = GetItemNumb (tr.Find ("2"));
		int c = GetItemNumb (tr.Find ("3"));
		int d = GetItemNumb (tr.Find ("4"));
		int e = GetItemNumb (tr.Find ("5"));
		int f = GetItemNumb (tr.Find ("6"));
		int g = GetItemNumb (tr.Find ("7"));
		int h = GetItemNumb (tr.Find ("8"));
		int i = GetItemNumb (tr.Find ("9"));
		int j = GetItemNumb (tr.Find ("10"));
		
		setItemNumb (tr.Find ("1"), b);
		setItemNumb (tr.Find ("2"), c);
		setItemNumb (tr.Find ("3"), d);
		setItemNumb (tr.Find ("4"), e);
		setItemNumb (tr.Find ("5"), f);
		setItemNumb (tr.Find ("6"), g);
		setItemNumb (tr.Find ("7"), h);
		setItemNumb (tr.Find ("8"), i);
		setItemNumb (tr.Find ("9"), j);
		setItemNumb (tr.Find ("10"), a);
		if (tr == item1) {

			r1++;
			// Each step is -36 degrees, so ten steps make a full turn. When r1 reaches 10, the
			// angle -360 resets r1 to 0.
			if (r1*-36>=360 || r1*-36<=-360)
			{
				r1 =0;
			}
			zhuan1.DOLocalRotate(new Vector3(0,0,r1*-36),0.05f);
		}
		else if (tr == item2) {
			r2++;
			if (r2*-36>=360 || r2*-36<=-360)
			{
				r2 =0;
			}
			zhuan2.DOLocalRotate(new Vector3(0,0,r2*-36),0.05f);
		}
	}
	void upDown()
	{
		// Rotates four slots: bg 8 moves to bg 7, bg 7 to bg1 7, bg1 7 to bg1 8, and bg1 8 to bg
		// 8.
		int a = GetItemNumb (item1.Find ("8"));
		int b = GetItemNumb (item1.Find ("7"));
		int c = GetItemNumb (item2.Find ("7"));
		int d = GetItemNumb (item2.Find ("8"));
		
		setItemNumb (item1.Find ("8"), d);
		setItemNumb (item1.Find ("7"), a);
		setItemNumb (item2.Find ("7"), b);
		setItemNumb (item2.Find ("8"), c);
	}
	int GetItemNumb(Transform tr)
	{
		if (tr.GetChild (0).gameObject.activeSelf) {
			return 1;
		} else if (tr.GetChild (1).gameObject.activeSelf) {
			return 2;
		} 
		return 0;
	}
	void setItemNumb(Transform tr,int numb)
	{
		// State 0 writes nothing, so a slot that copies from a slot showing neither child keeps
		// its own state.
		if (numb == 1) {
			tr.GetChild (0).gameObject.SetActive (true);
			tr.GetChild (1).gameObject.SetActive (false);
		} else if (numb == 2) {
			tr.GetChild (0).gameObject.SetActive (false);
			tr.GetChild (1).gameObject.SetActive (true);
		}
	}
	bool check()
	{
	
		// The loop bound is bg's slot count while bg1's slots are tested, so both rings must have
		// the same number of slots. A slot passes when its child named "1" is active.
		for (var i=0; i<item1.childCount; i++) {
			if (!item2.GetChild(i).Find("1").gameObject.activeSelf)
			{
				return false;
			}
		}
		print (123123);
		return true;
	}
}
