/*
 * Shows an entrance's time limits: the entrance name, the allowed hour range and the allowed
 * weekdays, all read from the en_ fields of windows. OK closes every window.
 */
using UnityEngine;

public class win_timelimits : MonoBehaviour {
	[SerializeField] gui_button2 button_ok;
	[SerializeField] gui_text label_0;
	[SerializeField] gui_label info;
	[SerializeField] windows script_windows;
	[SerializeField] sc_language language;

	void Start () {
	}
	void Update () {
		// Builds the weekday list; days 0–5 are each followed by a comma, and day 6 is not.
		string info_week = "";//궓
		if(script_windows.en_limitweek[0] == true) {info_week += language.week.language[language.language].text[0] +",";}
		if(script_windows.en_limitweek[1] == true) {info_week += language.week.language[language.language].text[1] +",";}
		if(script_windows.en_limitweek[2] == true) {info_week += language.week.language[language.language].text[2] +",";}
		if(script_windows.en_limitweek[3] == true) {info_week += language.week.language[language.language].text[3] +",";}
		if(script_windows.en_limitweek[4] == true) {info_week += language.week.language[language.language].text[4] +",";}
		if(script_windows.en_limitweek[5] == true) {info_week += language.week.language[language.language].text[5] +",";}
		if(script_windows.en_limitweek[6] == true) {info_week += language.week.language[language.language].text[6];}
		label_0.text = language.entrance.language[language.language].text[script_windows.en_num] +
			language.other.language[language.language].text[20];//칰쮏 
		// en_limithour.x and .y are printed as whole hours followed by ":00", after texts 21 and
		// 22.
		info.text = language.other.language[language.language].text[21] +
			script_windows.en_limithour.x +":"+ "00" +" "+ language.other.language[language.language].text[22] +
				script_windows.en_limithour.y +":"+ "00" +" ("+
				info_week +")";
		if(button_ok.down_pressed) {
			script_windows.ActivateWindow(false, 0);
		}
	}
}
