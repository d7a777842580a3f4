using UnityEngine;

//The title menu: New game, Continue game, Language, Options, What's new, Exit
public class win_main_menu : MonoBehaviour {

	[SerializeField]
	private Transform[] panel; //0 menu, 1 question, 2 language, 3 options, 4 what's new
	[SerializeField]
	private gui_button2[] button;
	[SerializeField]
	private gui_label label_question;
	[SerializeField]
	private gui_button2 button_yes;
	[SerializeField]
	private gui_button2 button_no;
	[SerializeField]
	private gui_button2[] button_language;
	[SerializeField]
	private gui_slider[] slider;
	[SerializeField]
	private gui_button2 button_back;
	
	[SerializeField]
	private sc_language language;
	
	//the options: their keys and their texts in menu_options
	private string[] key = {"difficulty", "fight_scale", "music_volume", "quality", "grass", "interior", "interior_mans", "shadow"};
	/// <summary>
	/// key_text[i] is the menu_options text for key[i]. Slider k reads and writes key[k], so the
	/// slider order must match key.
	/// </summary>
	private int[] key_text = {15, 11, 5, 9, 10, 13, 12, 14};
	private int page;
	private int question;
	
	private void Start () {
		Open(0);
	}
	
	private void Update () {
		for (int i=0;i<button.Length;i++){
			// Buttons 0 to 4 take menu texts, and any later button takes game_menu text 3.
			if (i<5) button[i].text=language.menu.language[language.language].text[i];
			else button[i].text=language.game_menu.language[language.language].text[3];
			if (Pressed(button[i])){
				if (i==2) Open(2);
				else if (i==3) {
					// Each slider shows its saved value, or keeps its own value if none was saved.
					for (int k=0;k<slider.Length;k++) slider[k].value=PlayerPrefs.GetInt(key[k],slider[k].value);
					Open(3);
				}
				else if (i==4) Open(4);
				else {question=(i==5)?2:i; Open(1);}
			}
		}
		
		label_question.text=language.menu_question.language[language.language].text[question];
		button_yes.text=language.menu_button.language[language.language].text[0];
		button_no.text=language.menu_button.language[language.language].text[1];
		button_back.text=language.menu_button.language[language.language].text[2];
		if (Pressed(button_no)) Open(0);
		if (Pressed(button_yes)){
			if (question==0) NewGame();
			else if (question==1) LoadLevel(0);
			else Application.Quit();
		}
		
		for (int i=0;i<button_language.Length;i++){
			button_language[i].text=language.menu_language.language[language.language].text[i];
			if (Pressed(button_language[i])){
				PlayerPrefs.SetInt("language",i);
				language.language=i;
				Open(0);
			}
		}
		
		for (int i=0;i<slider.Length;i++) slider[i].text=" "+language.menu_options.language[language.language].text[key_text[i]];
		if (Pressed(button_back)){
			// Options are written only when leaving the options page with Back.
			if (page==3) for (int i=0;i<slider.Length;i++) PlayerPrefs.SetInt(key[i],slider[i].value);
			Open(0);
		}
	}
	
	//a hidden panel keeps its buttons' flags: they are cleared when read
	private bool Pressed (gui_button2 _button) {
		if (!_button.down_pressed) return false;
		_button.down_pressed=false;
		return true;
	}
	
	private void Open (int _page) {
		page=_page;
		for (int i=0;i<panel.Length;i++) panel[i].gameObject.SetActive(i==page);
		// Back is shown on the language, options and what's new pages only.
		button_back.gameObject.SetActive(page>=2);
	}
	
	//the old save is cleared (the keys of sc_game.ResetSave that the map reads): the map opens the new game window
	private void NewGame () {
		PlayerPrefs.SetInt("save",0);
		PlayerPrefs.SetInt("score",9);
		LoadLevel(0);
	}
	
	private void LoadLevel (int _level) {
		PlayerPrefs.SetInt("LoadLevel",_level);
		Application.LoadLevel("Loading");
	}
}
