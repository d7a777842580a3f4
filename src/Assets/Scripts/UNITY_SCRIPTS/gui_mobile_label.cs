/*
 * Draws an optional backdrop texture with an editable text field over it. Its size comes from
 * screen fractions per axis or, with proporce, from one screen-derived scale that keeps its aspect
 * ratio. Update caches the rectangle and text offset. OnGUI draws from them and writes what the
 * user types back into text.
 */
using UnityEngine;

#pragma warning disable 0649
[ExecuteInEditMode]
public class gui_mobile_label : MonoBehaviour
{
	[SerializeField] private bool proporce;
	[SerializeField] private bool center;
	[SerializeField] private bool Shadow;
	[SerializeField] private float font_size;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private int depth;
	[SerializeField] private Vector2 font_position;
	[SerializeField] private Vector2 text_max_size;
	
	public Texture2D texture;
	public string text;
	public GUIStyle gui_style;
	public Color32 color = Color.white;
	
	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private Vector2 font_pos;
	private float scale;
	private Rect rect;
	
	void Update()
	{
		// Integer division: 1920+1080 gives a scale of 1000, used for both proportional sizing and
		// font size.
		scale = (Screen.width + Screen.height)/3;
		position = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		if (proporce)
		{
			size = new Vector2(scale*transform.localScale.x, scale*transform.localScale.y);
		}
		else
		{
			size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		}
		// center shifts the rect back by half its size, so the transform position marks its
		// middle.
		if (center) center_pos = -size/2; else center_pos = Vector2.zero;
		rect = new Rect(position.x + center_pos.x, position.y + center_pos.y, size.x, size.y);
		font_pos = new Vector2(size.x*font_position.x, size.y*font_position.y);
		
		if (gui_style != null)
		{if (gui_style.wordWrap)
		{
			// With word wrap on, the text is confined to text_max_size as a fraction of the rect.
			gui_style.fixedWidth = size.x*text_max_size.x;
			gui_style.fixedHeight = size.y*text_max_size.y;
		}}
	}
	
	private void OnGUI()
	{
		GUI.depth = depth;
		GUI.color = color;
		if (texture)
		{
			GUI.DrawTexture(rect, texture);
		}
		
		GUI.color = Color.white;
		
		if (gui_style != null)
		{
			gui_style.fontSize = (int)(scale/100.0f*(1.0f + font_size));
			
			if (Shadow)
			{
				GUI.color = Color.black;
				// The shadow offset is shadow_size thousandths of scale: 0.3 at scale 1000 gives
				// 0.3 pixels.
				GUI.Label(new Rect(rect.position.x + font_pos.x + shadow_size*scale/1000,
                            rect.position.y + font_pos.y + shadow_size*scale/1000,
                            rect.width, rect.height), text, gui_style);
			}
			
			GUI.color = Color.white;
			
			// Assigning the field's return value is what keeps the user's edits in text.
			text = GUI.TextField(new Rect(rect.position.x + font_pos.x, rect.position.y + font_pos.y, rect.width, rect.height), text, gui_style);
		}
	}
}
#pragma warning restore 0649
