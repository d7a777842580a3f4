/*
 * Runs one battle or town scene: it spawns soldiers and the player from clan data, plays combat
 * and arrow sounds, fires and aims arrows, and handles pause, saving and the grass, tree and
 * interior quality settings. Update drives several timed jobs each frame: the help message queue,
 * the "saved" label, the day/night music crossfade, the death fade and the staged clearing of
 * units after Restart. Restart sets the restart flag, Update then destroys one unit and one corpse
 * at a time, and RestartClear runs once both lists are empty and asks the fight script to bring
 * new units. Player stats live in PlayerPrefs under the same keys that ResetSave and Save write.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class sc_game : MonoBehaviour
{
    //Team
    public ClassTransformList[] team_units;
    public ClassTransformList[] team_siege;
	
	//Sound
	public AudioClip[] sound_step_default;
	public AudioClip[] sound_step_metal;
	public AudioClip[] sound_step_wood;
	public AudioClip[] sound_step_water;
	
	public AudioClip[] sound_man_attack;
	public AudioClip[] sound_woman_attack;
	
	public AudioClip[] sound_man_death;
	public AudioClip[] sound_woman_death;
	public AudioClip[] sound_horse_death;
	
	public AudioClip[] sound_man_damage;
	public AudioClip[] sound_woman_damage;
	
	public AudioClip[] sound_hit_shield;
	public AudioClip[] sound_destroy_shield;
	
	public AudioClip[] sound_weapon_select;

	
	public AudioClip[] sound_release_bow;
	public AudioClip[] sound_shot_bow;
	public AudioClip[] sound_arrow_hit_target;

	
	public AudioClip[] sound_catapult_shoot;
	public AudioClip[] sound_stone_impact;
	
	public ClassAudioClip[] sound_shield_damage;
	public ClassAudioClip[] sound_damage;
	public ClassAudioClip[] sound_weapon_hit;
	
	//Objects
	public Transform[] destroy_shields;
	public Transform[] arrow;
	public Transform[] grass;
	public Transform[] trees;
	public Transform[] interior;
	public Transform[] other_objects;
	
	//Texture
	public Texture2D[] textures;
	public Color[] color_hair;
	
	public bool pause;
	public bool navmesh;
	
	//Player
	public	int team_player;
	public	Transform man;
	public	Transform player;
	public	Transform _camera;
	public	Transform input;
	public	Transform input_child;
	public	Transform target_point;
	/// <summary>
	/// Live soldiers; Update empties this list during a restart, removing one per frame.
	/// </summary>
	public	List<Transform> units = new List<Transform>();
	public	List<Transform> siege = new List<Transform>();
	
	public	List<Transform> death_units = new List<Transform>();
	
	public	List<Transform> bandits = new List<Transform>();
	public	List<Transform> animals = new List<Transform>();
	
	public	Transform gate;
	
	public	gui_button but_exit;
	public	gui_label lab_gameover;
	
	/// <summary>
	/// Messages waiting on screen; Update drops the oldest every 3 seconds.
	/// </summary>
	public	List<string> help_text = new List<string>();
	
	public	int health_distance = 10;
	
	public	LayerMask layer_mask_kick;
	
	//Private
	private Vector3 invoke_pos_0;
	private int player_team;
	
	//Public
	public bool draw_health;
	public bool draw_timer;
	public bool add_money_kill;
	public bool restart;
	/// <summary>
	/// time.x is read as the hour when choosing between the day and night music.
	/// </summary>
	public Vector3 time;
	
	//Auido
	private AudioSource audio_source;
	/// <summary>
	/// The clip the music should be playing; Update fades the source out, swaps to this clip, then
	/// fades back in.
	/// </summary>
	private AudioClip temp_sound;
	[SerializeField]
	private AudioClip sound_day;
	[SerializeField]
	private AudioClip sound_night;
	[SerializeField]
	private RuntimeAnimatorController controller;
	
	[SerializeField]
	private Light light;
	
	[SerializeField]
	private AudioSource sound;
	
	//Script
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private sc_weather script_weather;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private gui_label label_saved;
	public sc_fight_info script_fight;
	public sc_fight scrip_fight;
	
	[HideInInspector]
	public sc_player script_player;
	
	[SerializeField]
	private GUIStyle gui_style_0;
	
	private gui_label lab_death_effect;

	private bool saved;
	private bool death_effect;

	private float help_timer;
	private float saved_timer;
	private float timer;
	
	/// <summary>
	/// Counts frames while restart is set; at 1 or more it does one clearing step and goes back to
	/// 0, so clearing happens every frame.
	/// </summary>
	private int restart_timer;
	
	void Start () 
	{
		if(GameObject.Find("Language"))
		{
			language = GameObject.Find("Language").GetComponent<sc_language>();
		}
		
		// A child named "death_effect" carrying a gui_label must exist, or this throws.
		lab_death_effect = transform.FindChild("death_effect").GetComponent<gui_label>();

		if(label_saved)
		{
			label_saved.text = language.other.language[language.language].text[17];
		}
		
		script_player = GetComponent<sc_player>();
		
		ActivateGrass();
		ActivateTrees();

		// The interior is built one second after the scene starts, not in the same frame as the
		// rest.
		Invoke("ActivateInterior", 1);
		
		ActivateOtherObjects();
		
		AddAudioSource();
		LoadLight();
	}
	
	void Update ()
	{
		if(but_exit && but_exit.pressed)
		{
			PlayerPrefs.SetInt("LoadLevel", 0);
			Application.LoadLevel("Loading");
		}
		
		// The timer runs only while messages are queued, so each message stays about 3 s, and the
		// next one gets a fresh 3 s.
		if(help_text.Count > 0)
		{
			help_timer += Time.deltaTime;
			
			if(help_timer > 3)
			{
				help_text.RemoveAt(0);
				
				help_timer = 0;
			}
		}
		
		if(saved)
		{
			saved_timer += Time.deltaTime;
			
			if(saved_timer > 3)
			{
				label_saved.enabled = false;
				
				saved = false;
				saved_timer = 0;
			}
		}
		
		// Crossfade at 0.5 per second: from full volume the old clip reaches 0 after 2 s, then the
		// new clip starts at 0 and reaches 1 after 2 more seconds. At startup the source has no
		// clip, so the first clip also starts only after this fade-down.
		if(audio_source)
		{
			if(temp_sound != audio_source.clip)
			{
				audio_source.volume -= 0.5f * Time.deltaTime;
				
				if(audio_source.volume <= 0)
				{
					audio_source.volume = 0;
					audio_source.clip = temp_sound;
					audio_source.Play();
				}
			}
			else
			{
				if(audio_source.volume < 1)
				{
					audio_source.volume += 0.5f * Time.deltaTime;
				
					if(audio_source.volume >= 1)
					{
						audio_source.volume = 1;
					}
				}
			}
		}
		
		// The overlay grows by 1 alpha per second of scaled time, and only while the time scale is
		// not 1.
		if(death_effect && lab_death_effect.alpha < 1 && Time.timeScale != 1)
		{
			lab_death_effect.alpha += 1f * Time.deltaTime;
		}
		
		if(draw_timer)
		{
			timer += Time.deltaTime;
		}
		
		// Each unit takes two frames: one frame calls Destroy, and on the next Unity reports the
		// destroyed object as null, so it is removed from the list. Corpses are cleared in step
		// with the units.
		if(restart)
		{
			restart_timer ++;
			
			if(restart_timer >= 1)
			{
				if(units.Count > 0)
				{
					if(units[0])
					{
						Destroy(units[0].gameObject);
						
						// The horse a soldier rides is destroyed with him.
						if(units[0].GetComponent<sc_man_new>().script_horse)
						{
							Destroy(units[0].GetComponent<sc_man_new>().script_horse.gameObject);
						}
					}
					else
					{
						units.RemoveAt(0);
					}
				}
				
				if(death_units.Count > 0)
				{
					if(death_units[0])
					{
						Destroy(death_units[0].gameObject);
					}
					else
					{
						death_units.RemoveAt(0);
					}
				}
				
				if(units.Count <= 0 && death_units.Count <= 0)
				{
					RestartClear();
				}
				
				restart_timer = 0;
			}
		}
	}
	
	/// <summary>
	/// Spawns one soldier. With a null _unit the unit type comes from clan _clan, entry _type. The
	/// body model is picked at random from armor slot 1. A player gets at least 5 health and takes
	/// over the controls and camera; everyone else gets a bot script.
	/// </summary>
	public Transform CreateUnit(ClassGlobalUnit _unit, int _clan, int _type, Vector3 _pos, Vector3 _rot, bool _player, int _team)
	{
		if(_unit == null)
		{
			_unit = script_info.clan[_clan].units[_type];
		}
		
		int body_ran = _unit.armor[1].value[UnityEngine.Random.Range(0, _unit.armor[1].value.Length)];
		
		// A rolled body of 0 is replaced by object 100.
		if(body_ran == 0)
		{
			body_ran = 100;
		}
		
		Transform ob = null;
		
		// A prefab missing from the list is loaded from Resources by its name and stored back, so
		// later spawns of this body skip the load.
		if(script_info.objects[body_ran].objects[0])
        {
			ob = Instantiate(script_info.objects[body_ran].objects[0], _pos, Quaternion.Euler(_rot)) as Transform;
        }
        else
        {
            Transform prefab = Resources.Load(script_info.objects[body_ran].objects_name[0], typeof(Transform)) as Transform;
            ob = Instantiate(prefab) as Transform;
            
            script_info.objects[body_ran].objects[0] = prefab;
            
            // This path instantiates without a pose, so position and rotation are set afterwards.
            ob.position = _pos;
		    ob.eulerAngles = _rot;
        }
		
		sc_man_new script;
		
		if(ob.GetComponent<sc_man_new>())
		{
			script = ob.GetComponent<sc_man_new>();
		}
		else
		{
			script = ob.gameObject.AddComponent<sc_man_new>();
		}
		
		script.script_game = this;
		
		script.script_info = script_info;
		script.body_random = body_ran;
		
		if(_unit != null)
		{
			script.unit = _unit;
		}
		else
		{
			script.unit = script_info.clan[_clan].units[_type];
		}
		
		script.team = _team;
		script.health = script.unit.health;
		
		// The player reference is replaced here, so CreatePlayer has to keep the old one before
		// calling this.
		if(_player)
		{
			player = ob;
			script.player = true;
			
			if(script.health < 5)
			{
				script.health = 5;
			}
			
			script_player.SetPlayer(ob);
			input_child.gameObject.SetActive(true); // the controls hidden at a death come back with the player
			
			player_team = script.team;
			
			_camera.eulerAngles = _rot;
		}
		else
		{
			sc_bot_new script_bot = ob.gameObject.AddComponent<sc_bot_new>();
			script_bot.script_game = this;
		}
		
		return ob;
	}
	
	public void DeleteUnit(Transform _unit)
	{
		units.Remove(_unit);
		Destroy(_unit.gameObject);
	}
	
	/// <summary>
	/// Swaps the player's body for a new unit at the same pose and team. The wanted state carries
	/// over, and the old body is then removed from units and destroyed.
	/// </summary>
	public void CreatePlayer(ClassGlobalUnit _player)
	{
		Transform temp_player = player;
		
		Transform ob = CreateUnit(_player, 0, 0, player.position, player.eulerAngles, true, team_player);
		
		sc_man_new script_temp = temp_player.GetComponent<sc_man_new>();
		sc_man_new script = ob.GetComponent<sc_man_new>();
		
		script.wanted = script_temp.wanted;
		script.wanted_timer = script_temp.wanted_timer;
		
		DeleteUnit(temp_player);
		input_child.gameObject.SetActive(true);
	}

	private void TargetAdd(Transform _man)
	{
	}
	
	/// <summary>
	/// Text size scales with the screen: on 1920x1080, f_temp is 30, so a _font_size of 0.5 gives
	/// size 15. Only style 0 is mapped.
	/// </summary>
	public void DrawText(Vector2 _position, string _text, int _gui_style, float _font_size)
	{
		float f_temp = (Screen.width + Screen.height) * 0.01f;
		
		GUIStyle gui_style = null;
		
		if(_gui_style == 0)
		{
			gui_style = gui_style_0;
		}
		
		gui_style.fontSize = (int)(_font_size * f_temp);
		
		// A black copy is drawn first, offset up and left by f_temp/10 (3 px at 1920x1080), so the
		// white text drawn over it looks shadowed.
		GUI.color = Color.black;
		GUI.Label(new Rect(_position.x - f_temp/10f, _position.y - f_temp/10f, 100, 100), _text, gui_style);
		
		GUI.color = Color.white;
		GUI.Label(new Rect(_position.x, _position.y, 100, 100), _text, gui_style);
	}
	
	/// <summary>
	/// The sound follows half a second later. A second call within that time moves both pending
	/// sounds to the newer position, because there is only one stored position.
	/// </summary>
	public void Attack(Vector3 _position)
	{
		invoke_pos_0 = _position;
		
		Invoke("InvokeAttack", 0.5f);
	}
	
	public void InvokeAttack()
	{
		Debug.Log("attack");
		AudioSource.PlayClipAtPoint(sound_man_attack[UnityEngine.Random.Range(0, sound_man_attack.Length)], invoke_pos_0, 0.8f);
	}
	
	/// <summary>
	/// Returns false when stamina is 0 or less; otherwise it spends 1 stamina and allows the
	/// attack.
	/// </summary>
	public bool PlayerAttack()
	{
		bool b = true;
		
		if(script_player.stamina <= 0)
		{
			b = false;
		}
		else
		{
			script_player.AddStamina(-1);
		}
		
		return b;
	}
	
	public void Death(Vector3 _position)
	{
		AudioSource.PlayClipAtPoint(sound_man_death[UnityEngine.Random.Range(0, sound_man_death.Length)], _position, 1);
	}
	
	public void HitShield(Vector3 _position)
	{
		AudioSource.PlayClipAtPoint(sound_hit_shield[UnityEngine.Random.Range(0, sound_hit_shield.Length)], _position, 1);
	}
	
	public void WeaponSelect(Vector3 _position)
	{
		AudioSource.PlayClipAtPoint(sound_weapon_select[UnityEngine.Random.Range(0, sound_weapon_select.Length)], _position, 1);
	}

	//Arrows
	public void AttackArcher(sc_man_new _man, Vector3 _position, Vector3 _rotation, int _power, int _metkost, int _arrow = 0)
	{
		// The spread in degrees shrinks with accuracy: 0 gives ±2°, 50 gives ±1°, 100 gives none.
		// The random offset is added to pitch and yaw after spawning.
		float f_metkost = 2f - _metkost * 0.02f;
		
		sc_arrow script;
		Transform ob = Instantiate(arrow[_arrow], _position, Quaternion.Euler(_rotation)) as Transform;
		script = ob.GetComponent<sc_arrow>();
		script.root = _man;
		script.power = _power;
		ob.localEulerAngles += new Vector3(UnityEngine.Random.Range(-f_metkost, f_metkost), UnityEngine.Random.Range(-f_metkost, f_metkost), 0);
	}

	/// <summary>
	/// Works like AttackArcher but with no owner, and it plays the bow shot sound at the muzzle.
	/// </summary>
	public void AttackTowerArrow(int _arrow, Vector3 _position, Vector3 _rotation, int _power, int _metkost)
	{
		float f_metkost = 2f - _metkost * 0.02f;
		
		sc_arrow script;
		Transform ob = Instantiate(arrow[_arrow], _position, Quaternion.Euler(_rotation)) as Transform;
		script = ob.GetComponent<sc_arrow>();
		script.power = _power;
		ob.localEulerAngles += new Vector3(UnityEngine.Random.Range(-f_metkost, f_metkost), UnityEngine.Random.Range(-f_metkost, f_metkost), 0);
		
		AudioSource.PlayClipAtPoint(sound_shot_bow[UnityEngine.Random.Range(0, sound_shot_bow.Length)], _position, 1);
	}

	/// <summary>
	/// Returns an aim point raised above the target to make up for the arrow's drop, or with _angle
	/// set, the Euler rotation that looks at that point from _position1.
	/// </summary>
	public Vector3 CalcArrow(Vector3 _position1, Vector3 _position2, bool _angle = false)
	{
		Vector3 g_pos = Vector3.zero;
		
		float f_dist = Vector3.Distance(_position1, _position2);
		
		float f_h = _position2.y - _position1.y;
		
		float y_temp = f_h * f_h/1800f;
		// The lift grows with the square of the distance: at 30 m it is 900/870 ≈ 1.03, so the aim
		// point sits about 2.53 above the target.
		float x_temp = f_dist * f_dist/870f;
		
		// A target more than 15 above the shooter raises the lift (20 up gives ×1.049). One more
		// than 5 below lowers it (45 down gives ÷1.1).
		if(f_h > 15)
		{
			x_temp *= 1+Mathf.Abs(f_h)/410f;
		}
		
		if(f_h < -5)
		{
			x_temp /= 1+Mathf.Abs(f_h)/450f;
		}
		
		g_pos = _position2 + new Vector3(0, 1.5f + x_temp, 0);
		
		if(_angle)
		{
			g_pos = Quaternion.LookRotation(g_pos - _position1).eulerAngles;
		}
		
		return g_pos;
	}
	
	//Other
	public void DestroyShield(Transform _shield)
	{
		// The shield's mesh at root/root/default is detached before the shield is destroyed, so it
		// survives and can be blown apart.
		AudioSource.PlayClipAtPoint(sound_destroy_shield[UnityEngine.Random.Range(0, sound_destroy_shield.Length)], _shield.position, 1);
		
		Transform ob_ex = _shield.FindChild("root").FindChild("root").FindChild("default");
		ob_ex.parent = null;
		ob_ex.tag = "Exploder";
		
		Destroy(_shield.gameObject);
		
		// Destroy takes effect at the end of the frame, so _shield can still give its forward
		// direction here. A scene object named "Exploder" must exist.
		GameObject.Find("Exploder").GetComponent<Exploder.ExploderObject>().DestroyObject(ob_ex.gameObject, _shield.TransformDirection(Vector3.forward));
	}
	
	/// <summary>
	/// Only the player's hits count. A bullet within 0.7 of the target's "point" child gets a score
	/// of 0 to 10 and experience that rises with shot distance and falls with miss distance.
	/// </summary>
	public void HitTarget(Transform _man, Transform _bullet, Transform _hit)
	{
		if(_man.GetComponent<sc_man_new>().player)
		{
			Transform point = _hit.FindChild("point");
			
			float f_dist = Vector3.Distance(_man.position, _hit.position);
			
			if(point)
			{
				float bullet_distance = Vector3.Distance(point.position, _bullet.position);
				
				if(bullet_distance < 0.7f)
				{
					// For example, a miss of 0.35 gives 10 − 5 = 5, and a dead-centre hit gives
					// 10.
					int i_temp = 10 - (int)(10/0.7f * bullet_distance);
					
					// A 20 m shot that misses by 0.35 earns (int)(20 / 2.05 / 2) = 4 experience.
					AddExperience((int)(f_dist/(1 + bullet_distance * 3)/2));
					
					AddHelp(i_temp.ToString());
				}
			}
			
			AudioSource.PlayClipAtPoint(sound_arrow_hit_target[UnityEngine.Random.Range(0, sound_arrow_hit_target.Length)], _bullet.position, 1);
		}
	}
	
	//Other
	public int CalculateArmor(ClassGlobalUnit _unit, bool _weapon)
	{
		// Adds info[0] of the item in the first value of each armor slot. Only slots 0–2 count
		// unless _weapon is set.
		float f_temp = 0;
		
		for(int i=0; i<_unit.armor.Length; i++)
		{
			if(_weapon || i < 3)
			{
				f_temp += script_info.objects[_unit.armor[i].value[0]].info[0];
			}
		}
		
		return (int)f_temp;
	}

	//Player
	public void AddExperience(int _num)
	{
		script_player.AddExperience(_num);
	}
	
	public void AddToInventory(int[] _objects)
	{
		if(!script_windows)
		{
			return;
		}
		
		script_windows.AddToInventory(_objects);
	}
	
	public void AddToInventoryDeath(int _object)
	{
		// An item drops one time in three (the roll is 0, 1 or 2). Object 0 never drops.
		int i_temp = UnityEngine.Random.Range(0, 3);
		
		if(_object == 0 || i_temp != 0)
		{
			return;
		}
		
		int[] i_temp_array = {_object};
		AddToInventory(i_temp_array);
	}
	
	/// <summary>
	/// The controls are hidden here and come back when CreateUnit makes a new player.
	/// </summary>
	public void PlayerDeath()
	{
		script_player.PlayerDeath();
		
		input_child.gameObject.SetActive(false);
	}
	
	public void RestartGame()
	{
		// The time scale is set back to 1 first, since pausing may have left it at some other
		// value.
		Time.timeScale = 1;
		
		PlayerPrefs.SetInt("LoadLevel", 0);
		PlayerPrefs.SetInt("player_point", 0);
		
		Application.LoadLevel("Loading");
	}
	
	//GUI
	public void AddHelp(string _text)
	{
		help_text.Add(_text);
	}
	
	//Time
	public void Pause(bool _active, int _time_scale, bool _weather, bool __camera)
	{
		// Pausing sets the given time scale, stops the weather sound unless _weather is set, and
		// shows the camera and player only if __camera is set. Unpausing shows both again and sets
		// the scale back to 1. The camera script and the input are off for as long as the game is
		// paused.
		pause = _active;
		
		if(sound)
		{
			sound.enabled = !_active;
		}
		
		if(_active)
		{
			Time.timeScale = _time_scale;
			
			if(script_weather)
			{
				script_weather.StopSound(!_weather);
			}
			
			_camera.gameObject.SetActive(__camera);
			
			if(player)
			{
				player.gameObject.SetActive(__camera);
			}
			
			script_player.enabled = false;
		}
		else
		{
			if(script_weather)
			{
				script_weather.StopSound(false);
			}
			
			_camera.gameObject.SetActive(true);
			
			if(player)
			{
				player.gameObject.SetActive(true);
			}
			
			script_player.enabled = true;
			
			Time.timeScale = 1;
		}
		
		_camera.GetComponent<sc_camera2>().enabled = !_active;
		
		input.gameObject.SetActive(!_active);
	}
	
	//Load and save
	public void ResetSave()
	{
		// Writes the new-game player under the keys that Save and sc_info read: 18 inventory
		// slots, 45 slots in the second inventory and 6 armor slots.
		PlayerPrefs.SetInt("help", 0);
		PlayerPrefs.SetInt("help_index", 0);
		PlayerPrefs.SetInt("open_level", 0);
		
		PlayerPrefs.SetInt("time_x", 9);
		PlayerPrefs.SetInt("time_y", 0);
		PlayerPrefs.SetInt("time_z", 0);
		
		PlayerPrefs.SetInt("money", 1000);
		
		PlayerPrefs.SetInt("health", 50);
		PlayerPrefs.SetInt("experience", 0);
		PlayerPrefs.SetInt("experience_max", 100);
		PlayerPrefs.SetInt("satiety", 1000);
		PlayerPrefs.SetInt("stamina", 1000);
		
		PlayerPrefs.SetInt("health_add", 0);
		PlayerPrefs.SetInt("medicament", 0);
		
		PlayerPrefs.SetInt("level", 1);
		PlayerPrefs.SetInt("power", 5);
		PlayerPrefs.SetInt("accuracy", 5);
		PlayerPrefs.SetInt("health_max", 50);
		
		PlayerPrefs.SetInt("score", 9);
		
		for(int i=0; i<18; i++)
		{
			PlayerPrefs.SetInt("inventory"+i, 0);
		}
		
		for(int i=0; i<45; i++)
		{
			PlayerPrefs.SetInt("2inventory"+i, 0);
		}

		for(int i=0; i<6; i++)
		{
			PlayerPrefs.SetInt("armor"+i, 0);
		}
		// This comes after the loop so that it overrides the 0 just written to armor4.
		PlayerPrefs.SetInt("armor4", 402);
	}

	/// <summary>
	/// Writes the stats of the player unit (clan 0, unit 0) and the experience kept in script_info,
	/// then sc_player saves its own state.
	/// </summary>
	public void Save()
	{
		ClassGlobalUnit player = script_info.clan[0].units[0];
		PlayerPrefs.SetInt("health", player.health);
		
		PlayerPrefs.SetInt("experience", script_info.experience);
		PlayerPrefs.SetInt("experience_max", script_info.experience_max);
		
		PlayerPrefs.SetInt("level", player.level);
		PlayerPrefs.SetInt("power", player.power);
		PlayerPrefs.SetInt("accuracy", player.accuracy);
		PlayerPrefs.SetInt("health_max", player.health);
		script_player.SaveState();
	}
	
	//Objects
	private void ActivateGrass()
	{
		// Shows the first n grass objects, where n is the saved grass level. A level of 0 or no
		// key shows none.
		int i_temp = PlayerPrefs.GetInt("grass");
		
		if(i_temp <= 0)
		{
			return;
		}
		
		for(int i=0; i<grass.Length; i++)
		{
			if(i < i_temp)
			{
				grass[i].gameObject.SetActive(true);
			}
		}
	}
	
	private void ActivateTrees()
	{
		// Uses the same saved grass level: the first n trees are shown, or every tree when the
		// level is 5.
		int i_temp = PlayerPrefs.GetInt("grass");
		
		if(i_temp <= 0)
		{
			return;
		}
		
		for(int i=0; i<trees.Length; i++)
		{
			if(i < i_temp || i_temp == 5)
			{
				trees[i].gameObject.SetActive(true);
			}
		}
	}
	
	private void ActivateInterior()
	{
		for(int i=0; i<interior.Length; i++)
		{
			// The setting is read again for each entry. Each interior prefab that is set is
			// spawned at the world origin.
			if(PlayerPrefs.GetInt("interior") == 1 && interior[i])
			{
				Instantiate(interior[i], Vector3.zero, Quaternion.identity);
			}
		}
	}
	
	private void ActivateOtherObjects()
	{
		// At quality 0, every object in the list is hidden.
		if(PlayerPrefs.GetInt("quality") == 0)
		{
			for(int i=0; i<other_objects.Length; i++)
			{
				other_objects[i].gameObject.SetActive(false);
			}
		}
	}
	
	//Audio
	private void AddAudioSource()
	{
		// Music runs only when both clips are set.
		if(sound_day && sound_night)
		{
			audio_source = gameObject.AddComponent<AudioSource>();
			
			// With no AudioSource assigned, the new one becomes sound, so Pause mutes the music
			// too.
			if(!sound)
			{
				sound = audio_source;
			}
			
			SetSoundTime();
		}
	}
	
	/// <summary>
	/// Chooses day music when time.x is above 4 and below 20, otherwise night music. It re-checks
	/// itself every 5 seconds, and Update does the actual swap.
	/// </summary>
	private void SetSoundTime()
	{
		if(time.x > 4 && time.x < 20)
		{
			temp_sound = sound_day;
		}
		else
		{
			temp_sound = sound_night;
		}
		
		Invoke("SetSoundTime", 5);
	}
	
	/// <summary>
	/// Drops the player, flags the staged clearing for Update, and destroys the dynamic siege
	/// machines.
	/// </summary>
	public void Restart()
	{
		player = null;
		script_player.ResetPlayer();

		restart = true;
		
		bool destroyed = true;
		
		// Destroys one live dynamic machine, then scans again from index 0. The loop ends when a
		// pass finds none.
		while(destroyed)
		{
			destroyed = false;
			
			for(int i=0; i<siege.Count; i++)
			{
				if(siege[i] && siege[i].GetComponent<sc_siege>().dinamic)
				{
					siege[i].GetComponent<sc_siege>().Destroy();
					
					destroyed = true;
					break;
				}
			}
		}
	}
	
	//Clear
	public void RestartClear()
	{
		// Runs from Update once both unit lists are empty.
		units.Clear();
		death_units.Clear();
		
		team_units[0]._transform.Clear();
		team_units[1]._transform.Clear();
		
		restart = false;
		// New units are asked for after one second, and unused memory is freed right away.
		scrip_fight.Invoke("AddUnits", 1);
		
		UnloaderStart();
	}
	
	public void UnloaderStart()
	{
		// Forces a collection, then unloads unused assets. The coroutine waits for a second unload
		// request to finish.
		System.GC.Collect();
		StartCoroutine(Unloader());
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Yields one frame at a time until the unload operation is done.
	/// </summary>
	IEnumerator Unloader()
	{
		AsyncOperation aop = Resources.UnloadUnusedAssets();
		while(!aop.isDone)
		{
			yield return null;
		}
	}
	
	//Light
	private void LoadLight()
	{
		// Hard shadows are switched on when the shadow setting is 1 and a light is assigned.
		if(PlayerPrefs.GetInt("shadow") == 1 && light)
		{
			light.shadows = LightShadows.Hard;
		}
	}
}
