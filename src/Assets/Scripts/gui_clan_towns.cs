/*
 * Lists clans and their buildings in a scrollable GUI panel and lets the user pick one building.
 * Each clan block takes a header row, one row per building and one spare row. size_level sums
 * those rows first, so the scroll content height matches the drawing loop. Clicking a building row
 * stores the clan and building indices in select_num and select_num2 and plays a sound. Reset
 * clears the list and the selection.
 */
using System;using System.Collections;

using System.Collections.Generic;

using UnityEngine;

[ExecuteInEditMode]
public class gui_clan_towns : MonoBehaviour
{
	public List<ClassClan> clan = new List<ClassClan>();
	[SerializeField]
	private int index;
	[SerializeField]
	private Vector2 slot_size = new Vector2(0.1f,0.1f);
	[SerializeField]
	private Vector2 scroll_size = new Vector2(0.1f,0.1f);
	[SerializeField]
	private Vector2 back_round_size = new Vector2(0.01f,0.01f);
	[SerializeField]
	private float font_size = 1;
	[SerializeField]
	private bool shadow;
	[SerializeField]
	private float shadow_size = 0.3f;
	[SerializeField]
	private Texture2D texture;
	[SerializeField]
	private Texture2D texture_button;
	[SerializeField]
	private Texture2D texture_select;
	[SerializeField]
	private AudioClip sound;
	[SerializeField]
	private GUISkin skin_0;
	[SerializeField]
	private GUIStyle gui_style_text;
	[SerializeField]
	private sc_global_game script_game;
	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private global_windows script_global_windows;
	[SerializeField]
	private sc_language language;

	public int select_num;
	public int select_num2;
	public int unit_count;
	public string text;
	[SerializeField]
	private Vector2 scrollPosition;
    
	/// <summary>
	/// Empties the list and returns the selection and scroll position to the start.
	/// </summary>
	public void Reset()
	{
		clan = new List<ClassClan>();
		select_num = 0;
		select_num2 = 0;
		scrollPosition = Vector2.zero;
	}
	void OnGUI()
	{
		// Scales with the screen: (1920+1080)*0.0005*0.3 = 0.45 pixels at shadow_size 0.3.
		float temp_shadow_size = ((Screen.width+Screen.height)*0.0005f)*shadow_size;
		Vector2 position = new Vector2(Screen.width*transform.localPosition.x,Screen.height*transform.localPosition.y);
		Vector2 size_s = new Vector2(Screen.width*slot_size.x,Screen.height*slot_size.y);
		Vector2 size_ss = new Vector2(Screen.width*scroll_size.x,Screen.height*scroll_size.y);
		Vector2 size_back = new Vector2(Screen.width*back_round_size.x,Screen.height*back_round_size.y);
		Vector2 size = new Vector2(Screen.width*transform.localScale.x,Screen.height*transform.localScale.y);
		if(texture)
		{
			// The background extends by size_back on every side and includes the scrollbar area,
			// so it frames the whole scroll view.
			GUI.DrawTexture(new Rect(position.x-size_back.x,position.y-size_back.y,size.x+size_ss.x+size_back.x*2,size.y+size_ss.y+size_back.y*2),texture);
		}
		if(skin_0)
		{
			GUI.skin = skin_0;
			// Scrollbar thickness follows scroll_size, so it scales with the screen like the slots
			// do.
			skin_0.verticalScrollbar.fixedWidth = size_ss.x;
			skin_0.verticalScrollbarThumb.fixedWidth = size_ss.x;
			skin_0.horizontalScrollbar.fixedHeight = size_ss.y;
			skin_0.horizontalScrollbarThumb.fixedHeight = size_ss.y;
		}
		// Starts at one slot for the title row. With slot height 50 and clans of 3 and 1
		// buildings, the content is 50 + 50*5 + 50*3 = 450 pixels tall.
		float size_level = size_s.y;
		for(int i=0; i < clan.Count; i++)
		{
			size_level += (size_s.y)*(clan[i].building.Count+2);
		}
		scrollPosition = GUI.BeginScrollView(new Rect(position.x,position.y,size.x+size_ss.x,size.y+size_ss.y),scrollPosition,new Rect(0,0,1,size_level));
		GUI.Box(new Rect(0,0,size_s.x,size_s.y),string.Empty);
		if(gui_style_text != null)
		{
			float position_level = size_s.y;
			if(clan.Count > 0)
			{
				unit_count = 0;
				for(int i=0; i < clan.Count; i++)
				{
					ClassClan temp_clan = clan[i];
					// The selected clan's block is drawn at full brightness; the other blocks are
					// dimmed to gray.
					if(i == select_num)
					{
						GUI.color = Color.white;
					}
					else
					{
						GUI.color = Color.gray;
					}
					GUI.Box(new Rect(0,position_level,size_s.x,size_s.y*(temp_clan.building.Count+2)),string.Empty);
					GUI.color = Color.white;
					// Integer division on screen size: 1920+1080 gives 3000/3/100 = 10, so
					// font_size 1 gives 20.
					gui_style_text.fontSize = (int) ((Screen.width+Screen.height)/3/100*(1+font_size));
					// Text takes the clan's colour without its alpha. It is set back to white
					// after the loop so the title is drawn in white.
					gui_style_text.normal.textColor = new Color(temp_clan.color.r,temp_clan.color.g,temp_clan.color.b);
					for(int k=0; k < temp_clan.building.Count; k++)
					{
						// Each building entry is an index into script_game.unit. The label is the
						// unit's name from the current language's list, followed by its unit count
						// in brackets.
						string temp_building = language.unit_name.language[language.language].text[script_game.unit[temp_clan.building[k]].GetComponent<sc_global_unit>().global_unit.name_index] + " (" + script_game.unit[temp_clan.building[k]].GetComponent<sc_global_unit>().global_unit.unit_count + ")";
						// The button is inset by a tenth of the slot width on each side and takes
						// 90 percent of the row height.
						bool temp_button_clik = GUI.Button(new Rect(size_s.x/10,position_level+size_s.y+size_s.y*k,size_s.x-size_s.x/5,size_s.y*0.9f),string.Empty);
						if(temp_button_clik)
						{
							// An AudioSource on this object takes priority; the loose clip plays
							// only when there is none.
							if(transform.audio)
							{
								transform.audio.Play();
							}
							else
							{
								if(sound)
								{
									AudioSource.PlayClipAtPoint(sound,transform.position,1f);
								}
							}
							select_num = i;
							select_num2 = k;
						}
						if(shadow)
						{
							GUI.color = Color.black;
							GUI.Label(new Rect(0+temp_shadow_size,position_level+size_s.y+size_s.y*k+temp_shadow_size,size_s.x,size_s.y),temp_building,gui_style_text);
						}
						GUI.color = Color.white;
						GUI.Label(new Rect(0,position_level+size_s.y+size_s.y*k,size_s.x,size_s.y),temp_building,gui_style_text);
						if(i == select_num && k == select_num2)
						if(texture_select)
						{
							GUI.DrawTexture(new Rect(size_s.x/10,position_level+size_s.y+size_s.y*k,size_s.x-size_s.x/5,size_s.y*0.9f),texture_select);
						}
					}
					// Pulls select_num back to the last clan when it points past the end, for
					// example after the list shrinks.
					if(select_num >= clan.Count)
					{
						select_num = clan.Count-1;
					}
					// The header is drawn after the building rows, in the block's first row.
					string temp = temp_clan.name + " (" + temp_clan.building.Count + ")";
					if(shadow)
					{
						GUI.color = Color.black;
						GUI.Label(new Rect(0+temp_shadow_size,position_level+temp_shadow_size,size_s.x,size_s.y),temp,gui_style_text);
					}
					GUI.color = Color.white;
					GUI.Label(new Rect(0,position_level,size_s.x,size_s.y),temp,gui_style_text);
					// Advances by the same row count that size_level used, so drawing and content
					// height stay in step.
					position_level += size_s.y*(temp_clan.building.Count+2);
				}
			}
			gui_style_text.normal.textColor = Color.white;
			if(shadow)
			{
				GUI.color = Color.black;
				GUI.Label(new Rect(0+temp_shadow_size,0+temp_shadow_size,size_s.x,size_s.y),text,gui_style_text);
			}
			GUI.color = Color.white;
			GUI.Label(new Rect(0,0,size_s.x,size_s.y),text,gui_style_text);
		}
		GUI.EndScrollView();
	}
}
