/*
 * Shows a language-specific picture for the selected object and handles the return button. Start
 * looks up the child transforms, calls show, and then routes clicks on the return button to Click.
 * At level 122, Click destroys this panel; at any other level it asks the scene manager for the
 * previous panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class zhi1OBJCC : MonoBehaviour {
	private Transform btn_return;
	private Transform image;

	// Use this for initialization
	void Start () {
		btn_return = transform.Find("return");
		image = transform.Find("image");
		show();
		EventInterface.AddOnEvent(btn_return.gameObject, gameObject, "Click", "onClick");
	}

	//显示题板
	public void show() {
		GameObject obj = gameSceneManager.instance.GetSelectOBJ();
		if(obj != null && obj.name.Contains("L2_lianaiglzhi")) {
			string suffix;
			// Chinese variants map to _c, Japanese to _r and every other language to _u, so
			// L2_lianaiglzhi1 on a Japanese system loads rj/L2_lianaiglzhi1_r.
			switch (Application.systemLanguage)
			{
			case SystemLanguage.ChineseSimplified:
			case SystemLanguage.ChineseTraditional:
			case SystemLanguage.Chinese:
				suffix = "_c";
				break;
			case SystemLanguage.Japanese:
				suffix = "_r";
				break;
			default:
				suffix = "_u";
				break;
			}
			Sprite sprite = Resources.Load("rj/" + obj.name+suffix, typeof(Sprite)) as Sprite;
			if(sprite == null) {
				print("没有找到资源" + obj.name);
				return;
			}
			image = transform.Find("image");
			image.GetComponent<Image>().sprite = sprite;
			image.GetComponent<Image>().SetNativeSize();
		}
	}

	public void Click(GameObject go) {
		Transform tr = go.transform;
		if(tr == btn_return) {
			audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
			if(GameManager.cur_level == 122) {
				Destroy(gameObject);
			} else {
				gameSceneManager.instance.lastPanel(false);
			}
		}
	}
}
