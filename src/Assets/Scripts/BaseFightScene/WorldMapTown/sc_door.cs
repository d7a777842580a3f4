/*
 * Runs a town entrance that the player uses by pressing a button while standing in its trigger.
 * Start schedules TimeLimits, which reruns every 2 seconds and marks an outdoor door open or
 * closed from the game clock's hour and weekday, or ends an interior stay when its hours run out.
 * Update, switched on and off by the trigger callbacks, saves the game and either loads the target
 * level at once or opens a window for paid entry or a closed notice. Loading stores the level and
 * any spawn point in PlayerPrefs and switches to the Loading scene.
 */
using UnityEngine;

public class sc_door : MonoBehaviour {

	[SerializeField]private gui_button2  button;
	[SerializeField]private int			 level;
	
	[SerializeField]private int			 point;
	[SerializeField]private int			 money;
	[SerializeField]private int			 window_num;
	[SerializeField]private int			 entrance_num;
	[SerializeField]private bool		 interior;	
	[SerializeField]private Color32		 color_normal;
	[SerializeField]private Color32		 color_closed;
	[SerializeField]private bool		 open=true;
	[SerializeField]public  bool		 can_closed;
	
	[SerializeField]private Vector2		 limit_hour = new Vector2(1, 24);
	[SerializeField]private bool[]		 limit_week = new bool[7];
	
	[SerializeField]private windows 	 script_windows;
	[SerializeField]private sc_player    script_player;
	[SerializeField]private sc_game      script_game;
	[SerializeField]private sc_language  language;
	[SerializeField]private Renderer	 mesh_renderer;
	[SerializeField]private Renderer	 icon_mesh_renderer;
	private Color32 icon_color;
	
	void Start () 
	{
		// The first TimeLimits check runs after 0.1 s; from then on it reschedules itself.
		Invoke("TimeLimits", 0.1f);
		mesh_renderer = transform.FindChild("mission_place").transform.renderer;
		if(transform.FindChild("minimap_plane"))
		icon_mesh_renderer = transform.FindChild("minimap_plane").transform.renderer;
		// Update stays off until the player enters the trigger.
		this.enabled = false;
		
		if(icon_mesh_renderer)
		{
			icon_color = icon_mesh_renderer.material.color;
		}
	}
	
	void Update () 
	{		
		// The button label is looked up each frame from the current language's entrance texts by
		// entrance_num.
		button.text = language.entrance.language[language.language].text[entrance_num];
		
		if(button.down_pressed)
		{
			// The game is saved on every press, before the open check.
			script_game.Save();
			
			if(open)
			{
				// Outdoor doors with a window go through the entry window, which gets the fee and
				// entrance; interiors or doors without windows load at once.
				if(!interior && script_windows)
				{
					button.EnabledFalse();
					
					script_windows.en_num = entrance_num;
					script_windows.en_money = money;
					
					script_windows.ActivateWindow(true, window_num);
				}
				else
				{
					LoadLevel();
				}
			}
			else
			if(script_windows)
			{
				button.EnabledFalse();
				
				script_windows.en_num = entrance_num;
				script_windows.en_limithour = limit_hour;
				script_windows.en_limitweek = limit_week;
				
				script_windows.ActivateWindow(true, 22);
			}
		}
		
		if(script_windows)
		{
			// When the window's confirm flag is set and the player has at least money, the fee is
			// charged, the game saved and the level loaded; with too little money the flag stays
			// set and is checked again each frame.
			if(script_windows.en_button && script_player.money >= money)
			{
				script_windows.ActivateWindow(false, window_num);
				script_windows.en_button = false;
				
				script_player.AddMoney(-money, true);
				script_game.Save();
				
				PlayerPrefs.SetInt("LoadLevel", level);
				
				// spawn_point is only written for a positive point, so 0 leaves the stored value
				// unchanged.
				if(point > 0)
				{
					PlayerPrefs.SetInt("spawn_point", point);
				}
				
				Application.LoadLevel("Loading");
			}
			
			if(script_windows.en_button_back)
			{
				script_windows.ActivateWindow(false, window_num);
				script_windows.en_button_back = false;
			}
		}
	}
	
	void OnTriggerStay(Collider _collision)
	{
		// Enables the door only for a collider whose root has a player sc_man_new, and only while
		// Time.timeScale is exactly 1.
		if( _collision.transform.root.GetComponent<sc_man_new>() && _collision.transform.root.GetComponent<sc_man_new>().player && !button.enabled 
			&& Time.timeScale == 1)
			{
			this.enabled=true;
			button.enabled=true;
		}
	}
	
	void OnTriggerExit(Collider _collision)
	{
		// Leaving by any collider turns off both this script and the button.
		if(button.enabled)
		{
			this.enabled=false;
			button.enabled=false;
		}
	}
	
	private void TimeLimits()
	{
		// Reschedules first, so the 2 s cycle continues regardless of which branch runs.
		Invoke("TimeLimits", 2);
		
		// time.z indexes limit_week, so it must be 0 to 6, and time.x is checked against a
		// half-open hour range: with the default 1 to 24, hour 23 is open and hour 0 is closed.
		// All seven days default to false, so a door is closed unless days are ticked in the
		// inspector.
		if( limit_week[(int)script_game.time.z] && (script_game.time.x >= limit_hour.x && script_game.time.x < limit_hour.y) )
		{
			if(!interior)
			{
				mesh_renderer.material.SetColor("_TintColor", color_normal);
				
				if(icon_mesh_renderer)
				{
					icon_mesh_renderer.material.color = icon_color;
				}
				
				open = true;
			}
		}
		else
		{
			// Outdoor doors change only their tint, minimap icon and open flag; interior doors
			// never change open.
			if(!interior)
			{
				mesh_renderer.material.SetColor("_TintColor", color_closed);
				
				if(icon_mesh_renderer)
				{
					icon_mesh_renderer.material.color = Color.red;
				}
				
				open = false;
			}
			else
			if(can_closed)
			{
				button.EnabledFalse();
				script_windows.ActivateWindow(true, 23);
				
				Invoke("LoadLevel", 3);
			}
		}	
	}
	
	/// <summary>
	/// Shared by direct entry and the interior closing timer; the paid path in Update repeats these
	/// steps inline after charging.
	/// </summary>
	private void LoadLevel()
	{
		script_game.Save();
		
		PlayerPrefs.SetInt("LoadLevel", level);
		
		if(point > 0)
		{
			PlayerPrefs.SetInt("spawn_point", point);
		}
		
		Application.LoadLevel("Loading");
	}
}
