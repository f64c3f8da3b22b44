using UnityEngine;

public class heidSUNZI : MonoBehaviour {

	/// <summary>
	/// Each enable schedules hiding this object 0.5 s later.
	/// </summary>
	void OnEnable()
	{
		timerManager.GetInstance ().addTimer (0.5f, hide);
	}
	void hide(int id,object obj)
	{
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
