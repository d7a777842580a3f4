/*
 * Runs the doctor payment window. It shows the price and the player's money; on OK with enough
 * money it deducts the price and calls the doctor's ActivateBody, and back closes it.
 */
using UnityEngine;

public class win_per : MonoBehaviour {

	[SerializeField]
	private gui_button2 button_back;
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_text label;
	[SerializeField]
	private gui_label label1;
	[SerializeField]
	private gui_label label2;
	[SerializeField]
	private gui_label money;
	[SerializeField]
	private gui_label info;
	
	/// <summary>
	/// Set in the inspector; the default of 0 makes OK always affordable and free.
	/// </summary>
	[SerializeField]
	private int price=0;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_player script_player;
	
	[SerializeField]
	private sc_language language;
	
	
	[SerializeField]
	private sc_doctor script_doctor;
	
	private void Start () {
	}
	
	private void Update () {
		label.text=language.doctor.language[language.language].text[0];
		//--------
		label1.text=language.other.language[language.language].text[4];
		label2.text=price.ToString();
		money.text=script_player.money.ToString();
		info.text=language.other_info.language[language.language].text[0];
		//------------------------------------------
		if (button_back.down_pressed) {
			script_windows.ActivateWindow(false,0,0,false,true);
			}
		// Each OK press with money at least equal to the price charges once, and the window stays
		// open afterwards.
		if (button_ok.down_pressed && script_player.money>=price){
			script_player.AddMoney(-price,true);
			script_doctor.ActivateBody();
		}
	}
}
