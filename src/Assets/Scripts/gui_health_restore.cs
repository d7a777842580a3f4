/*
 * Draws a texture whose width and/or height swing between full and mirrored size around a fixed
 * centre. Update computes the rect from the Transform, then steps temp_scale for each enabled
 * axis. OnGUI draws the texture in that rect with the set colour and alpha.
 */
using UnityEngine;

[ExecuteInEditMode]
public class gui_health_restore : MonoBehaviour
{
	[SerializeField]
	private bool center;
	[SerializeField]
	private bool proporce;
	[SerializeField]
	private bool Shadow;
	[SerializeField]
	private bool horisontal; 
	[SerializeField]
	private bool vertical;
	[SerializeField]
	private Vector2 texture_size = new Vector2(1,1);
	/// <summary>
	/// Per-axis factor that oscillates between -1 and 1. It stays at 1 on any axis that is not
	/// enabled.
	/// </summary>
	private Vector2 temp_scale = new Vector2(1,1);
	[SerializeField]
	private float shadow_size = 0.3f;
	[SerializeField]
	private Texture2D texture;
	[SerializeField]
	private int depth;
	[SerializeField]
	private float alpha = 1;
	[SerializeField]
	private float speed = 0.01f;
	public Color32 color;

	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private float scale;
	private Rect rect;
	/// <summary>
	/// direction1 and direction2 record whether each axis is currently growing back towards 1.
	/// </summary>
	private bool direction1;
	private bool direction2;
	
	void Update()
	{
		scale = (Screen.width+Screen.height)/3;
		if(proporce)
		{
			size = new Vector2(scale*transform.localScale.x,scale*transform.localScale.y);
		}
		else
		{
			size = new Vector2(Screen.width*transform.localScale.x,Screen.height*transform.localScale.y);
		}
		if(center)
		{
			center_pos = -size/2;
		}
        else
        {
            center_pos = Vector2.zero;
        }
		// Offsets the start so the scaled texture stays centred. For example, width 100,
		// texture_size 1 and temp_scale 0.5 give an offset of 50 - 25 = 25, so the 50-pixel rect
		// spans 25 to 75.
		position = new Vector2(Screen.width*transform.localPosition.x+(size.x/2-size.x*texture_size.x*temp_scale.x/2),Screen.height*transform.localPosition.y+(size.y/2-size.y*texture_size.y*temp_scale.y/2));
		if(horisontal)
		{
			size.x *= temp_scale.x;
		}
		if(vertical)
		{
			size.y *= temp_scale.y;
		}
		rect = new Rect(position.x+center_pos.x,position.y+center_pos.y,size.x*texture_size.x,size.y*texture_size.y);
		if(horisontal)
		{
			// Steps happen per frame, not per second: with speed 0.01, going from 1 to -1 takes
			// about 200 updates.
			if(temp_scale.x > -1 && !direction1)
			{
				temp_scale.x -= speed;
				if(temp_scale.x <= -1)
				{
					direction1 = true;
				}
			}
			if(temp_scale.x < 1 && direction1)
			{
				temp_scale.x += speed;
				if(temp_scale.x >= 1)
				{
					direction1 = false;
				}
			}
		}
		if(vertical)
		{
			if(temp_scale.y > -1 && !direction2)
			{
				temp_scale.y -= speed;
				if(temp_scale.y <= -1)
				{
					direction2 = true;
				}
			}
			if(temp_scale.y < 1 && direction2)
			{
				temp_scale.y += speed;
				if(temp_scale.y >= 1)
				{
					direction2 = false;
				}
			}
		}
	}
	void OnGUI()
	{
		GUI.depth = depth;
		float temp_shadow_size = ((Screen.width+Screen.height)*0.0005f)*shadow_size;
		Color temp = color;
		// The alpha field replaces the colour's own alpha.
		temp.a = alpha;
		GUI.color = temp;
		if(texture)
		{
			GUI.DrawTexture(rect,texture);
		}
	}
}
