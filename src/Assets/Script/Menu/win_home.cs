/*
 * Drives the home menu. Each frame it labels the buttons from the home text table and passes
 * presses to the shared windows controller as window switches. Activate disables the third button
 * once the stored max_inventory preference equals 18.
 */
using UnityEngine;

public class win_home : MonoBehaviour {

	
	
	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_text label;
	[SerializeField]
	private gui_button2[] button;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	
	private void Start () {
		
	}
	
	private void Update () {
		label.text=language.other.language[language.language].text[10];
		if (button_back.down_pressed) script_windows.ActivateWindow(false,0,0,false,true);
		for (int i=0;i<button.Length;i++){
			button[i].text=language.home.language[language.language].text[i];
			if (button[i].down_pressed){
				if (i==0) script_windows.ActivateWindow(true,10,0,false,true);
				if (i==1) script_windows.ActivateWindow(true,12,0,false,true);
				if (i==2){
					// Only this branch clears the press flag by hand; the first two branches leave
					// it set.
					script_windows.ActivateWindow(true,25,0,false,true);button[i].down_pressed=false;}
				}
			}
		}
		
	public void Activate() {
		  if (PlayerPrefs.GetInt("max_inventory")==18) button[2].enabled=false;
		}
}
