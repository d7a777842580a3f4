using UnityEngine;

// The clock of the town (on "Weather"): it runs time_speed game minutes a second,
// feeds sc_game.time (opening hours, day and night sounds) and keeps itself in PlayerPrefs.
public class sc_weather : MonoBehaviour
{
	public Vector3 time;// x hour 0..23, y minute, z day of the week 0..6
	public float _time;// part of the day: 0 morning, 1 day, 2 evening, 3 night (language.time)
	public float time_speed = 2;

	[SerializeField]
	private sc_game script_game;
	[SerializeField]
	private float volume = 1;

	private float timer;

	void Awake()
	{
		time = new Vector3(PlayerPrefs.GetInt("time_x"), PlayerPrefs.GetInt("time_y"), PlayerPrefs.GetInt("time_z"));
		PartOfDay();
	}

	void Update()
	{
		timer += Time.deltaTime * time_speed;
		if (timer >= 1)
		{
			timer -= 1;
			time.y++;
			if (time.y >= 60)
			{
				time.y = 0;
				time.x++;
			}
			if (time.x >= 24)
			{
				time.x = 0;
				time.z++;
			}
			if (time.z >= 7)
			{
				time.z = 0;
			}
			PartOfDay();
			SaveTime();
		}
		if (script_game)
		{
			script_game.time = time;
		}
	}

	void PartOfDay()
	{
		if (time.x < 5) _time = 3;
		else if (time.x < 12) _time = 0;
		else if (time.x < 17) _time = 1;
		else if (time.x < 21) _time = 2;
		else _time = 3;
	}

	public void SaveTime()
	{
		PlayerPrefs.SetInt("time_x", (int)time.x);
		PlayerPrefs.SetInt("time_y", (int)time.y);
		PlayerPrefs.SetInt("time_z", (int)time.z);
	}

	// quiet while a window stops the game
	public void StopSound(bool stop)
	{
		if (audio)
		{
			audio.volume = stop ? 0 : volume;
		}
	}
}
