/*
 * Runs the level-up screen for the player's man. It shows the level, the unspent points (score),
 * experience, and bars for health, power, accuracy and armor, and spends one point per press to
 * raise one of the first three stats. AddLevel grants points for a new level, plays a sound and
 * raises each stat once for free. OK copies the stats into clan 0's first unit, closes the window,
 * saves and stores score in PlayerPrefs.
 */
using UnityEngine;

public class win_level : MonoBehaviour {


	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_text label_level;
	[SerializeField]
	private gui_text label_score;
	[SerializeField]
	private gui_bar bar_level;
	[SerializeField]
	private gui_button2[] button_plus;
	[SerializeField]
	private gui_text[] label_plus;
	[SerializeField]
	private gui_bar[] bar_plus;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_game script_game;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_language language;
	
	private sc_player script_player;
	private sc_man_new script_man;
	
	private ClassGlobalUnit unit;
	
	private int armor;
	
	/// <summary>
	/// Unspent points; Activate overwrites this from the score preference when that key exists,
	/// otherwise the current value stays.
	/// </summary>
	public int score=1000;
	
	private void Start () {
		
	}
	
	private void Update () {
		// Nothing is drawn or handled until Activate has fetched script_man.
		if (script_man){
			//------------
			label_level.text=script_man.level+"-"+language.window_level.language[language.language].text[0];
			label_score.text=score.ToString()+"-"+language.window_level.language[language.language].text[1];
			
			bar_level.text=script_info.experience+"/"+script_info.experience_max;
			bar_level.count_0=script_info.experience_max;
			bar_level.count_1=script_info.experience;
			//------------
			label_plus[0].text=language.window_level.language[language.language].text[2];
			label_plus[1].text=language.window_level.language[language.language].text[3];
			label_plus[2].text=language.window_level.language[language.language].text[4];
			label_plus[3].text=language.window_level.language[language.language].text[5];
			//-----
			bar_plus[0].text=(script_man.health_max/10).ToString()+"/100";
			bar_plus[1].text=script_man.power.ToString()+"/100";
			bar_plus[2].text=script_man.accuracy.ToString()+"/100";
			bar_plus[3].text=((int)script_man.armor/5).ToString()+"/100";
			
			bar_plus[0].count_1=script_man.health_max;
			bar_plus[0].count_0=1000f;
			bar_plus[1].count_1=script_man.power;
			bar_plus[1].count_0=100f;
			bar_plus[2].count_1=script_man.accuracy;
			bar_plus[2].count_0=100f;
			bar_plus[3].count_1=script_man.armor;
			bar_plus[3].count_0=500f;
			//------
			ActivateButton();
			// At most one stat is raised per frame, and a point is spent only when the Add call
			// reports that the stat was still under its cap.
			if (button_plus[0].down_pressed){if (AddHealth(10)) score--;}
			else if (button_plus[1].down_pressed){if (AddPower(1)) score--;}
			else if (button_plus[2].down_pressed) if (AddAccuracy(1)) score--;
			if (button_ok.down_pressed){
				// Only level, health, power and accuracy are written back, and health takes
				// health_max.
				unit.level=script_man.level;
				unit.health=script_man.health_max;
				unit.power=script_man.power;
				unit.accuracy=script_man.accuracy;
				script_windows.ActivateWindow(false,0,0,false,true);
				script_game.Save();
				PlayerPrefs.SetInt("score",score);
				}
		}
	}
	
	public void Activate () {
		script_player=script_windows.script_player;
		script_man=script_player.script_man;
        unit = script_info.clan[0].units[0];
		// Points carry over between sessions through the score key that OK writes.
		if (PlayerPrefs.HasKey("score")) score=PlayerPrefs.GetInt("score");
	}
	
	/// <summary>
	/// Each raise button is on while its stat is below the cap and points remain, and off
	/// otherwise; the enabled checks avoid setting an unchanged flag.
	/// </summary>
	private void ActivateButton(){
		if (script_man.health_max<1000 && score>0 && !button_plus[0].enabled) button_plus[0].enabled=true;
		if (script_man.health_max>=1000 || score<=0){
			if (button_plus[0].enabled)  button_plus[0].enabled=false;
		}
		//---
		if (script_man.power<100 && score>0 && !button_plus[1].enabled) button_plus[1].enabled=true;
		if (script_man.power>=100 || score<=0){
			 if (button_plus[1].enabled) button_plus[1].enabled=false;
		}
		//---
		if (script_man.accuracy<100 && score>0 && !button_plus[2].enabled) button_plus[2].enabled=true;
		if (script_man.accuracy>=100 || score<=0){
			if (button_plus[2].enabled) button_plus[2].enabled=false;
		}
	}
	public void AddLevel () {
		script_man.level+=1;
		// Levels below 24 grant 9 points, level 24 grants 6 and later levels grant none; for
		// example, reaching level 5 adds 9.
		if (script_man.level<24) score+=9;
		else if (script_man.level==24) score+=6;
        
        GetComponent<AudioSource>().Play();
		// The free raises go through the same caps, so a capped stat is simply not raised.
		AddHealth(10);
		AddPower(1);
		AddAccuracy(1); 
        ActivateButton();
	}
	
	public bool AddHealth(int _num){
		bool temp_bool=false;
		// The cap is checked before adding, so health_max 995 becomes 1005; current health rises
		// by the same step.
		if (script_man.health_max<1000) {script_man.health+=_num;script_man.health_max+=_num;temp_bool=true;}
		return temp_bool;
	}
	public bool AddPower(int _num){
		bool temp_bool=false;
		if (script_man.power<100) {script_man.power+=_num;temp_bool=true;}
		return temp_bool;
	}
	public bool AddAccuracy(int _num){
		bool temp_bool=false;
		if (script_man.accuracy<100) {script_man.accuracy+=_num;temp_bool=true;}
		return temp_bool;
	}

}
