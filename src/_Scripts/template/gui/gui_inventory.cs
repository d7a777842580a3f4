/*
 * Draws a grid inventory of scale.x by scale.y slots in a scroll view, filling the slots in row
 * order from objects, whose entries are ids looked up in sc_info's objects for their images. Slots
 * before not_sell_index get a lock overlay and the chosen slot a select overlay. A click on a
 * filled slot stores its position in select_num and passes index, the list and that position to
 * the windows script, or to global_windows when there is no windows script. Sizes are screen
 * fractions from the transform and the size fields.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class gui_inventory : MonoBehaviour {
	
	[SerializeField] int 			index;				// 0 or 1: which selection of the window script
	public Vector2					scale;				// x columns, y rows
	[SerializeField] Vector2		scrollPosition;
	
	[SerializeField] Texture2D		texture;		
	[SerializeField] Texture2D		texture_select;	
	[SerializeField] Texture2D		texture_lock;		// on the cells before not_sell_index
		
	[SerializeField] AudioClip		sound;
	
	[SerializeField] GUISkin		skin_0;	
			
	[SerializeField] sc_info		script_info;
	[SerializeField] windows		script_windows;
	[SerializeField] global_windows script_global_windows;

	int								select_num;
	public int						not_sell_index;		// the first cells are not for sale
	
	[SerializeField] Vector2		slot_size = new Vector2(0.1f,0.1f);
	[SerializeField] Vector2		scroll_size = new Vector2(0.1f,0.1f);
	[SerializeField] Vector2		back_round_size = new Vector2(0.01f,0.01f);
	
	// ids into sc_info.objects
	public List<int>				objects			 = new List<int>();


	public void	Reset ()
	{
		// A new list replaces the old one instead of clearing it, so a list another script still
		// holds keeps its contents.
		objects			= new List<int>();

		select_num	 	= 0;
		scrollPosition	= Vector2.zero;
	}

	public void Sort ()
	{
		// Sorts ids ascending; select_num is a position, not an id, so after sorting it can point
		// at a different object.
		objects.Sort();
	}

	// sends the selected cell to the window script again
	public void SelectObject ()
	{
		if (script_windows)
			script_windows.SelectObject(index, objects, select_num);
		else
		if (script_global_windows)
			script_global_windows.SelectObject(index, objects, select_num);
	}

	void OnGUI ()
	{
		Vector2 pos 	= new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		Vector2 temp_slot_size 	= new Vector2(Screen.width*slot_size.x, Screen.height*slot_size.y);
		Vector2 temp_scroll_size	= new Vector2(Screen.width*scroll_size.x, Screen.height*scroll_size.y);
		Vector2 temp_back_round_size	= new Vector2(Screen.width*back_round_size.x, Screen.height*back_round_size.y);  
		Vector2 temp_size  = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		
		// Ceil lets a fractional row count fill whole rows: scale.y 2.5 gives content 3 slots
		// tall, matching the loop, which runs i = 0, 1, 2.
		Vector2 text_size  = new Vector2(scale.x*temp_slot_size.x, Mathf.Ceil(scale.y)*temp_slot_size.y);


		int temp_int = 0;
		
		// The background grows by back_round_size on every side, so it frames the scroll view as a
		// border.
		if (texture)
				GUI.DrawTexture(new Rect(pos.x - temp_back_round_size.x, 
										 pos.y - temp_back_round_size.y, 
										 temp_size.x + temp_scroll_size.x + temp_back_round_size.x*2, 
										 temp_size.y + temp_scroll_size.y + temp_back_round_size.y*2), 
										 texture);	

		if (skin_0)
		{
			GUI.skin					= skin_0;
			// Scrollbar thickness follows scroll_size, the same space the view rect adds, so each
			// bar fills its reserved strip.
			skin_0.verticalScrollbar.fixedWidth  		= temp_scroll_size.x;
			skin_0.verticalScrollbarThumb.fixedWidth	= temp_scroll_size.x;
			skin_0.horizontalScrollbar.fixedHeight  	= temp_scroll_size.y;
			skin_0.horizontalScrollbarThumb.fixedHeight	= temp_scroll_size.y;
		}

		// Pulls the selection back inside the list after it shrinks; an empty list gives -1, which
		// no slot matches.
		if (select_num >= objects.Count) {select_num = objects.Count-1;}

		scrollPosition = GUI.BeginScrollView(new Rect(pos.x, pos.y, temp_size.x + temp_scroll_size.x, temp_size.y + temp_scroll_size.y), scrollPosition, new Rect(0,0,text_size.x , text_size.y));		
			for (int i=0;i < scale.y;i++)
				for (int j=0;j < scale.x;j++)
				{
					Rect cell = new Rect(temp_slot_size.x * j, temp_slot_size.y * i, temp_slot_size.x, temp_slot_size.y);

					// every cell is a slot, the empty ones too
					bool button = GUI.Button(cell, string.Empty);

					// temp_int counts every slot, filled or not, so slot k in row order shows
					// objects[k]; empty slots still draw a button, but their clicks do nothing.
					if (temp_int < objects.Count)
					{
						if (script_info)	if (script_info.objects[objects[temp_int]].image)
								GUI.DrawTexture(cell, script_info.objects[objects[temp_int]].image);

						if (temp_int < not_sell_index)	if (texture_lock)
								GUI.DrawTexture(cell, texture_lock);

						if (temp_int == select_num)	if (texture_select)
								GUI.DrawTexture(cell, texture_select);

						if (button)
						{
							if (transform.audio) transform.audio.Play(); else if (sound)
								AudioSource.PlayClipAtPoint(sound, transform.position, 1);

							select_num = temp_int;
							SelectObject();
						}
					}
				temp_int++;
				}

		GUI.EndScrollView();
			
	}
	
}
