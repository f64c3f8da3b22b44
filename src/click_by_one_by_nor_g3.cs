/*
 * Opens the puzzle when buttons named "0" to "9" are clicked in the order given by Answerstr, a
 * comma-separated list of digits. check compares each click with answers[index]. A match moves to
 * the next answer, and any other result makes Click1 call init, which starts again from the first
 * answer.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 按照顺序点击
/// </summary>
public class click_by_one_by_nor_g3 : baseGuizi {
	int numb1;
	int numb2;
	int numb3;
	int numb4;
	int numb5;
	int numb6;
	int numb7;
	int numb8;
	int numb9;
	int numb10;
	public string Answerstr;
	string nextNumb;
	int index;

	string[] answers;
	public bool 结束了还可以继续点;
	private bool isOver;
	void Start()
	{
		if (Answerstr != string.Empty)
		{
			// Clicks rely on this array, so Answerstr must be non-empty and hold only digits that
			// int.Parse can read.
			answers = Answerstr.Split(',');
			index = 0;
		}
	}
	void init()
	{
		index = 0;
		numb1 = 0;
		numb2 = 0;
		numb3 = 0;
		numb4 = 0;
		numb5 = 0;
		numb6 = 0;
		numb7 = 0;
		numb8 = 0;
		numb9 = 0;
		numb10 = 0;
	}
	void OnEnable()
	{
		if (isOver)
		{
			return;
		}
		init ();
	}
	public void Click1(GameObject go)
	{
		if (isOver)
		{
			return;
		}
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		string name = go.name;
		if (name == "1") {
			// OnKill runs when the tilt tween ends and turns the button back upright.
			go.transform.DOLocalRotate(new Vector3(0,0,-20),0.2f).OnKill(() =>
			{
				go.transform.DOLocalRotate(new Vector3(0,0,0),0.2f);
			});
			if (check(name))
			{
				numb1++;
				return;
			}
			init();
		}
		else if (name == "2") {
			go.transform.DOLocalRotate(new Vector3(0,0,12),0.2f).OnKill(() =>
			{
				go.transform.DOLocalRotate(new Vector3(0,0,0),0.2f);
			});
			if (check(name))
			{
				numb2++;
				return;
			}
			init();
		}
		else if (name == "3" || name == "4" || name == "5" || name == "6" || name == "7"
		         || name == "8" || name == "9" || name == "0") {
			if (check(name))
			{
				return;
			}
			init();
		}
	}
	bool check(string numb)
	{
		if (int.Parse (answers [index]) == int.Parse (numb))
		{
			if (index == answers.Length-1)
			{
				print(11);
				if (GetCanOp())
				{
					onOpen();
					if (!结束了还可以继续点)
					{
						isOver = true;
					}
				}
				// On the last answer this returns false, so Click1 calls init and the order can be
				// entered again. With answer "1,2", the clicks 1, 1, 2 fail: the second 1 resets,
				// and 2 then does not match the first answer.
				return false;
			}
			index++;
			return true;
		}
		return false;
	}
}
