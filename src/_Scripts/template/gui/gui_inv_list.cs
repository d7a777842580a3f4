/*
 * Draws a scrollable one-column list of rows during OnGUI, each an icon with two labels, and
 * records the clicked row in select and select_index for other scripts to read. Position and sizes
 * are fractions of the screen, taken from the transform's local position and scale and from the
 * slot and scroll sizes, so the list rescales with the window. Reset empties the rows and drops
 * the selection.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class gui_inv_list : MonoBehaviour {
	
	[SerializeField] Vector2		scrollPosition;
	
	[SerializeField] Texture2D		texture;		
	[SerializeField] Texture2D		texture_select;	 		

	[SerializeField] AudioClip		sound;
	
	[SerializeField] GUISkin		skin_0;	
	[SerializeField] GUIStyle		gui_style_text_0;	
	[SerializeField] GUIStyle		gui_style_text_1;
	
	public bool						select;			// a row is chosen
	public int						select_index;
	
	[SerializeField] float			font_size = 1;
	
	[SerializeField] Vector2		slot_size = new Vector2(0.1f,0.1f);
	[SerializeField] Vector2		scroll_size = new Vector2(0.1f,0.1f);
	
	public List<ClassGiuInvList>	element			 = new List<ClassGiuInvList>();


	/// <summary>
	/// Clears the list itself, so any script holding the same List also sees it empty.
	/// </summary>
	public void	Reset ()
	{
		element.Clear();

		select			= false;
		select_index 	= 0;
		scrollPosition	= Vector2.zero;
	}

	void OnGUI ()
	{
		if (skin_0)	GUI.skin = skin_0;

		// Fractions become pixels: a localPosition.x of 0.2 on a 1000-pixel-wide screen puts the
		// list at x 200.
		Vector2 pos 	= new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		Vector2 temp_slot_size 	= new Vector2(Screen.width*slot_size.x, Screen.height*slot_size.y);
		Vector2 temp_scroll_size	= new Vector2(Screen.width*scroll_size.x, Screen.height*scroll_size.y);
		Vector2 temp_size  = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		
		if (texture)
				GUI.DrawTexture(new Rect(pos.x, pos.y, temp_size.x + temp_scroll_size.x, temp_size.y + temp_scroll_size.y), texture);	

		// The view adds the scrollbar space to the scaled size, and the content is one slot wide
		// and as tall as all rows, so scrolling starts only when the rows overflow.
		scrollPosition = GUI.BeginScrollView(new Rect(pos.x, pos.y, temp_size.x + temp_scroll_size.x, temp_size.y + temp_scroll_size.y), scrollPosition, new Rect(0,0,temp_slot_size.x , element.Count*temp_slot_size.y));		
			for (int i=0;i < element.Count;i++)
			{
				Rect cell = new Rect(0, temp_slot_size.y * i, temp_slot_size.x, temp_slot_size.y);

				bool button = GUI.Button(cell, string.Empty);

				// icon, then text_0 and text_1 (the price) beside it
				if (element[i].texture)
					GUI.DrawTexture(new Rect(cell.x, cell.y, cell.height, cell.height), element[i].texture);

				if (gui_style_text_0!=null)
				{
					// The sum and divisions are integer: 1920+1080 gives 3000/3/100 = 10, times (1
					// + 1) is 20, while 800+600 gives 4, so 8.
					gui_style_text_0.fontSize = (int)((Screen.width+Screen.height)/3/100 * (1 + font_size));
					// Both labels get the same rect beside the icon, so their styles decide where
					// each text sits in it.
					GUI.Label(new Rect(cell.x + cell.height, cell.y, cell.width - cell.height, cell.height), element[i].text_0, gui_style_text_0);
				}
				if (gui_style_text_1!=null)
				{
					gui_style_text_1.fontSize = (int)((Screen.width+Screen.height)/3/100 * (1 + font_size));
					GUI.Label(new Rect(cell.x + cell.height, cell.y, cell.width - cell.height, cell.height), element[i].text_1, gui_style_text_1);
				}

				// Drawn after the icon and labels so the selection mark lies over the whole row.
				if (select && i == select_index)	if (texture_select)
					GUI.DrawTexture(cell, texture_select);

				if (button)
				{
					// The transform's own AudioSource is used first; the clip plays at the
					// transform's position only when there is none.
					if (transform.audio) transform.audio.Play(); else if (sound)
						AudioSource.PlayClipAtPoint(sound, transform.position, 1);

					select			= true;
					select_index	= i;
				}
			}

		GUI.EndScrollView();
	}
				
}
