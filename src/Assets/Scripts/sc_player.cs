/*
 * Drives the player-controlled fighter and the HUD around him. Each frame Update reads keyboard,
 * mouse, joystick and on-screen buttons and turns them into calls on the man's sc_man_new, camera
 * moves and bar or label values. A self-rescheduling FindEnemy picks a locked target, which Update
 * uses for auto-aim and OnGUI draws with a health strip. Money, food, medicine, stamina and
 * inventory live here: Awake loads them from PlayerPrefs and SaveState writes them back. SetPlayer
 * binds a spawned man; his sc_man_new is looked up one second later, and until then most per-frame
 * work is skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_player : MonoBehaviour
{
    public Transform player;
    public Transform _camera;
    public Transform camera_child;
    /// <summary>
    /// Saved under the "inventory" key prefix by SaveState and reloaded in Awake; inventory2 uses
    /// the "2inventory" prefix.
    /// </summary>
    public List<int> inventory = new List<int>();
    public List<int> inventory2 = new List<int>();
    public int max_inventory = 12;
    public int money = 500;
    public int stamina = 50;
    public int stamina_max = 100;
    public int satiety = 50;
    public int satiety_max = 100;
    [SerializeField]
    bool find_enemy;
    [SerializeField]
    in_joystick joystick;
    [SerializeField]
    gui_button2 but_fire1;
    [SerializeField]
    gui_button2 but_fire2;
    [SerializeField]
    gui_button2 but_defence1;
    [SerializeField]
    gui_button2 but_defence2;
    [SerializeField]
    gui_button2 but_zoom;
    [SerializeField]
    gui_button2 but_nextweapon;
    [SerializeField]
    gui_button2 but_squad;
    [SerializeField]
    gui_button2 but_cam;
    [SerializeField]
    gui_button2 but_spec_next;
    [SerializeField]
    gui_button2 but_spec_back;
    [SerializeField]
    gui_button_active but_run;
    [SerializeField]
    gui_button_active but_aim;
    [SerializeField]
    gui_button2 but_restart;
    [SerializeField]
    gui_health_restore health_restore;
    [SerializeField]
    gui_bar health;
    [SerializeField]
    gui_bar health_horse;
    [SerializeField]
    gui_bar bar_level;
    [SerializeField]
    gui_bar bar_wanted;
    [SerializeField]
    gui_label lab_money;
    [SerializeField]
    gui_label lab_money_add;
    [SerializeField]
    gui_label lab_solders;
    [SerializeField]
    gui_label lab_cross_hit;
    sc_animal script_animal;
	public sc_man_new script_man;
	public sc_man_new script_man_enemy;
	public sc_camera2 script_camera;
    public sc_squad squad;
    sc_game script_game;
	public Texture2D[] textures;
    [SerializeField]
    Transform enemy;
    [SerializeField]
    Transform squad_menu;
    [SerializeField]
    Transform button_spec;
    [SerializeField]
    Transform target_plane_ob;
    Transform target_plane;
    [SerializeField]
    sc_language language;
    [SerializeField]
    windows script_windows;
    [SerializeField]
    sc_info script_info;
    [SerializeField]
    sc_fight script_fight;
    [SerializeField]
    sc_mp_object script_minimap;
    [SerializeField]
    AdMobShow adMobShow;
    [SerializeField]
    LayerMask layer_mask_cross;
    /// <summary>
    /// Set only through SetHorse, which also retunes the joystick and camera for riding.
    /// </summary>
    public bool horse;
    bool money_add;
    /// <summary>
    /// Combat flag. Fight raises it on each attack or block, and Update clears it 3 seconds after
    /// the last one. Auto-aim and body turning to the camera run only while it is set.
    /// </summary>
    bool fight;
    bool horse_cross;
    public int health_add;
    public int medicament;
    float fight_timer;
    float timer_money, timer_health_add;
    float timer_medicament, timer_health;
    /// <summary>
    /// Counts seconds while the spectated man is dead; at 5 the camera jumps to a random living
    /// ally.
    /// </summary>
    float timer_next_target;
    string money_text;
    int random;
    int cam_index;
    int cam_spec_index;
    /// <summary>
    /// Camera mode numbers for sc_camera2.NextCamera. cam_index walks through them, and mode 1 is
    /// reserved for the zoom hold.
    /// </summary>
    public int[] cameras;
    /// <summary>
    /// World point where the couched spear would strike; OnGUI draws textures[0] there while
    /// horse_cross is set.
    /// </summary>
    Vector3 horse_cross_poss;
    void Start()
    {
        if (GameObject.Find("Language"))
        {
            language = GameObject.Find("Language").GetComponent<sc_language>();
        }
        script_camera = _camera.GetComponent<sc_camera2>();
        script_game = GetComponent<sc_game>();
        // A missing "aim" key reads as 0, so auto-aim starts off on a fresh install.
        if (PlayerPrefs.GetInt("aim") == 0)
        {
            find_enemy = false;
        }
        else
        {
            find_enemy = true;
        }
        // The aim toggle in Update flips fire1/defence1 rather than setting them, so they stay in
        // step only because this sets them opposite to find_enemy first.
        but_aim.pressed = find_enemy;
        but_fire1.enabled = !find_enemy;
        but_defence1.enabled = !find_enemy;
        // The squad button is turned off in a castle fight when tactic_team is 0, or in a near
        // battle.
        if (script_fight && ((script_fight.castle && script_fight.tactic_team == 0) || (script_fight.near_battle)))
        {
            but_squad.enabled = false;
        }
        if (target_plane_ob)
        {
            // One marker instance is made for the whole session and is only moved and shown or
            // hidden afterwards.
            target_plane = Instantiate(target_plane_ob) as Transform;
        }
    }

    void Update()
    {
        if (lab_solders)
        {
            // Shows team 0 unit count against team 1, e.g. "12 VS 9".
            lab_solders.text = script_game.team_units[0]._transform.Count + " VS " + script_game.team_units[1]._transform.Count;
        }
        // Spectator camera; it only runs while team 0 still has units to look at.
        if (script_camera.target && script_camera.target.GetComponent<sc_man_new>() && script_game.team_units[0]._transform.Count > 0)
        {
            if (script_camera.target.GetComponent<sc_man_new>().death)
            {
                timer_next_target += Time.deltaTime;
                if (timer_next_target > 5f)
                {
                    if (!button_spec.active) button_spec.active = true;
                    // Random.Range with ints excludes the upper bound, so the index is always a
                    // valid list position.
                    cam_spec_index = Random.Range(0, script_game.team_units[0]._transform.Count);
                    script_camera.target = script_game.team_units[0]._transform[cam_spec_index];
                    timer_next_target = 0f;
                }
            }
            else
            {
                if (but_spec_next.down_pressed)
                {
                    cam_spec_index++;
                    // Wraps forward: with 4 allies, index 3 becomes 4 and then 0.
                    if (cam_spec_index >= script_game.team_units[0]._transform.Count) cam_spec_index = 0;
                    script_camera.target = script_game.team_units[0]._transform[cam_spec_index];
                }
                else if (but_spec_back.down_pressed)
                {
                    cam_spec_index--;
                    // Wraps backward: with 4 allies, index 0 becomes -1 and then 3.
                    if (cam_spec_index < 0) cam_spec_index = script_game.team_units[0]._transform.Count - 1;
                    script_camera.target = script_game.team_units[0]._transform[cam_spec_index];
                }
            }
        }
        if (but_squad.down_pressed)
        {
            // The press is consumed here, so the menu opens once and the button stays off until
            // something re-enables it.
            but_squad.down_pressed = false;
            but_squad.enabled = false;
            squad_menu.gameObject.SetActive(true);
            script_game.input.gameObject.SetActive(false);
        }
        // Keeps the squad button visible only while the first fight situation has been created;
        // otherwise it is hidden.
        if (script_fight && script_fight.fight_sit[0].create && !but_squad.gameObject.active)
        {
            but_squad.gameObject.active = true;
        }
        else if ((!script_fight || !script_fight.fight_sit[0].create) && but_squad.gameObject.active)
        {
            but_squad.gameObject.active = false;
        }
        // Runs while the man is active, or while restart is pressed after he is disabled, so the
        // restart path can still be reached after death.
        if (script_man && (script_man.enabled || but_restart.down_pressed))
        {
            // timer_health is advanced here, not inside Tick, and Tick reads it for the 10-second
            // hunger step.
            timer_health += Time.deltaTime;
            Tick();
            if (money_add)
            {
                timer_money += Time.deltaTime;
                lab_money_add.text = money_text;
                if (timer_money > 3f)
                {
                    lab_money_add.enabled = false;
                    money_add = false;
                    timer_money = 0f;
                }
            }
            if (!script_game.pause)
            {
                if (but_restart.down_pressed)
                {
                    // Restart reseeds money at 1000, wipes the save, stores the weather time and
                    // reloads the current scene.
                    PlayerPrefs.SetInt("money", 1000);
                    script_game.ResetSave();
                    GameObject.Find("Weather").GetComponent<sc_weather>().SaveTime();
                    Application.LoadLevel(Application.loadedLevel);
                }
                // All direct control below needs a bound player whose sc_man_new is enabled.
                if (player && script_man.enabled)
                {
                    // Level bar text is the level plus the first localized string of window_level,
                    // e.g. "7-" followed by that word.
                    bar_level.text = script_man.level + "-" + language.window_level.language[language.language].text[0];//LevelText
                    bar_level.count_0 = script_info.experience_max;
                    bar_level.count_1 = script_info.experience;
                    health.count_0 = script_man.health_max;
                    health.count_1 = script_man.health;
                    if (script_man.horse)
                    {
                        health_horse.count_0 = script_man.script_horse.health_max;
                        health_horse.count_1 = script_man.script_horse.health;
                    }
                    if (but_aim.down_pressed)
                    {
                        // Flips auto-aim and persists it; fire1/defence1 enabled flags are toggled
                        // in step.
                        find_enemy = !find_enemy;
                        if (find_enemy)
                        {
                            PlayerPrefs.SetInt("aim", 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("aim", 0);
                        }
                        but_aim.pressed = find_enemy;
                        but_fire1.enabled = !but_fire1.enabled;
                        but_defence1.enabled = !but_defence1.enabled;
                    }
                    if (fight)
                    {
                        // While fighting on foot the body is turned to the camera's yaw. Pitch
                        // follows rotate_y and lt_angle in both cases.
                        if (!horse) script_man.RotateTo(_camera.eulerAngles.y);
                        script_man.RotateVer(script_camera.rotate_y, script_camera.lt_angle);
                        fight_timer += Time.deltaTime;
                        if (fight_timer > 3f) FightFalse();
                    }
                    if (target_plane)
                    {
                        // The marker sits 0.2 above the enemy, or above his horse when he rides,
                        // and is hidden when there is no target.
                        if (enemy && script_man_enemy)
                        {
                            if (script_man_enemy.script_horse)
                            {
                                target_plane.position = script_man_enemy.script_horse.transform.position + new Vector3(0f, 0.2f, 0f);
                            }
                            else
                            {
                                target_plane.position = enemy.position + new Vector3(0f, 0.2f, 0f);
                            }
                            if (!target_plane.gameObject.active) target_plane.gameObject.active = true;
                        }
                        else if (target_plane.gameObject.active) target_plane.gameObject.active = false;
                    }
					// On horseback, weapon type 0 frees the camera clamp and type 1 clamps it.
					if(script_man.horse){
						if(script_man.weapon_current.type == 0 && script_camera.cam_clamp){
							script_camera.cam_clamp = false;
                        }
						else if(script_man.weapon_current.type == 1 && !script_camera.cam_clamp){
							script_camera.cam_clamp = true;
						}
					}
                    Vector3 input_pos;
                    // Each axis branch calls Run on its own, so a diagonal press calls Run twice
                    // per frame, once from the vertical branch and once from the horizontal one,
                    // both with the diagonal vector.
                    if (Input.GetAxis("Vertical") > 0f)
                    {
                        input_pos = Vector3.forward;
                        if (Input.GetAxis("Horizontal") > 0f) input_pos = new Vector3(1f, 0f, 1f);
                        else if (Input.GetAxis("Horizontal") < 0f) input_pos = new Vector3(-1f, 0f, 1f);
                        script_man.Run(input_pos, _camera.eulerAngles.y, !horse);
                    }
                    if (Input.GetAxis("Vertical") < 0f)
                    {
                        input_pos = Vector3.back;
                        if (Input.GetAxis("Horizontal") > 0f) input_pos = new Vector3(1f, 0f, -1f);
                        else if (Input.GetAxis("Horizontal") < 0f) input_pos = new Vector3(-1f, 0f, -1f);
                        // Straight or diagonal backward input from this branch is scaled to 0.9.
                        script_man.Run(input_pos * 0.9f, _camera.eulerAngles.y, !horse);
                    }
                    if (Input.GetAxis("Horizontal") > 0f)
                    {
                        input_pos = Vector3.right;
                        if (Input.GetAxis("Vertical") > 0f) input_pos = new Vector3(1f, 0f, 1f);
                        else if (Input.GetAxis("Vertical") < 0f) input_pos = new Vector3(1f, 0f, -1f);
                        script_man.Run(input_pos, _camera.eulerAngles.y, !horse);
                    }
                    if (Input.GetAxis("Horizontal") < 0f)
                    {
                        input_pos = Vector3.left;
                        if (Input.GetAxis("Vertical") > 0f) input_pos = new Vector3(-1f, 0f, 1f);
                        else if (Input.GetAxis("Vertical") < 0f) input_pos = new Vector3(-1f, 0f, -1f);
                        script_man.Run(input_pos, _camera.eulerAngles.y, !horse);
                    }
                    if (script_camera.mobile)
                    {
                        // The first fire and block buttons are ignored while the joystick is held;
                        // the second ones are not. Fire uses the held state and block only the
                        // press edge.
                        if ((but_fire1.pressed && !joystick.pressed) || but_fire2.pressed)
                        {
                            script_man.Kick();
                            Fight();
                        }
                        if ((but_defence1.down_pressed && !joystick.pressed) || but_defence2.down_pressed)
                        {
                            script_man.Shield(-1);
                            Fight();
                        }
                    }
                    else
                    {
                        if (Input.GetKey(KeyCode.Mouse0))
                        {
                            script_man.Kick();
                            Fight();
                        }
                        if (Input.GetKeyDown(KeyCode.Mouse1))
                        {
                            script_man.Shield(-1);
                            Fight();
                        }
                    }
                    // Scroll up or the weapon button goes to the next weapon, scroll down to the
                    // previous. HideBlock then shows the block buttons only for weapon type 0.
                    if (Input.GetAxis("Mouse ScrollWheel") > 0f || but_nextweapon.down_pressed)
                    {
                        script_man.NextWeapon(true);
                        HideBlock();
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
                    {
                        script_man.NextWeapon(false);
                        HideBlock();
                    }
                    if (joystick)
                    {
                        if (joystick.GetDirection().magnitude > 0f)
                            script_man.Run(new Vector3(joystick.GetDirection().x, 0f, -joystick.GetDirection().y), _camera.eulerAngles.y, !horse);
                    }
                    // Holding Shift or zoom switches to camera mode 1; releasing returns to the
                    // mode picked in cameras[cam_index].
                    if (Input.GetKey(KeyCode.LeftShift) || (but_zoom.pressed && !joystick.pressed))
                    {
                        if (script_camera.index != 1)
                            script_camera.NextCamera(true, 1);
                    }
                    else
                    {
                        if (script_camera.index == 1)
                            script_camera.NextCamera(true, cameras[cam_index]);
                    }
                    if (Input.GetKeyUp(KeyCode.LeftControl) || but_run.down_pressed)
                    {
                        // Toggles between 1 and 0.5; any other speed value is reset to 1.
                        if (script_man.speed == 1f) script_man.speed = 0.5f;
                        else script_man.speed = 1f;
                    }
                    // Key shortcuts. L grants a full level's experience, P wipes the save, K deals
                    // 400 damage to the player, V cycles the camera and M hits his shield for 500.
                    if (Input.GetKeyUp(KeyCode.L)) AddExperience(script_info.experience_max);
                    if (Input.GetKeyUp(KeyCode.P)) script_game.ResetSave();
                    if (Input.GetKeyUp(KeyCode.K)) script_man.Damage(400f, Vector3.zero, 1, null);
                    if (Input.GetKeyUp(KeyCode.R)) random = Random.Range(10, 12);
                    if (Input.GetKeyUp(KeyCode.V) || but_cam.down_pressed) NextCamera();
                    if (Input.GetKeyUp(KeyCode.M)) script_man.ShieldDamage(500, 1);
                    if (squad)
                    {
                        // Keys 1–3 send squad commands 0–2 and keypad 1–2 call Squad(0/1), each
                        // first marking the squad active.
                        if (Input.GetKeyUp(KeyCode.Alpha1))
                        {
                            squad.activate = true;
                            squad.SquadCommand(0);
                        }
                        if (Input.GetKeyUp(KeyCode.Alpha2))
                        {
                            squad.activate = true;
                            squad.SquadCommand(1);
                        }
                        if (Input.GetKeyUp(KeyCode.Alpha3))
                        {
                            squad.activate = true;
                            squad.SquadCommand(2);
                        }
                        if (Input.GetKeyUp(KeyCode.Keypad1))
                        {
                            squad.activate = true;
                            squad.Squad(0);
                        }
                        if (Input.GetKeyUp(KeyCode.Keypad2))
                        {
                            squad.activate = true;
                            squad.Squad(1);
                        }
                    }
                    // Lance marker on horseback: shown only when the weapon's horse animation is
                    // 2, shield_index is 1, shielding is above 0.8 and the horse moves faster than
                    // 5 units per second.
                    if (script_man.script_horse && script_man.weapon_current.horse_anim == 2) //spear
                    {
                        bool spear_cross = false;
                        if (script_man.shield_index == 1 && script_man.shielding > 0.8f)
                        {
                            if (script_man.script_horse.rigidbody.velocity.magnitude > 5f )
                            {
                              // Tries a hit from the spear point, and if that fails a second time
                              // one unit lower.
                              if (!script_man.RayCast(script_man.script_horse.spear_pont.position, script_man.script_horse.spear_pont, 0, 3))
                                    script_man.RayCast(script_man.script_horse.spear_pont.position + new Vector3(0f, -1f, 0f), script_man.script_horse.spear_pont, 0, 3);
                                RaycastHit hit;
                                // The marker lands on the first surface within 1 + info[1] along
                                // the spear. Otherwise it sits info[1] ahead of the point.
                                if (Physics.Raycast(script_man.script_horse.spear_pont.position, script_man.script_horse.spear_pont.TransformDirection(Vector3.forward), out hit, 1 + script_man.weapon_current.info.info[1]))
                                {
                                    horse_cross_poss = hit.point;
                                }
                                else horse_cross_poss = script_man.script_horse.spear_pont.position + script_man.script_horse.spear_pont.TransformDirection(Vector3.forward * script_man.weapon_current.info.info[1]);
                                spear_cross = true;
                            }
                        }
                        horse_cross = spear_cross;
                    }
                    RaycastHit hit_cross;
                    // Aim point for the man is what the screen centre ray hits within 5000 on
                    // layer_mask_cross, or a point 500 ahead when it hits nothing. Locked ranged
                    // aim below overrides it.
                    if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.TransformDirection(Vector3.forward), out hit_cross, 5000f, layer_mask_cross))
                    {
                        script_man.target_position = hit_cross.point;
                    }
                    else
                    {
                        script_man.target_position = Camera.main.transform.TransformPoint(Vector3.forward * 500f);
                    }
                    // Auto-aim needs a locked enemy, the aim switch on and a recent attack or
                    // block.
                    if (enemy && find_enemy && fight)
                    {
                        Vector3 pos = player.position; float dist; float height = 0f; float enemy_y = 20f; float target_height = 1.5f;
                        dist = Vector3.Distance(enemy.position, player.position);
                        if (script_animal) target_height = 0.1f;
                        // For ranged weapons the aim point is raised to drop onto the target. With
                        // dist 30 and level ground, plus = 900/870 ≈ 1.03, so it aims about 2.53
                        // above a man's feet (1.5 + 1.03) or about 1.13 above an animal's target
                        // bone.
                        if (script_man.weapon_current.type == 1)
                        {
                            float d_height = enemy.position.y - player.position.y;
                            float plus = dist * dist / 870f;
                            if (d_height > 15f)
                            {
                                // Targets more than 15 above get a larger lift: 41 above gives
                                // ×1.1. Targets more than 5 below get it divided, by 1 + |d|/450.
                                plus *= 1f + Mathf.Abs(d_height) / 410f;
                            }
                            else if (d_height < -5f)
                            {
                                plus /= 1f + Mathf.Abs(d_height) / 450f;
                            }
                            height = target_height + plus;
                            pos = camera_child.position;
                            if (!script_animal) script_man.target_position = enemy.position + new Vector3(0f, height, 0f);
                            else script_man.target_position = script_animal.target_bone.position + new Vector3(0f, height, 0f);
                        }
                        // On foot with a melee weapon, height stays 0 and pos is the player's
                        // feet. For ranged weapons, the direction is taken from camera_child to
                        // the raised aim point.
                        Vector3 euler_angle = Quaternion.LookRotation(enemy.position + new Vector3(0, height, 0f) - pos).eulerAngles;
                        float dif_y = 0f;
                        if (script_man.horse)
                        {
                            // On horseback the angle is measured against camera_child, on foot
                            // against the main camera rig.
                            dif_y = Functions.AngleSingle180Abs(camera_child.eulerAngles.y - euler_angle.y);
                        }
                        else
                        {
                            dif_y = Functions.AngleSingle180Abs(_camera.eulerAngles.y - euler_angle.y);
                        }
                        if (script_man.weapon_current.type == 1)
                        {
                            // Ranged pitch follows the aim direction, while melee pitch eases
                            // toward the fixed 20.
                            enemy_y = euler_angle.x;
                        }
                        // Within 45° the view is pulled toward the target at rate 5·deltaTime.
                        // Beyond that the lock is dropped until FindEnemy finds one again.
                        if (dif_y < 45f)
                        {
                            if (script_man.horse)
                            {
                                if (script_man.weapon_current.type == 1)
                                {
                                    // Mounted melee leaves the yaw alone. Mounted ranged turns the
                                    // camera offset lt_angle relative to the rider's yaw instead
                                    // of the rig.
                                    script_camera.lt_angle = Mathf.LerpAngle(script_camera.lt_angle, Functions.AngleSingle180(euler_angle.y - player.eulerAngles.y), 5f * Time.deltaTime);
                                }
                            }
                            else
                            {
                                _camera.eulerAngles = Quaternion.Slerp(_camera.rotation, Quaternion.Euler(_camera.eulerAngles.x, euler_angle.y, _camera.eulerAngles.z), 5f * Time.deltaTime).eulerAngles;
                            }
                            script_camera.rotate_y = Mathf.LerpAngle(script_camera.rotate_y, enemy_y, 5f * Time.deltaTime);
                        }
                        else
                        {
                            enemy = null;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Called on each attack or block, restarting the 3-second window that keeps the fight flag up.
    /// </summary>
    private void Fight()
    {
        fight = true;
        fight_timer = 0f;
    }
    private void FightFalse()
    {
        if (fight)
        {
            fight = false;
            fight_timer = 0f;
        }
    }
    public void SetPlayer(Transform _player)
    {
        player = _player;
        // Layer 14 is marked Player in the call itself.
        player.gameObject.layer = 14;//Player
        // Camera and minimap switch right away. script_man and the block-button and enemy-search
        // setup follow one second later, so Update skips control until then.
        Invoke("InvokeSetPl", 1f);
        _camera.GetComponent<sc_camera2>().target = _player;
        if (script_minimap)
        {
            script_minimap.target = player;
        }
        button_spec.active = false;
        Invoke("HideBlock", 1f);
        Invoke("FindEnemy", 1f);
    }
    private void InvokeSetPl()
    {
        script_man = player.GetComponent<sc_man_new>();
    }
    public void ResetPlayer()
    {
        player = null;
        script_man = null;
        _camera.GetComponent<sc_camera2>().target = null;
        if (script_minimap)
        {
            script_minimap.target = null;
        }
    }
    public void SetHorse(bool _horse)
    {
        horse = _horse;
        script_camera.look_target = _horse;
        if (_horse)
        {
            joystick.min_magnitude = 0f;
        }
        else
        {
            joystick.min_magnitude = 0.6f;
            _camera.localEulerAngles += new Vector3(0f, script_camera.lt_angle, 0f);
            script_camera.lt_angle = 0f;
        }
        health_horse.enabled = _horse;
    }
    void FindEnemy()
    {
        // Schedules its next run before any other check, so it keeps polling every 0.5 s even
        // while script_man is null.
        Invoke("FindEnemy", 0.5f);
        if (!script_man)
        {
            return;
        }
        RaycastHit hit;
        float distance = 0f, beforeDist = 5f, enemy_angle = 0f, search_angle = 30;
        Transform enemy_target = null;
        // Search range is 5 for melee and 60 for type-1 weapons; the lock is cleared on every
        // pass.
        if (script_man.weapon_current.type == 1) beforeDist = 60f;
        enemy = null;
        sc_man_new script_enemy;
        foreach (Transform unit in script_game.team_units[script_man.team_enemy]._transform)
        {
            script_enemy = unit.GetComponent<sc_man_new>();
            if (unit != player && !script_enemy.death && script_enemy.team != script_man.team)
            {
                // Line of sight is tested at chest height (1.5) with the kick mask. A unit counts
                // only if the first thing hit belongs to its own hierarchy.
                bool check = Physics.Linecast(player.position + new Vector3(0, 1.5f, 0), unit.position + new Vector3(0, 1.5f, 0), out hit, script_game.layer_mask_kick);
                distance = Vector3.Distance(player.position, unit.position);
                if (script_man.weapon_current.type == 1 || script_man.weapon_current.type == 0)
                {
                    Vector3 up_face = Quaternion.LookRotation(unit.position - player.position).eulerAngles;
                    if (script_man.horse)
                    {
                        enemy_angle = Functions.AngleSingle180Abs(up_face.y - camera_child.eulerAngles.y);
                    }
                    else
                    {
                        enemy_angle = Functions.AngleSingle180Abs(up_face.y - _camera.eulerAngles.y);
                    }
                }
                if (check && hit.transform.root == unit)
                {
                    // Picks the nearest candidate. For ranged weapons, each pick also narrows
                    // search_angle, so a later unit must be both closer and more centred; melee
                    // keeps a fixed 30° cone.
                    if ((script_man.weapon_current.type == 1 && distance < beforeDist && enemy_angle < search_angle) || (script_man.weapon_current.type == 0 && distance < beforeDist && enemy_angle < 30f))
                    {
                        beforeDist = distance;
                        search_angle = enemy_angle;
                        enemy_target = unit;
                    }
                }
            }
        }
        if (enemy_target)
        {
            // script_man_enemy is only replaced when a target is found; when none is, enemy stays
            // null.
            enemy = enemy_target;
            script_man_enemy = enemy.GetComponent<sc_man_new>();
            script_man.Enemy(script_man_enemy);
        }
    }
    public void AddExperience(int _num)
    {
        // The hit marker flashes for 0.5 s even when no experience is granted.
        lab_cross_hit.enabled = true;
        Invoke("HitEffectFalse", 0.5f);
        if (script_man.level >= 25) return;
        script_info.experience += _num;
        // Carries the overflow into the next level and raises the requirement by 20%: experience
        // 90 of 100 plus 30 gives 20 of 120.
        if (script_info.experience >= script_info.experience_max)
        {
            script_info.experience -= script_info.experience_max;
            script_info.experience_max = (int)(script_info.experience_max * 1.2f);
            script_windows.AddLevel();
            // If the level has reached 25 after AddLevel, experience is pinned at the new maximum
            // so the bar reads full.
            if (script_man.level >= 25) script_info.experience = script_info.experience_max;
        }
    }
    public void AddMoney(int _money, bool draw)
    {
        if (_money != 0)
        {
            money += _money;
            if (draw)
            {
                // Gains show with a "+" in yellow and losses in red. The minus comes from
                // ToString, so -50 shows "-50". Update hides the label after 3 s.
                string sim = "+";
                lab_money_add.gui_style.normal.textColor = Color.yellow;
                if (_money < 0)
                {
                    sim = string.Empty;
                    lab_money_add.gui_style.normal.textColor = Color.red;
                }
                lab_money_add.enabled = true;
                lab_money_add.transform.audio.Play();
                money_text = sim + _money.ToString();
                money_add = true;
                timer_money = 0f;
            }
        }
    }
    public void AddHealth(int _add)
    {
        // Added to a pool that Tick pays out over time; no cap is applied here.
        health_add += _add;
    }
    public void AddStamina(int _add)
    {
        stamina += _add;
        if (stamina < 0) stamina = 0;
        else if (stamina > stamina_max) stamina = stamina_max;
    }
    public void AddMedicament(float _procent, bool _instantly)
    {
        // Percent of max health: health_max 250 and 20% give 50, applied at once (capped at max)
        // or queued in the medicament pool.
        int add = (int)(script_man.health_max / 100f * _procent);
        if (_instantly)
        {
            script_man.health += add;
            if (script_man.health > script_man.health_max)
            {
                script_man.health = script_man.health_max;
            }
        }
        else
        {
            medicament += add;
        }
    }
    public void AddSatiety(int _add)
    {
        // Each unit of food is worth 7 satiety; only the upper bound is clamped here.
        satiety += _add * 7;
        if (satiety > satiety_max) satiety = satiety_max;
    }
    public void PlayerDeath()
    {
        // Switches to camera mode 0, empties the health bar and shows the ad three seconds later.
        script_camera.NextCamera(true, 0);
        health.count_1 = 0f;
        Invoke("AdMobShow", 3f);
    }
    void AdMobShow()
    {
        if (adMobShow)
        {
            adMobShow.Show();
        }
    }
    void HideBlock()
    {
        if (!script_man)
        {
            return;
        }
        // Block buttons are shown only for weapon type 0.
        if (script_man.weapon_current.type == 0)
        {
            but_defence1.gameObject.SetActive(true);
            but_defence2.gameObject.SetActive(true);
        }
        else
        {
            but_defence1.gameObject.SetActive(false);
            but_defence2.gameObject.SetActive(false);
        }
    }
    void HitEffectFalse()
    {
        lab_cross_hit.enabled = false;
    }
    void OpenLevel()
    {
        script_windows.ActivateWindow(true, 0, 0, false, true);
        // Opens window 0 and stores the "open_level" flag.
        PlayerPrefs.SetInt("open_level", 1);
    }
    void NextCamera()
    {
        cam_index++;
        // Wraps through cameras: with 3 entries, index 2 goes back to 0.
        if (cam_index >= cameras.Length) cam_index = 0;
        script_camera.NextCamera(true, cameras[cam_index]);
    }
    void OnGUI()
    {
        if (!script_game.pause)
        {
            if (script_man && script_man.enabled)
            {
                if (horse_cross)
                {
                    Vector3 screenPos = Camera.main.WorldToScreenPoint(horse_cross_poss + new Vector3(0f, 0f, 0f));
                    Vector3 dirToTarget = Camera.main.transform.InverseTransformPoint(horse_cross_poss + new Vector3(0f, 0f, 0f));
                    // Marker size: Screen.width + Screen.height is an int sum, so the division is
                    // integer; 1920+1080 gives 100 px.
                    float size = (Screen.width + Screen.height) / 30;
                    // Only drawn when the point is in front of the camera (positive local z). GUI
                    // y runs from the top, hence Screen.height minus the screen y.
                    if (dirToTarget.z > 0)
                    {
                        GUI.DrawTexture(new Rect(screenPos.x - (size / 2f), Screen.height - (screenPos.y) - (size / 5f), size, size), textures[0]);
                    }
                }
                if (enemy && script_man_enemy)
                {
                    Vector3 screenPos = Camera.main.WorldToScreenPoint(enemy.position + new Vector3(0f, 2f, 0f));
                    Vector3 dirToTarget = Camera.main.transform.InverseTransformPoint(enemy.position + new Vector3(0f, 2f, 0f));
                    float size = (Screen.width + Screen.height) / 30;
                    if (dirToTarget.z > 0)
                    {
                        GUI.color = Color.white;
                        GUI.DrawTexture(new Rect(screenPos.x - (size / 2f), Screen.height - (screenPos.y) - (size / 5f), size, size / 5f), textures[1]);
                        GUI.color = Color.red;
                        // The red strip's width is the enemy's health share of the full bar: 60 of
                        // 120 health on a 100 px bar gives 50 px.
                        GUI.DrawTexture(new Rect(screenPos.x - (size / 2f), Screen.height - (screenPos.y) - (size / 5f), (size / script_man_enemy.health_max) * script_man_enemy.health, size / 5f), textures[2]);
                    }
                }
            }
        }
    }

    // the town's state as the last scene saved it (the keys sc_game.ResetSave writes); the player's own record
    // (level, health, armour) when the town was reached without the map's save
    void Awake()
    {
        // The player's record is loaded only when "save" is not 1 and a "level" key exists.
        if (PlayerPrefs.GetInt("save") != 1 && PlayerPrefs.HasKey("level") && script_info) script_info.LoadPlayer();
        money = PlayerPrefs.GetInt("money", money);
        satiety = PlayerPrefs.GetInt("satiety", satiety);
        stamina = PlayerPrefs.GetInt("stamina", stamina);
        health_add = PlayerPrefs.GetInt("health_add", health_add);
        medicament = PlayerPrefs.GetInt("medicament", medicament);
        max_inventory = PlayerPrefs.GetInt("max_inventory", max_inventory);
        // The key for element 0 decides whether the saved list replaces the default.
        if (PlayerPrefs.HasKey("inventory0")) inventory = sc_info.LoadList("inventory");
        if (PlayerPrefs.HasKey("2inventory0")) inventory2 = sc_info.LoadList("2inventory");
    }
    public void SaveState()
    {
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetInt("satiety", satiety);
        PlayerPrefs.SetInt("stamina", stamina);
        PlayerPrefs.SetInt("health_add", health_add);
        PlayerPrefs.SetInt("medicament", medicament);
        sc_info.SaveList("inventory", inventory);
        sc_info.SaveList("2inventory", inventory2);
        // Armour is taken from the first unit of the first clan and saved as value[0] per slot
        // under "armor0", "armor1", and so on.
        ClassGlobalUnit unit = script_info.clan[0].units[0];
        for (int i = 0; i < unit.armor.Length; i++) PlayerPrefs.SetInt("armor" + i, unit.armor[i].value[0]);
    }
    // over time: the food's health (health_add) and the medicine's (medicament) come in 1% of the maximum a second;
    // hunger spends satiety and a fed man gets his stamina back, a point every 10 seconds
    void Tick()
    {
        timer_health_add += Time.deltaTime;
        timer_medicament += Time.deltaTime;
        if (timer_medicament >= 1)
        {
            timer_medicament = 0;
            medicament = Heal(medicament);
        }
        if (timer_health_add >= 1)
        {
            timer_health_add = 0;
            health_add = Heal(health_add);
        }
        if (timer_health >= 10)
        {
            timer_health = 0;
            if (satiety > 0) satiety--;
            // Stamina is regained only if satiety is still above zero after the decrement: satiety
            // 1 drops to 0 and gives no stamina.
            if (satiety > 0) AddStamina(1);
        }
    }
    int Heal(int _pool)
    {
        // An empty pool, or a man already at full health, keeps the pool unchanged for a later
        // tick.
        if (_pool <= 0 || script_man.health >= script_man.health_max) return _pool;
        // Pays 1% of max health, at least 1 and never more than the pool holds. health_max 250
        // pays 2 a second; health_max 50 still pays 1.
        int add = Mathf.Clamp(script_man.health_max / 100, 1, _pool);
        script_man.health = Mathf.Clamp(script_man.health + add, 0, script_man.health_max);
        // The pool is charged the full payout even when the clamp to health_max used only part of
        // it.
        return _pool - add;
    }
}
