/*
 * Holds one battle between two sides. Every 2 seconds while unpaused, Fight passes both sides to
 * GlobalFight, recounts troops and calls EndFight. End restores every participant and destroys
 * this object. Update keeps the screen rectangles for a label that OnGUI draws only if the camera
 * was within 100 at the last check.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class sc_global_fight : MonoBehaviour {
	/// <summary>
	/// units1/units2 go to GlobalFight and the label; units_all_1/units_all_2 are the units End
	/// restores.
	/// </summary>
	public List<sc_global_unit> units1 = new List<sc_global_unit> ();
	public List<sc_global_unit> units2 = new List<sc_global_unit> ();
	public List<sc_global_unit> units_all_1 = new List<sc_global_unit> ();
	public List<sc_global_unit> units_all_2 = new List<sc_global_unit> ();
	[SerializeField]
	private Texture2D back_round;
	[SerializeField]
	private Texture2D fon;
	[SerializeField]
	private GUIStyle gui_style;
	private Rect rect;
	private Rect rect_fon;
	private float size;
	private int units_count_1 = 0;
	private int units_count_2 = 0;
	private bool draw_name = false;
	private sc_global_game script_game;
	private sc_info script_info;

	private float camera_timer = 0f;
	private float camera_timer_max = 0f;

	// Use this for initialization
	void Start () {
		script_game = GameObject.Find ("GlobalGame").GetComponent<sc_global_game> ();
		script_info = GameObject.Find ("Info").GetComponent<sc_info> ();
		Invoke ("Fight",2f);

		InCamera ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!script_game.pause) {
			Vector3 pos = Camera.main.WorldToScreenPoint (transform.position + new Vector3 (0, 0, 0));
						// Integer division: a 1920x1080 screen gives (1920+1080)/100 = 30 pixels.
						size = (Screen.width + Screen.height)/100;
						// Screen y is flipped because GUI coordinates start at the top.
						rect = new Rect (pos.x - size / 2f, Screen.height - (pos.y + size / 2f), size, size);
						// The background rises above the battle, one 1.4-size row per listed unit
						// plus two.
						rect_fon = new Rect (pos.x - size * 10f / 2f, Screen.height - pos.y - (units1.Count + units2.Count + 2) * size * 1.4f, size * 10f, (units1.Count + units2.Count + 2) * size * 1.4f);
			camera_timer+=Time.deltaTime;
			if(camera_timer>camera_timer_max){
				InCamera();
			}
		}

	}

	private void Fight() {
		// Rescheduling before the pause check keeps the tick alive through pauses.
		Invoke ("Fight",2f);
		if (script_game.pause) {
			return;
		}
		script_game.GlobalFight (units1, units2);
						ColculateUnits();
						script_game.EndFight (units1, units2, units_all_1, units_all_2,transform,false);
		
	}

	public void ColculateUnits(){
		units_count_1 = 0;
		units_count_2 = 0;
		for (int i = 0; i < units1.Count; i++) {
			units_count_1+=units1[i].global_unit.unit_count;
		}
		for (int i = 0; i < units2.Count; i++) {
			units_count_2+=units2[i].global_unit.unit_count;
		}
	}

	public void End(){
		for (int i = 0; i < units_all_1.Count; i++) {
			units_all_1[i].ActivateComponents(true);
			units_all_1[i].FightFalse();
		}
		for (int i = 0; i < units_all_2.Count; i++) {
			units_all_2[i].ActivateComponents(true);
			units_all_2[i].FightFalse();
		}
		Destroy (gameObject);
	}

	private void InCamera(){
		float d = Vector3.Distance (transform.position, script_game._camera.position);
		if(d<100f){
			draw_name = true;
		}else{
			draw_name = false;
		}
		camera_timer = 0f;
		// The next check waits one second per 100 distance, capped at 10: 350 away waits 3.5
		// seconds.
		camera_timer_max = d / 100f;
		if (camera_timer_max > 10) {
				camera_timer_max = 10;
		}
	}

	void OnGUI(){
		if (!script_game.pause && draw_name) {
			Vector3 pos = Camera.main.transform.InverseTransformPoint (transform.position + new Vector3 (0, 0, 0));
			gui_style.fontSize = (int)(size/1.5f);
						// Positive camera-space z means in front; nothing is drawn behind the
						// camera.
						if (pos.z > 0) {
				if (back_round) {
					GUI.DrawTexture(rect,back_round);
				}

				if (fon) {
					GUI.DrawTexture(rect_fon,fon);
				}

				float step = Screen.height / 20;
				for(int i = 0; i < units1.Count; i++){
					gui_style.normal.textColor = new Color(units1[i].color.r,units1[i].color.g,units1[i].color.b);
					string _text = script_game.language.unit_name.language[script_game.language.language].text[units1[i].global_unit.name_index];
					DrawText(new Vector2(rect.center.x,rect.center.y- size * 2f - i * size),_text+" ("+units1[i].global_unit.unit_count+")");
				}
				gui_style.normal.textColor = new Color(0f,250f,0f);
				// Totals show side 2's count first, between the two name lists.
				DrawText(new Vector2(rect.center.x,rect.center.y- size * 2f - units1.Count * size),"("+units_count_2+") VS ("+units_count_1+")");
				for(int i = 0; i < units2.Count; i++){
					gui_style.normal.textColor = new Color(units2[i].color.r,units2[i].color.g,units2[i].color.b);
					string _text = script_game.language.unit_name.language[script_game.language.language].text[units2[i].global_unit.name_index];
					DrawText(new Vector2(rect.center.x,rect.center.y- size * 3f - units1.Count * size - i * size),_text+" ("+units2[i].global_unit.unit_count+")");
				}
			}
		}
	}

	private void DrawText(Vector2 _position,string _text){
		GUI.color = Color.black;
		// A black copy offset 2 pixels up-left acts as a shadow under the white text.
		GUI.Label(new Rect(_position.x-2,_position.y-2,0,0),_text,gui_style);
		GUI.color = Color.white;
		GUI.Label(new Rect(_position.x,_position.y,0,0),_text,gui_style);
	}
}
