/*
 * Draws a grid of clickable text slots inside a scroll view and tracks which slot is selected.
 * Each OnGUI pass recomputes every rect from the screen size and the transform. Rows come from
 * names.Count and the column count in scale.x, and the cells are walked row by row with one
 * running index into names and colors. A click plays a sound, stores the index in select_num and
 * forwards it to script_windows, or to script_global_windows when the first is unset. Reset
 * empties both lists and clears the selection and the scroll position.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class gui_list : MonoBehaviour {
	
	[SerializeField] int 			index;
	[SerializeField] Vector2		scale;
	[SerializeField] Vector2		scrollPosition;
	[SerializeField] bool			shadow;
	
	[SerializeField] Texture2D		texture;		
	[SerializeField] Texture2D		texture_select;	
		
	[SerializeField] AudioClip		sound;
	
	[SerializeField] GUISkin		skin_0;	
	[SerializeField] GUIStyle		gui_style_text;
			
	[SerializeField] sc_info		script_info;
	[SerializeField] windows		script_windows;
	[SerializeField] global_windows script_global_windows;

	/// <summary>
	/// Index of the highlighted slot; OnGUI lowers it to names.Count-1 whenever it runs past the
	/// end of the list.
	/// </summary>
	public int						select_num	= 0;
	/// <summary>
	/// Passed unchanged to global_windows.SelectList alongside the clicked index.
	/// </summary>
	public int						select_index;
	
	[SerializeField] float			font_size = 1;
	[SerializeField] float 			shadow_size = 0.3f;
	
	[SerializeField] Vector2		slot_size = new Vector2(0.1f,0.1f);
	[SerializeField] Vector2		scroll_size = new Vector2(0.1f,0.1f);
	[SerializeField] Vector2		back_round_size = new Vector2(0.01f,0.01f);
	
	
	
	public List<string>				names  			 = new List<string>();
	/// <summary>
	/// Per-slot text colors matched to names by index; this list may be shorter than names.
	/// </summary>
	public List<Color>				colors  		 = new List<Color>();


	public void	Reset ()
	{
		names			= new List<string>();
		colors			= new List<Color>();
		

		select_num	 	= 0;
		scrollPosition	= Vector2.zero;
		
	}

	void OnGUI ()
	{
		// Параметы для текста тени
		float temp_shadow_size = (Screen.width+Screen.height)*0.0005f*shadow_size;

		// The column count comes from the serialized scale.x and the rows are derived each frame:
		// 7 names over 3 columns gives Ceil(2.33) = 3 rows.
		scale.y	 = Mathf.Ceil(names.Count/scale.x);

		Vector2 pos 	= new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		Vector2 temp_slot_size 	= new Vector2(Screen.width*slot_size.x, Screen.height*slot_size.y);
		Vector2 temp_scroll_size	= new Vector2(Screen.width*scroll_size.x, Screen.height*scroll_size.y);
		Vector2 temp_back_round_size	= new Vector2(Screen.width*back_round_size.x, Screen.height*back_round_size.y);  
		Vector2 temp_size  = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		
		// The scrollable content covers the full grid (columns and rows times slot size), while
		// the visible area comes from localScale plus the scrollbar size.
		Vector2 text_size  = new Vector2(scale.x*temp_slot_size.x, scale.y*temp_slot_size.y);


		int temp_int = 0;
		
		// The background is enlarged by back_round_size on every side so it frames the scroll
		// view.
		if (texture)
				GUI.DrawTexture(new Rect(pos.x - temp_back_round_size.x, 
										 pos.y - temp_back_round_size.y, 
										 temp_size.x + temp_scroll_size.x + temp_back_round_size.x*2, 
										 temp_size.y + temp_scroll_size.y + temp_back_round_size.y*2), 
										 texture);	

		if (skin_0)
		{
			GUI.skin					= skin_0;
			skin_0.verticalScrollbar.fixedWidth  		= temp_scroll_size.x;
			skin_0.verticalScrollbarThumb.fixedWidth	= temp_scroll_size.x;
			skin_0.horizontalScrollbar.fixedHeight  	= temp_scroll_size.y;
			skin_0.horizontalScrollbarThumb.fixedHeight	= temp_scroll_size.y;
		}



		scrollPosition = GUI.BeginScrollView(new Rect(pos.x, pos.y, temp_size.x + temp_scroll_size.x, temp_size.y + temp_scroll_size.y), scrollPosition, new Rect(0,0,text_size.x , text_size.y));		
			// temp_int counts every cell in row-major order (i*scale.x + j), so cells past the end
			// of names are skipped but still counted.
			for (int i=0;i < scale.y;i++)
				for (int j=0;j < scale.x;j++)
				{
					if (names.Count>0)
						if (temp_int < names.Count)
						{

							// The button has no text and is drawn first, so the labels and the
							// highlight appear over it; its click result is acted on only after
							// drawing.
							bool button = GUI.Button(new Rect(temp_slot_size.x * j, 
															  temp_slot_size.y * i, 
															  temp_slot_size.x, 
															  temp_slot_size.y), 
															  string.Empty);

							if (select_num >= names.Count){select_num = names.Count-1;}

							if (gui_style_text!=null) 
									{

									// Integer math: at 1920x1080, 3000/3/100 = 10, and multiplying
									// by 1 + font_size (2 by default) gives 20.
									gui_style_text.fontSize = (int)((Screen.width+Screen.height)/3/100 * (1 + font_size));
									
									// The style is shared by all slots, so a slot with no matching
									// color keeps the color set for the slot before it; alpha is
									// dropped and becomes 1.
									if (colors.Count>0)
										if (temp_int < colors.Count)
										gui_style_text.normal.textColor = new Color(colors[temp_int].r ,colors[temp_int].g ,colors[temp_int].b);
									
									if (shadow)
									{
										// The shadow is the same label in black, offset by
										// temp_shadow_size; at 3000 total pixels and a shadow_size
										// of 0.3, that offset is 0.45 pixels.
										GUI.color = Color.black;
										GUI.Label(new Rect(temp_slot_size.x * j + temp_shadow_size, 
														   temp_slot_size.y * i + temp_shadow_size, 
														   temp_slot_size.x, 
														   temp_slot_size.y), 
														   names[temp_int],
														   gui_style_text);
									}
									
									GUI.color = Color.white;
									GUI.Label(new Rect(temp_slot_size.x * j, 
													   temp_slot_size.y * i, 
													   temp_slot_size.x, 
													   temp_slot_size.y), 
													   names[temp_int], 
													   gui_style_text);
									}
									// The highlight texture is drawn after the text, so it lies
									// over the label.
									if (temp_int == select_num)	if (texture_select)
															GUI.DrawTexture(new Rect(temp_slot_size.x * j, 
																					temp_slot_size.y * i, 
																					temp_slot_size.x, 
																					temp_slot_size.y), 
																					texture_select);	
							
							if (button)
							{
								// An AudioSource on this object takes priority; otherwise the clip
								// plays once at this object's position at full volume.
								if (transform.audio) transform.audio.Play(); else if (sound)
									AudioSource.PlayClipAtPoint(sound, transform.position, 1);
					
								select_num = temp_int;									
							
								// Only one receiver is notified: script_global_windows is called
								// only when script_windows is unset.
								if (script_windows)
									script_windows.SelectList(select_num);
								else
								if (script_global_windows)
									script_global_windows.SelectList(select_num, select_index);
												
							}
						}
				temp_int++;
				}

		GUI.EndScrollView();
			
	}
	
}
