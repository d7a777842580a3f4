/*
 * Renders a scrollable changelog in which each ClassWhatsNewElement shows its text lines, then a
 * grid of texture thumbnails. The last array entry is drawn at the top. Update turns the
 * transform's fractional position and scale into pixels and derives the square cell size, and
 * OnGUI draws from those cached values. Lines with a non-negative type are replaced by a string
 * looked up through the language component.
 */
using UnityEngine;

[System.Serializable]
#pragma warning disable 0649
public class ClassWNEText
{
	public string text;
	/// <summary>
	/// -1 keeps text as written; 0 or more is an index into the language's string table.
	/// </summary>
	public int type = -1;
}
#pragma warning restore 0649

[System.Serializable]
#pragma warning disable 0649
public class ClassWhatsNewElement
{
	public float version;
	public Texture2D[] armor;
	public ClassWNEText[] text;
}
#pragma warning restore 0649

[ExecuteInEditMode]
#pragma warning disable 0649
public class gui_list_watsnew : MonoBehaviour
{
	/// <summary>
	/// Number of thumbnail columns per row. The panel width is divided by it to get the square cell
	/// size.
	/// </summary>
	[SerializeField] private int scale = 3;

	[SerializeField] private float font_size = 1;
	[SerializeField] private float shadow_size = 0.3f;
	[SerializeField] private Vector2 slot_size = new Vector2(0.1f, 0.1f);
	[SerializeField] private Vector2 scroll_size = new Vector2(0.1f, 0.1f);
	[SerializeField] private Vector2 back_round_size = new Vector2(0.01f, 0.01f);
	
	[SerializeField] private Vector2 scrollPosition;
	
	[SerializeField] private bool shadow;
	
	[SerializeField] private Texture2D texture;
	[SerializeField] private GUISkin skin_0;
	[SerializeField] private GUIStyle gui_style_text;
	
	[SerializeField] private ClassLanguage text;
	[SerializeField] private sc_language language;

	[SerializeField] private ClassWhatsNewElement[] element;
	
	private Vector2 temp_position;
	private Vector2 temp_slot_size;
	private Vector2 temp_scroll_size;
	private Vector2 temp_back_round_size;
	private Vector2 temp_size;
	private float temp_slot_scale;
	
	void Start()
	{
	}
	
	/// <summary>
	/// Vertical cursor used while drawing. Its final value is the total content height, which
	/// BeginScrollView reads on the next pass.
	/// </summary>
	private float temp_pos;
	
	void Update()
	{
		temp_position = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		temp_slot_size = new Vector2(Screen.width*slot_size.x, Screen.height*slot_size.y);
		temp_scroll_size = new Vector2(Screen.width*scroll_size.x, Screen.height*scroll_size.y);
		temp_back_round_size = new Vector2(Screen.width*back_round_size.x, Screen.height*back_round_size.y);
		temp_size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		// Example: a 600-pixel-wide panel with scale 3 gives 200-pixel cells.
		temp_slot_scale = temp_size.x/scale;
	}
	
	private void OnGUI()
	{
		if (texture)
		{
			GUI.DrawTexture(new Rect(temp_position.x - temp_back_round_size.x, temp_position.y - temp_back_round_size.y, temp_size.x + temp_scroll_size.x + temp_back_round_size.x*2, temp_size.y + temp_scroll_size.y + temp_back_round_size.y*2), texture);
		}
		
		if (skin_0)
		{
			GUI.skin = skin_0;
			skin_0.verticalScrollbar.fixedWidth = temp_scroll_size.x;
			skin_0.verticalScrollbarThumb.fixedWidth = temp_scroll_size.x;
			skin_0.horizontalScrollbar.fixedHeight = temp_scroll_size.y;
			skin_0.horizontalScrollbarThumb.fixedHeight = temp_scroll_size.y;
		}
		
		// The content height here is temp_pos left from the previous OnGUI pass, because it is
		// only recomputed below. It starts at 0 before the first pass.
		scrollPosition = GUI.BeginScrollView(new Rect(temp_position.x, temp_position.y,
                                                        temp_size.x + temp_scroll_size.x, temp_size.y + temp_scroll_size.y),
                                                        scrollPosition, new Rect(0, 0, 1, temp_pos)
                                                        );
		
		// Reset before the loop so the cursor measures from the top of the content on every pass.
		temp_pos = 0;
		float line_height = temp_size.y*0.15f;
		float margin = temp_size.y*0.05f;
		for (int i = 0; i < element.Length; i++)
		{
			// Walks the array backwards, so the last element appears first.
			int j = element.Length - 1 - i;
			
			// Half a line of space comes before each entry.
			temp_pos += line_height/2;
			for (int k = 0; k < element[j].text.Length; k++)
			{
				// The cursor moves down before the label is drawn, so each label's top is temp_pos
				// - line_height.
				temp_pos += line_height;
				string text_temp = element[j].text[k].text;
				if (element[j].text[k].type >= 0)
				{
					// Picks the string at index type from the table for the currently selected
					// language.
					text_temp = text.language[language.language].text[element[j].text[k].type];
				}
				GUI.Label(new Rect(0, temp_pos - line_height, temp_size.x, temp_slot_size.y), text_temp, gui_style_text);
			}
			
			// Rows round up: 7 textures with scale 3 give 3 rows, and the last row has two empty
			// boxes.
			int rows = (int)Mathf.Ceil((float)element[j].armor.Length/(float)scale);
			int n = 0;
			for (int k = 0; k < rows; k++)
			{
				for (int l = 0; l < scale; l++)
				{
					GUI.Box(new Rect(temp_slot_scale*l, temp_pos + temp_slot_scale*k, temp_slot_scale, temp_slot_scale), string.Empty);
					// On the last row, n can run past the array; those padding cells, like null
					// textures, get only the empty box.
					if (n < element[j].armor.Length && element[j].armor[n])
					{
						// margin, 5% of the panel height, insets each thumbnail by half of it on
						// every side.
						GUI.DrawTexture(new Rect(temp_slot_scale*l + margin/2, margin/2 + (temp_pos + temp_slot_scale*k), temp_slot_scale - margin, temp_slot_scale - margin), element[j].armor[n]);
					}
					n++;
				}
			}
			
			// Moves the cursor below the grid before the next entry.
			temp_pos += rows*temp_slot_scale;
		}
		
		if (gui_style_text != null)
		{
			// The labels above were drawn before this line runs, so the size set here applies from
			// the next pass.
			gui_style_text.fontSize = (int)(((Screen.width + Screen.height)/3)/100*(1.0f + font_size));
		}
		
		GUI.EndScrollView();
	}
}
#pragma warning restore 0649
