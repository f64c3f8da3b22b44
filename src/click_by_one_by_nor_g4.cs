/*
 * Runs the same ordered-click puzzle as click_by_one_by_nor_g3, with two differences. A click
 * counts only while the selected item is named "g4_liandao". Each accepted click shows the
 * button's "ani" child and blocks further clicks for half a second. A miss or the last answer
 * makes Click1 call init, which restarts from the first answer.
 */
using UnityEngine;
/// <summary>
/// 按照顺序点击
/// </summary>
public class click_by_one_by_nor_g4 : baseGuizi {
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
	/// <summary>
	/// Each accepted click clears this flag, and only Start and canClickInit set it back to true.
	/// </summary>
	public bool canClick;
	private bool isOver;
	void Start()
	{
		canClick = true;
		if (Answerstr != string.Empty)
		{
			answers= Answerstr.Split(',');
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
	void showAni(string btnName)
	{
		transform.Find("item/"+btnName+"/ani").gameObject.SetActive(true);
		// canClickInit is handed to the timer with 0.5, which releases the click lock after that
		// delay.
		timerManager.GetInstance ().addTimer (0.5f, canClickInit);
	}
	void canClickInit(int id,object obj)
	{
		canClick = true;
	}
	public void Click1(GameObject go)
	{
		GameObject useitem =	gameSceneManager.instance.GetSelectOBJ();
		if (useitem == null || useitem.name != "g4_liandao")
		{
			return;
		}
		if (isOver)
		{
			return;
		}
		if (!canClick)
		{
			return;
		}
		// The lock is taken before the answer is checked, so wrong clicks also have to wait out
		// the delay.
		canClick = false;
		showAni (go.name);
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if (go.name == "1") {
			if (check(go.name))
			{
				numb1++;
				return;
			}
			init();
		}
		else if (go.name == "2") {
			if (check(go.name))
			{
				numb2++;
				return;
			}
			init();
		}
		else if (go.name == "3") {
			if (check(go.name))
			{
				return;
			}
			init();
		}
		else if (go.name == "4") {
			if (check(go.name))
			{
				return;
			}
			init();
		}
		else if (go.name == "5") {
			if (check(go.name))
			{
				return;
			}
			init();
		}

		else if (go.name == "6") {
			
			if (check(go.name))
			{
				return;
			}
			init();
		}
		else if (go.name == "7") {
			
			if (check(go.name))
			{
				return;
			}
			init();
		}
		else if (go.name == "8") {
			if (check(go.name))
			{
				return;
			}

			init();
		}
		else if (go.name == "9") {
			
			if (check(go.name))
			{
				return;
			}
			init();
		}
		else if (go.name == "0") {
			
			if (check(go.name))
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
				// The last answer returns false, so init resets index. The order can be entered
				// again only when 結束了還可以繼續點 left isOver false.
				return false;
			}
			index++;
			return true;
		}
		return false;
	}
}
