using UnityEngine;
using System.Collections.Generic;

public class windows : MonoBehaviour {
	//tr_
	[HideInInspector] public int tr_weapon, tr_level;// 뤣뷅
	/// <summary>
	/// True only in the frame the training OK button was pressed.
	/// </summary>
	[HideInInspector] public bool tr_fight;
	//en_
	[HideInInspector] public int en_num;//칰쮏
	[HideInInspector] public int en_money;
	[HideInInspector] public Vector2 en_limithour;//깑
	/// <summary>
	/// One flag per weekday 0–6, listed by win_timelimits.
	/// </summary>
	[HideInInspector] public bool[] en_limitweek = new bool[7];//궓핋
	[HideInInspector] public bool en_button, en_button_back;//럊 굻
	[HideInInspector] public int sh_num;//쫛
	[HideInInspector] public List<int> sh_objects = new List<int>();//쫛
	/// <summary>
	/// object_index is the selected item id and select_index its position in the list;
	/// select_object is raised by SelectObject on channel 0 and cleared by win_shop.
	/// </summary>
	[HideInInspector] public int object_index, select_index;//쫆 륲 	(win_shop, win_timelimits)
	[HideInInspector] public bool select_object;
	/// <summary>
	/// Same as above for SelectObject channel 1.
	/// </summary>
	[HideInInspector] public int object_index1, select_index1;//쫆 륲 	(win_shop, win_timelimits)
	[HideInInspector] public bool select_object1;
	[HideInInspector] public List<int> in_objects = new List<int>();
	[HideInInspector] public int list_index;
	[HideInInspector] public int question_index;
	[HideInInspector] public bool select_list;
	[HideInInspector] public bool question_pressed;
	public Transform[] window;
	public gui_button2[] button;
	public win_question question;
	public win_helpbox helpbox;
	public Transform man, input;
	public sc_language language;
	public sc_info script_info;
	public sc_game script_game;
	public sc_player script_player;
	public sc_man_new script_man;
	public win_addtoinventory script_addinv;
	public List<ClassGlobalMapUnit> global_unit_0 = new List<ClassGlobalMapUnit>();//뤳쮅 쒋
	public List<ClassGlobalMapUnit> global_unit_1 = new List<ClassGlobalMapUnit>();//좷!뤳쮅 

	void Start () {
		language = GameObject.Find("Language").GetComponent<sc_language>();
		if(script_player) {
			script_man = script_player.script_man;
		}
	}
	void Update () {
		// Only the first pressed button in this order acts each frame. Buttons 0, 1 and 4 clear
		// their down_pressed flag so the window is not reopened next frame, and null buttons are
		// skipped.
		if(button[0] && button[0].down_pressed) {
			button[0].down_pressed = false;
			ActivateWindow(true, 0);
		} else if((button[1] && button[1].down_pressed) || Input.GetKeyUp(KeyCode.I)) {
			if(button[1]) {
				button[1].down_pressed = false;
			}
			ActivateWindow(true, 5, 1, false, false);
		} else if(button[2] && button[2].down_pressed) {
			ActivateWindow(true, 8);
		} else if(button[3] && button[3].down_pressed) {
			ActivateWindow(true, 21);
		} else if(button[4] && button[4].down_pressed) {
			button[4].down_pressed = false;
			ActivateWindow(true, 24, 0, false, false);
		}
	}
	public void ActivateWindow(bool _active, int _num, int _time_scale = 0, bool _weather = false, bool _camera = true) {
		script_game.Pause(_active, _time_scale, _weather, _camera);
		// With _active false, window _num is hidden along with all the others, so closing any
		// index hides every window.
		for(int i = 0; i < window.Length; i++) {
			if(i == _num) {
				window[i].gameObject.SetActive(_active);
				if(_active == true) {
					// Only the first matching component in this chain gets Activate.
					if(window[i].GetComponent<win_level>()) {
						window[i].GetComponent<win_level>().Activate();
					} else if(window[i].GetComponent<win_training>()) {
						window[i].GetComponent<win_training>().Activate();
					} else if(window[i].GetComponent<win_entrance>()) {
						window[i].GetComponent<win_entrance>().Activate();
					} else if(window[i].GetComponent<win_shop>()) {
						window[i].GetComponent<win_shop>().Activate();
					} else if(window[i].GetComponent<win_sale>()) {
						window[i].GetComponent<win_sale>().Activate();
					} else if(window[i].GetComponent<win_inventory>()) {
						window[i].GetComponent<win_inventory>().Activate();
					} else if(window[i].GetComponent<win_sleep_time>()) {
						window[i].GetComponent<win_sleep_time>().Activate();
					} else if(window[i].GetComponent<win_inventory2>()) {
						window[i].GetComponent<win_inventory2>().Activate();
					} else if(window[i].GetComponent<win_fight_units>()) {
						window[i].GetComponent<win_fight_units>().Activate();
					} else if(window[i].GetComponent<win_bar>()) {
						window[i].GetComponent<win_bar>().Activate();
					} else if(window[i].GetComponent<win_shop_goods>()) {
						window[i].GetComponent<win_shop_goods>().Activate();
					} else if(window[i].GetComponent<win_map>()) {
						window[i].GetComponent<win_map>().Activate();
					} else if(window[i].GetComponent<win_home>()) {
						window[i].GetComponent<win_home>().Activate();
					} else if(window[i].GetComponent<win_fight_loss>()) {
						window[i].GetComponent<win_fight_loss>().Activate();
					} else if(window[i].GetComponent<win_fight_solders>()) {
						window[i].GetComponent<win_fight_solders>().Activate();
					}
				}
			} else {
				// Null entries are skipped when hiding other windows.
				if(window[i]) {
					window[i].gameObject.SetActive(false);
				}
			}
		}
	}
	public void AddLevel() {
		ActivateWindow(true, 0);
		// Opens window 0 first, so win_level.AddLevel runs on an active window; window 0 must
		// carry win_level.
		window[0].GetComponent<win_level>().AddLevel();
	}
	public void AddToInventory(int[] _objects) {
		// Does nothing when no win_addtoinventory is assigned.
		if(!script_addinv) { return; }
		script_addinv.AddToInventory(_objects);
	}
	public void SelectList(int _index) {
		list_index = _index;
		select_list = true;
	}
	/// <summary>
	/// _index picks channel 0 or 1, and other values do nothing. _object is clamped to the last
	/// entry, so 5 with 3 items becomes 2. An empty list selects id 0, and the flag is raised in
	/// every case.
	/// </summary>
	public void SelectObject(int _index, List<int> _objects, int _object) {
	        if(_index == 0) {
			if(_objects.Count > 0) {
				if(_object >= _objects.Count) {
					_object = _objects.Count - 1;
				}
				object_index = _objects[_object];
				select_index = _object;
			} else {
				object_index = 0; select_index = 0;
			}
			select_object = true;
		} else if(_index == 1) {
			if(_objects.Count > 0) {
				if(_object >= _objects.Count) {
					_object = _objects.Count - 1;
				}
				object_index1 = _objects[_object];
				select_index1 = _object;
			} else {
				object_index1 = 0; select_index1 = 0;
			}
			select_object1 = true;
		}
	}
	public void LoadLevel(int _level) {
		Time.timeScale = 1;
		// The target level goes into PlayerPrefs under "LoadLevel" before the "Loading" scene
		// loads, and timeScale is reset because it stays global across scenes.
		PlayerPrefs.SetInt("LoadLevel", _level);
		Application.LoadLevel("Loading");
	}
}
