/*
 * Shows a help message chosen by Activate, redraws it every frame in the current language, and
 * hides itself when the back button or the background is pressed.
 */
using UnityEngine;

public class win_helpbox : MonoBehaviour {
	
	
	
	[SerializeField]
	private gui_button2 button_backround;
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_label info;
	
	[SerializeField]
	private sc_language language;
	
	
	
	private int info_num;
	
	private void Start () {

			
	}
	
	private void Update () {
	// The text is re-read every frame, so a language switch takes effect while the box is open.
	info.text=language.helpbox.language[language.language].text[info_num];
		if (button_back.down_pressed || button_backround.down_pressed){
			gameObject.SetActive(false);
		}
		
	}
	
	public void Activate(int _index) {
		gameObject.SetActive(true);
		info_num=_index;
	}

}
