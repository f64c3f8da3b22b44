/*
 * Runs a tile puzzle with a top and a bottom row. Each of the five buttons rotates a block of four
 * tiles across both rows, and then the top row shifts one place. Click locks input. change4
 * animates the rotation and updates shangItem and xiaItem. Its timer tween then triggers move,
 * which shifts the top row, unlocks input, and calls onOpen and sets isPass once check and
 * GetCanOp both pass.
 */
using UnityEngine;
using DG.Tweening;

public class zhuanPanGame_op : baseGuizi {
	private Transform btn1;
	private Transform btn2;
	private Transform btn3;
	private Transform btn4;
	private Transform btn5;
	public bool isPass;

	public Transform[] shangItem;
	public Transform[] xiaItem;
	public Transform[] ItemPosition;
	private bool canClick = true;//防止多次点击
	// Use this for initialization
	void Start () {
		btn1 = transform.Find("btn/1");
		btn2 = transform.Find("btn/2");
		btn3 = transform.Find("btn/3");
		btn4 = transform.Find("btn/4");
		btn5 = transform.Find("btn/5");

		NewEventInterface.AddOnEvent(btn1, Click, "onClick");
		NewEventInterface.AddOnEvent(btn2, Click, "onClick");
		NewEventInterface.AddOnEvent(btn3, Click, "onClick");
		NewEventInterface.AddOnEvent(btn4, Click, "onClick");
		NewEventInterface.AddOnEvent(btn5, Click, "onClick");
	}

	void Click(Transform tr) {
		if(isPass) {return;}
		if(!canClick) {return;}
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		canClick = false;
		if(tr == btn1) {
			change4(1);
		} else if(tr == btn2) {
			change4(2);
		} else if(tr == btn3) {
			change4(3);
		} else if(tr == btn4) {
			change4(4);
		} else if(tr == btn5) {
			change4(5);
		}
	}

	void change4(int index) {
		// Buttons are 1-based. Button 5 touches slots 4 and 5, so each row needs six entries and
		// ItemPosition needs twelve.
		index--;
		Transform st1 = shangItem[index];
		Transform st2 = shangItem[1 + index];
		Transform st3 = xiaItem[1 + index];
		Transform st4 = xiaItem[index];

		st1.DOLocalMove(ItemPosition[1+index].localPosition, 0.2f);
		st2.DOLocalMove(ItemPosition[7+index].localPosition, 0.2f);
		st3.DOLocalMove(ItemPosition[6+index].localPosition, 0.2f);
		st4.DOLocalMove(ItemPosition[0 + index].localPosition, 0.2f);

		shangItem[index] = st4;
		shangItem[1 + index] = st1;
		xiaItem[1 + index] = st2;
		xiaItem[index] = st3;
		// This Z-scale tween only serves as a 0.2 s delay matching the moves, and move runs from
		// its OnKill callback.
		st4.DOScaleZ(1, 0.2f).OnKill(()=> {
			move();
		});
	}

	//移动上排6个物块
	void move() {
		Transform st1 = shangItem[0];
		Transform st2 = shangItem[1];
		Transform st3 = shangItem[2];
		Transform st4 = shangItem[3];
		Transform st5 = shangItem[4];
		Transform st6 = shangItem[5];
		st1.DOLocalMove(ItemPosition[5].localPosition, 0.2f);
		st2.DOLocalMove(ItemPosition[0].localPosition, 0.2f);
		st3.DOLocalMove(ItemPosition[1].localPosition, 0.2f);
		st4.DOLocalMove(ItemPosition[2].localPosition, 0.2f);
		st5.DOLocalMove(ItemPosition[3].localPosition, 0.2f);
		st6.DOLocalMove(ItemPosition[4].localPosition, 0.2f);
		// Each tile shifts one slot left and the first wraps to the end, so the tile in slot 0
		// animates to position 5.
		shangItem = new Transform[] {st2, st3, st4, st5, st6, st1};
		canClick = true;
		if(check() && GetCanOp()) {
			onOpen();
			isPass = true;
		}
	}

	bool check() {
		print(123);
		for(int i = 0; i < shangItem.Length; i++) {
			print(shangItem[i].name);
			// Passes only when every top-row tile is named 7, 10, 12, 1, 4 or 6.
			if(shangItem[i].name == "7" || shangItem[i].name == "10" || shangItem[i].name == "12"
			   || shangItem[i].name == "1" || shangItem[i].name == "4" || shangItem[i].name == "6") {
				continue;
			} else {
				return false;
			}
		}
		return true;
	}
}
