/*
 * Draws a vertical, scrollable list of text rows with immediate-mode GUI. Its position and size
 * are fractions of the screen, taken from the transform's local position and scale. Each OnGUI
 * pass works out pixel sizes, draws an optional backdrop, sets the skin's scrollbar thickness,
 * then draws one box and label per entry of element. It lays texture_select over the row at
 * select_num. Reset empties the list and selection, and callers fill element and set select_num
 * between frames.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class gui_list_simple : MonoBehaviour
{
	/// <summary>
	/// Index of the highlighted row. OnGUI pulls it back to element.Count - 1 when it points past
	/// the end.
	/// </summary>
	public int select_num;
	public int select_index;
	[SerializeField] private int depth;
	
	[SerializeField] private float alpha = 1;
	[SerializeField] private float font_size = 1;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private Vector2 slot_size = new Vector2(0.1f, 0.1f);
	[SerializeField] private Vector2 scroll_size = new Vector2(0.1f, 0.1f);
	[SerializeField] private Vector2 back_round_size = new Vector2(0.01f, 0.01f);
	[SerializeField] private Color32 color = Color.white;
	
	[SerializeField] private Vector2 scrollPosition;
	
	[SerializeField] private bool shadow;
	
	[SerializeField] private Texture2D texture;
	[SerializeField] private Texture2D texture_select;
	[SerializeField] private AudioClip sound;
	[SerializeField] private GUISkin skin_0;
	[SerializeField] private GUIStyle gui_style_text;
	[SerializeField] private sc_info script_info;
	[SerializeField] private windows script_windows;
	[SerializeField] private global_windows script_global_windows;
	
	public List<ClassGLS> element = new List<ClassGLS>();

	/// <summary>
	/// Assigns a new empty list instead of clearing the old one, so any other reference to the
	/// previous list keeps its entries.
	/// </summary>
	public void Reset()
	{
		element = new List<ClassGLS>();
		select_num = 0;
		scrollPosition = Vector2.zero;
	}
	
	private void OnGUI()
	{
		GUI.depth = depth;
		
		// The shadow offset in pixels grows with screen size: at 1920x1080 with shadow_size 0.3 it
		// is 3000*0.0005*0.3 = 0.45.
		float temp_pos = (Screen.width + Screen.height)*0.0005f*shadow_size;
		Vector2 temp_position = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		Vector2 temp_slot_size = new Vector2(Screen.width*slot_size.x, Screen.height*slot_size.y);
		Vector2 temp_scroll_size = new Vector2(Screen.width*scroll_size.x, Screen.height*scroll_size.y);
		Vector2 temp_back_round_size = new Vector2(Screen.width*back_round_size.x, Screen.height*back_round_size.y);
		Vector2 temp_size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		// Content height is one slot per entry, so the view only scrolls once element.Count times
		// the slot height exceeds the visible height.
		Vector2 temp_all_size = new Vector2(temp_slot_size.x, element.Count*temp_slot_size.y);
		
		if (texture)
		{
			// The backdrop reaches back_round_size past the scroll view on every side, which is
			// why the margin is doubled in width and height.
			GUI.DrawTexture(new Rect(
                temp_position.x - temp_back_round_size.x, temp_position.y - temp_back_round_size.y,
                temp_size.x + temp_scroll_size.x + temp_back_round_size.x*2,
                temp_size.y + temp_scroll_size.y + temp_back_round_size.y*2), texture);
		}
		
		if (skin_0)
		{
			GUI.skin = skin_0;
			// These assignments write into skin_0's own styles, so every GUI call using this skin
			// gets the same scrollbar thickness.
			skin_0.verticalScrollbar.fixedWidth = temp_scroll_size.x;
			skin_0.verticalScrollbarThumb.fixedWidth = temp_scroll_size.x;
			skin_0.horizontalScrollbar.fixedHeight = temp_scroll_size.y;
			skin_0.horizontalScrollbarThumb.fixedHeight = temp_scroll_size.y;
		}
		
		scrollPosition = GUI.BeginScrollView(new Rect(temp_position.x, temp_position.y,
                                                        temp_size.x + temp_scroll_size.x,
                                                        temp_size.y + temp_scroll_size.y),
                                                        scrollPosition, new Rect(0, 0, temp_all_size.x, temp_all_size.y)
                                            );
		for (int i = 0; i < element.Count; i++)
		{
			Color temp_color = color;
			temp_color.a = alpha;
			GUI.color = temp_color;
			GUI.Box(new Rect(0, temp_slot_size.y*i, temp_slot_size.x, temp_slot_size.y), string.Empty);
			
			// The check runs on every row; with an empty list the loop body never runs, so
			// select_num is left unchanged.
			if (select_num >= element.Count)
			{
				select_num = element.Count - 1;
			}
			
            if (gui_style_text != null)
			{
				// Integer division happens before the float multiply. At 1280x720, 2000/3 = 666,
				// /100 = 6, and times (1 + font_size) with font_size 1 gives 12.
				gui_style_text.fontSize = (int)(((Screen.width + Screen.height)/3)/100*(1.0f + font_size));
				// The entry colour's alpha is dropped, so the text colour itself is fully opaque.
				gui_style_text.normal.textColor = new Color(element[i].color.r, element[i].color.g, element[i].color.b);
				if (shadow)
				{
					GUI.color = Color.black;
					GUI.Label(new Rect(temp_pos, temp_slot_size.y*i + temp_pos, temp_slot_size.x, temp_slot_size.y),
                            element[i].text, gui_style_text);
				}
				GUI.color = Color.white;
				
				GUI.Label(new Rect(0, temp_slot_size.y*i, temp_slot_size.x, temp_slot_size.y), element[i].text, gui_style_text);
			}
			// The selection texture is drawn after the label, so it sits over the row's text.
			if (i == select_num && texture_select)
			{
				GUI.DrawTexture(new Rect(0, temp_slot_size.y*i, temp_slot_size.x, temp_slot_size.y), texture_select);
			}
		}
		GUI.EndScrollView();
	}
}
