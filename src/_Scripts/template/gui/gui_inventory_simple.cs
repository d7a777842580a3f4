/*
 * Draws a scrollable one-column shop list during OnGUI: each ClassGIS row shows its icon on the
 * left, its price in the upper half and text_0 in the lower half, and a click stores that row in
 * select_num. GUI.depth is set from depth every frame so this list can be layered against other
 * OnGUI scripts.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class gui_inventory_simple : MonoBehaviour
{
	/// <summary>
	/// Starts at 0, so the first row is highlighted before any click; a value past the last row
	/// highlights none.
	/// </summary>
	public int select_num;
	[SerializeField] private int depth;
	
	[SerializeField] private float font_size = 1;
	[SerializeField] private Vector2 slot_size = new Vector2(0.1f, 0.1f);
	[SerializeField] private Vector2 scroll_size = new Vector2(0.1f, 0.1f);
	
	[SerializeField] private Vector2 scrollPosition;
	
	[SerializeField] private Texture2D texture_select;
	[SerializeField] private AudioClip sound;
	[SerializeField] private GUISkin skin_0;
	[SerializeField] private GUIStyle gui_style_text;
	
	public List<ClassGIS> objects = new List<ClassGIS>();
	
	private void OnGUI()
	{
		GUI.depth = depth;
		if (skin_0) GUI.skin = skin_0;
		
		Vector2 temp_position = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		Vector2 temp_slot_size = new Vector2(Screen.width*slot_size.x, Screen.height*slot_size.y);
		Vector2 temp_scroll_size = new Vector2(Screen.width*scroll_size.x, Screen.height*scroll_size.y);
		Vector2 temp_size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		
		scrollPosition = GUI.BeginScrollView(new Rect(temp_position.x, temp_position.y,
                                                        temp_size.x + temp_scroll_size.x,
                                                        temp_size.y + temp_scroll_size.y),
                                                        scrollPosition, new Rect(0, 0, temp_slot_size.x, objects.Count*temp_slot_size.y)
                                            );
		for (int i = 0; i < objects.Count; i++)
		{
			Rect cell = new Rect(0, temp_slot_size.y*i, temp_slot_size.x, temp_slot_size.y);
			bool button = GUI.Button(cell, string.Empty);
			if (objects[i].texture)
			{
				GUI.DrawTexture(new Rect(cell.x, cell.y, cell.height, cell.height), objects[i].texture);
			}
			if (gui_style_text != null)
			{
				// Whole numbers until the float multiply: 1280+720 is 2000, /3 gives 666, /100
				// gives 6, times (1 + 1) is 12.
				gui_style_text.fontSize = (int)(((Screen.width + Screen.height)/3)/100*(1.0f + font_size));
				// the price, and the mark (e.g. "bought") under it
				GUI.Label(new Rect(cell.x + cell.height, cell.y, cell.width - cell.height, cell.height/2), objects[i].price.ToString(), gui_style_text);
				GUI.Label(new Rect(cell.x + cell.height, cell.y + cell.height/2, cell.width - cell.height, cell.height/2), objects[i].text_0, gui_style_text);
			}
			if (i == select_num && texture_select)
			{
				GUI.DrawTexture(cell, texture_select);
			}
			if (button)
			{
				if (transform.audio) transform.audio.Play(); else if (sound)
					AudioSource.PlayClipAtPoint(sound, transform.position, 1);
				// Only the index is stored and nothing is called, so other scripts must read
				// select_num themselves.
				select_num = i;
			}
		}
		GUI.EndScrollView();
	}
}
