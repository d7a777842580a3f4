/*
 * Slides a set of buttons between their scene positions and positions pushed out along one
 * direction. Awake records the scene positions and moves each button out, then Start eases them
 * back in. Animate switches the target and plays an optional sound.
 */
using UnityEngine;

public class gui_button_animation : MonoBehaviour
{
	public EnumBA type;
	[SerializeField]
	private float start_position = 1;
	[SerializeField]
	private float speed = 10;
	[SerializeField]
	private float step = 0.5f;
	[SerializeField]
	private AudioClip sound;
	[SerializeField]
	private Transform[] button;

	private Vector3[] button_position;
	private Vector3[] button_start_position;
	private Vector3[] button_end_position;

	private float temp_speed;

	void Awake()
	{
		RecPosition();
		SetPosition();
	}
	void Start()
	{
		Animate(true);
	}
	// Update is called once per frame
	void Update()
	{
		for(int i=0; i < button.Length; i++)
		{
			// Lerping by speed times frame time covers a fixed fraction of the remaining distance
			// each frame, so buttons slow as they near the target.
			button[i].position = Vector3.Lerp(button[i].position,button_position[i],temp_speed*Time.deltaTime);
		}
	}
	public void Animate(bool _start)
	{
		if(_start)
		{
			button_position = button_start_position;
			temp_speed = speed;
		}
		else
		{
			button_position = button_end_position;
			// Moving out uses a third of the speed, so the exit is slower than the entry.
			temp_speed = speed/3;
		}
		if(sound)
		{
			AudioSource.PlayClipAtPoint(sound,transform.position,0.5f);
		}
	}
	void RecPosition()
	{
		button_start_position = new Vector3[button.Length];
		for(int i=0; i < button.Length; i++)
		{
			button_start_position[i] = button[i].position;
		}
	}
	void SetPosition()
	{
		Vector2 temp = Vector2.zero;
		button_end_position = new Vector3[button.Length];
		if(type == EnumBA.up)
		{
			temp = new Vector2(0,-1);
		}
		else
		{
			if(type == EnumBA.down)
			{
				temp = new Vector2(0,1);
			}
			else
			{
				if(type == EnumBA.left)
				{
					temp = new Vector2(-1,0);
				}
				else
				{
					if(type == EnumBA.right)
					{
						temp = new Vector2(1,0);
					}
				}
			}
		}
		 for(int i=0; i < button.Length; i++)
		 {
		 	// Each button is pushed farther than the one before it: with start_position 1 and step
		 	// 0.5, button 0 moves 0.5 units and button 1 moves 1.0.
		 	button[i].position += new Vector3(temp.x*start_position*(step*(i+1)),temp.y*start_position*(step*(i+1)),0);
		 	button_end_position[i] = button[i].position;
		 }
	}
	public enum EnumBA
	{
		up,down,left,right
	}
}
