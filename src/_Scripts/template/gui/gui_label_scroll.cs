/*
 * Draws a scrolling text label whose screen rectangle comes from the transform, with localPosition
 * and localScale read as fractions of the screen. Update computes the position, size, centering
 * offset and font size into fields. OnGUI then builds its rect from those fields, so it draws with
 * whatever Update last computed. The text is drawn twice, first in black and shifted by 3 pixels
 * as a shadow, then in white on top.
 */
using UnityEngine;

[System.Serializable]
public class ClassGLS{
	public string text;
	public Color color;
}

[ExecuteInEditMode()]
public class gui_label_scroll : MonoBehaviour {

	public string		text;
	
	public Vector2		text_max_size;
	public int			height;
	
	public Vector2		scroll_size = new Vector2(30,30);
	public Vector2		scroll_size_thumb = new Vector2(30,30);

	public bool			proporce;	
	public bool			center;	
	
	public float		font_size;
		
	public GUIStyle		gui_style;			
	public GUISkin		gui_skin;
	[HideInInspector]public Vector2		scrollPosition = Vector2.zero;
	
	Vector2				position;
	Vector2				size;
	Vector2				center_pos;
	float				scale;
	
	Rect				rect;
	

	void Update () {
		
		// The sum is divided as integers before it becomes a float, so 1920x1080 gives 1000. With
		// proporce set, both axes scale by this one value, so the box keeps its aspect ratio.
		scale = (Screen.width+Screen.height)/3;

		position = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		if (proporce) 
			size = new Vector2(scale*transform.localScale.x, scale*transform.localScale.y); 
		else  
			size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		
		if (center) center_pos = -size/2; else center_pos = Vector2.zero;

		if (gui_style != null) 
		{
		// At a scale of 1000 and a font_size of 1, this gives 10 * 2 = 20.
		gui_style.fontSize = (int)(scale/100 * (1 + font_size));
		
		if  (gui_style.wordWrap) 
			{
			gui_style.fixedWidth = size.x * text_max_size.x - scroll_size.x;
			gui_style.fixedHeight = size.y * text_max_size.y;
			}
		}
		
	}
	
	

	
	void OnGUI () 
	{
		
		rect = new Rect(position.x + center_pos.x, position.y + center_pos.y, size.x, size.y);
		
			if (gui_skin)
			{
			// Screen.width/10 is integer division, so at 1920 wide a scroll_size.x of 0.1 gives
			// 19.2 pixels.
			gui_skin.verticalScrollbar.fixedWidth = scroll_size.x * (Screen.width/10);
			gui_skin.verticalScrollbarThumb.fixedWidth = scroll_size_thumb.x * (Screen.width/10);
			gui_skin.verticalScrollbar.fixedHeight = scroll_size.y * (Screen.height/10);
			gui_skin.verticalScrollbarThumb.fixedHeight = scroll_size_thumb.y * (Screen.height/10);
			}
		GUI.skin = gui_skin;
		// The content is as tall as the box plus height, so height sets the extra scroll range;
		// the final true keeps the vertical bar always shown.
		scrollPosition = GUI.BeginScrollView(rect, scrollPosition, new Rect(0, 0, (size.x - scroll_size.x)/2, size.y + (height)), false, true);
		GUI.color = Color.black;
		GUI.Label(new Rect(3,3,size.x, size.y + (height)), text, gui_style);
		GUI.color = Color.white;
		GUI.Label(new Rect(0,0,size.x, size.y + (height)), text, gui_style);		
		GUI.EndScrollView();

	
	}
	
	
}
