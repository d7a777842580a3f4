/*
 * Runs the sleep screen. It shows the clock and the health, satiety and stamina bars, regenerates
 * health and stamina every 3 seconds, and ends when back is pressed or the weather clock reaches
 * end_time. Activate sets the clock speed to 10, finds the player's sc_man_new and computes
 * end_time from time_size. Ending resets time_size and clock speed 2, closes window 11, hides the
 * body, restores the player and saves.
 */
using UnityEngine;

public class win_sleep_time : MonoBehaviour {

	[SerializeField] gui_button2 button_back;
	[SerializeField] gui_label time;
	[SerializeField] gui_bar[] bar;
	[SerializeField] gui_text[] bar_label;
	[SerializeField] gui_health_restore[] bar_restore;
	[SerializeField] sc_language	language;
	[SerializeField] sc_weather	script_weather;
	[SerializeField] windows script_windows;
	[SerializeField] sc_body body;
	[SerializeField] sc_player script_player;
	[SerializeField] sc_man_new script_man;
	/// <summary>
	/// Sleep length in hours, written by win_sleep before Activate; 0 disables the automatic
	/// wake-up.
	/// </summary>
	[HideInInspector] public float time_size;
	/// <summary>
	/// Target clock as hour, minute and weekday, compared against script_weather.time.
	/// </summary>
	Vector3 end_time;
	float health_timer;
	void Start () {
	}
	void Update () {
		button_back.text = language.other.language[language.language].text[11];//軐쫛i
		time.text = language.time.language[language.language].text[(int) script_weather._time] +" "+
			script_weather.time.x +":"+ script_weather.time.y +" "+ language.week.language[language.language].text[(int) script_weather.time.z];
		for(int i = 0; i < bar.Length; i++) {
			bar_label[i].text = language.health.language[language.language].text[i];
		}
		// The health percent is 100 divided by max/health and then truncated; for example, 150 of
		// 200 gives 100 / 1.333 = 75.
		bar[0].text = ((int) (100f / ((float) script_player.script_man.health_max / (float) script_player.script_man.health))) +
			"/"+ 100;
		bar[0].count_1 = script_player.script_man.health;
		bar[0].count_0 = script_player.script_man.health_max;
		// Satiety and stamina are shown divided by 10.
		bar[1].text = script_player.satiety / 10 +"/"+ script_player.satiety_max / 10;
		bar[1].count_1 = script_player.satiety;
		bar[1].count_0 = script_player.satiety_max;
		bar[2].text = script_player.stamina / 10 +"/"+ script_player.stamina_max / 10;
		bar[2].count_1 = script_player.stamina;
		bar[2].count_0 = script_player.stamina_max;
		if(button_back.down_pressed || (time_size != 0 && script_weather.time == end_time)) {
			time_size = 0;
			script_weather.time_speed = 2;
			script_windows.ActivateWindow(false, 11, 1, true, true);
			body.gameObject.SetActive(false);
			script_player.player.gameObject.SetActive(true);
			script_man.attack = false;
			script_player.GetComponent<sc_game>().Save();
		}
		// Regeneration ticks once more than 3 seconds have built up, then the timer restarts at 0.
		health_timer += Time.deltaTime;
		if(health_timer > 3) {
			// Health regenerates only below half of max and only while satiety is above 0. Each
			// tick adds ceil(max/50), so a max of 120 gives ceil(2.4) = 3, capped at max.
			if(script_player.satiety > 0 && script_man.health < script_man.health_max / 2) {//롗블펎
				int health = (int) Mathf.Ceil(script_man.health_max / 50f);//훵헷
				script_man.health += health;//뗢 
				if(script_man.health > script_man.health_max) {
					script_man.health = script_man.health_max;
				}
			}
			// Stamina gains 30 per tick, capped at stamina_max.
			if(script_player.stamina < script_player.stamina_max) {//컊맕
				script_player.stamina += 30;
				if(script_player.stamina > script_player.stamina_max) {
					script_player.stamina = script_player.stamina_max;
				}
			}
			health_timer = 0;
		}
		// The health restore icon turns red while satiety is empty.
		if(script_player.satiety <= 0) {
			bar_restore[0].color = Color.red;//勒
		} else {
			bar_restore[0].color = Color.white;
		}
		// The health icon shows while any restore condition holds; the else test is the exact
		// negation, so it hides the icon otherwise.
		if(script_man.health < script_man.health_max / 2 || script_player.satiety <= 0 || 
		   script_player.health_add > 0 || script_player.medicament > 0) {
			if(bar_restore[0].enabled == false) {
				bar_restore[0].enabled = true;
			}
		} else {
			if(script_man.health >= script_man.health_max / 2 && script_player.satiety > 0 && 
			   script_player.health_add <= 0 && script_player.medicament <= 0) {
				if(bar_restore[0].enabled == true) {
					bar_restore[0].enabled = false;//혫
				}
			}
		}
		// The stamina icon shows only while stamina is below max.
		if(script_player.stamina < script_player.stamina_max) {//뿣겧롗
			if(bar_restore[2].enabled == false) {
				bar_restore[2].enabled = true;
			}
		} else {
			if(script_player.stamina >= script_player.stamina_max) {
				if(bar_restore[2].enabled == true) {
					bar_restore[2].enabled = false;//혫
				}
			}
		}
	}
	public void Activate() {
		script_player.enabled = true;
		script_weather.time_speed = 10;//싨줾 훻
		script_man = script_player.player.GetComponent<sc_man_new>();
		// Hours are added to x, and one wrap past 24 moves to the next weekday, with weekday 7
		// wrapping to 0. For example, 22:30 on day 6 plus 5 hours gives 27, which becomes 3:30 on
		// day 0.
		end_time = script_weather.time + new Vector3(time_size, 0, 0);//뜮
		if(end_time.x >= 24) {
			end_time = new Vector3(end_time.x - 24, end_time.y, end_time.z + 1);
		}
		if(end_time.z > 6) {
			end_time = new Vector3(end_time.x, end_time.y, 0);
		}
	}
}
