/*
 * Runs a confirmation dialog. Activate stores the request index in question_index and clears
 * question_pressed. OK raises question_pressed for the caller to act on; back or the background
 * only hides the dialog.
 */
using UnityEngine;

public class win_question : MonoBehaviour {


	[SerializeField]
	private gui_button2 button_backround;
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_label info;

	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	
	private int info_num;
	
	private void Start () {
		language=script_windows.language;
		
	}
	
	private void Update () {
		info.text=language.question.language[language.language].text[info_num];
		
		if (button_back.down_pressed || button_backround.down_pressed){
			gameObject.SetActive(false);
		}
		
		if (button_ok.down_pressed){
			// The OK press flag is cleared by hand here. The cancel paths never raise
			// question_pressed, so the caller sees no answer from them.
			button_ok.down_pressed=false;
			script_windows.question_pressed=true;
			gameObject.SetActive(false);
		}
	
	}

	public void Activate(int _index) {
		script_windows.question_index=_index;
		gameObject.SetActive(true);
		info_num=_index;
		script_windows.question_pressed=false;
	}

}
