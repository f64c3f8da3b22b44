using UnityEngine;

public class talkWithID : MonoBehaviour {
	public int talkID;
	/// <summary>
	/// When false, the talk shows once at Start. When true, it shows on every enable.
	/// </summary>
	public bool isEnableCall;
	// Use this for initialization
	void Start () {
		if (!isEnableCall) {
			GameManager.GetInstance ().showTalk (talkID, null);
		
		}
	
	}
	void OnEnable()
	{
		if (isEnableCall) {
			GameManager.GetInstance ().showTalk (talkID, null);
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
