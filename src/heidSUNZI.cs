using UnityEngine;

public class heidSUNZI : MonoBehaviour {

	void OnEnable()
	{
		timerManager.GetInstance ().addTimer (0.5f, heid);
	}
	void heid(int id,object obj)
	{
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
