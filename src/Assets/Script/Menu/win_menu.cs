/*
 * Runs the in-game menu: its four buttons, labeled from the game_menu table, resume, save and
 * resume, leave for the Loading scene, or save and quit.
 */
using UnityEngine;

public class win_menu : MonoBehaviour {

	[SerializeField]
	private gui_text label;
	[SerializeField]
	private gui_button2[] button;
	
	[SerializeField]
	private windows script_windows;
	
	[SerializeField]
	private sc_language language;
	
	[SerializeField]
	private sc_game script_game;
	
	private void Start () {
		
	}
	
	private void Update () {
		for (int i=0;i<button.Length;i++){
			button[i].text=language.game_menu.language[language.language].text[i];
			if (button[i].down_pressed){
				if (i==0)  {
					script_windows.ActivateWindow(false,0,0,false,true);
					}
				else if (i==1) {
					script_game.Save();
					script_windows.ActivateWindow(false,0,0,false,true);
				}
				else if (i==2) {Destroy(GameObject.Find("FightInfo"));Time.timeScale=1;PlayerPrefs.SetInt("LoadLevel",-1);Application.LoadLevel("Loading");}
				else if (i==3) {
					script_game.Save();
					Application.Quit();
				}	
			}
		}
	}
}
