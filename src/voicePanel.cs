/*
 * Shows a volume panel with a music slider and an effects slider tied to audioManager. The sliders
 * load their values in Awake, and every change is pushed back through SetVolume. Close destroys
 * the panel at once, without an animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class voicePanel : MonoBehaviour {

	Transform close_btn1;
	Transform root;
	
	Transform slider_mainVoice;
	Transform effect_voice;
	
	void Awake()
	{
	
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1, 1, 1), 0.4f);
		close_btn1 = transform.Find ("root/close");
		slider_mainVoice = transform.Find ("root/mainVoice");
		effect_voice = transform.Find ("root/effectVoice");

		// true selects the main volume and false the effect volume, the same flags onSliderChang
		// passes to SetVolume.
		slider_mainVoice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(true);
		effect_voice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(false);


		EventInterface.AddOnEvent (close_btn1.gameObject,gameObject , "onClick", "onClick");
		EventInterface.AddOnEvent (slider_mainVoice.gameObject,gameObject , "onSliderChang", "onSliderChang");
		EventInterface.AddOnEvent (effect_voice.gameObject,gameObject , "onSliderChang", "onSliderChang");
	}
	
	public void onClick(GameObject go)
	{
		Transform tr = go.transform;
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if (tr == close_btn1) {
			Destroy(gameObject);
		}
	}
	public void onSliderChang(GameObject go)
	{
		Transform tr = go.transform;
		// Both sliders share this handler, and the sender's transform decides which volume is set.
		if (tr == slider_mainVoice) {
			
			float _v = slider_mainVoice.gameObject.GetComponent<Slider>().value;
			audioManager.GetInstance().SetVolume(_v,true);
		}
		else if (tr == effect_voice) {
			
			float _v = effect_voice.gameObject.GetComponent<Slider>().value;
			audioManager.GetInstance().SetVolume(_v,false);
		}
	}
	void Update()
	{
		
	}
}
