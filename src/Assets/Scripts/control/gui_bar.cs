/*
 * Draws a bar with the immediate-mode GUI, in edit mode too: background, fill cut to count_1 of
 * count_0, then text with an optional black shadow; GetRect reads the transform's local position
 * and scale as screen fractions.
 */
using UnityEngine;


[ExecuteInEditMode()]
public class gui_bar : MonoBehaviour {
	
	[SerializeField] bool		proporce;
	[SerializeField] bool		center;
	[SerializeField] bool		Shadow;
	[SerializeField] int		depth;
	[SerializeField] float		font_size;
	[SerializeField] float		shadow_size = 0.3f;
	[SerializeField] GUIStyle	gui_style;
	public Texture2D	texture_0;//background
	public Texture2D	texture_1;//fill
	public float count_0 = 100;//maximum
	public float count_1 = 100;//current
	public string text;

	void OnGUI () {
		GUI.depth = depth;
		float scale = (Screen.width+Screen.height)/3;
		Rect rect = GetRect(scale);
		if(texture_0){
			GUI.DrawTexture(rect, texture_0);
		}
		if(texture_1){
			// Share kept within 0..1, and 0 when count_0 is not positive: count_1 50 of count_0
			// 200 fills a quarter of the width from the left.
			float fill = count_0 > 0 ? Mathf.Clamp(count_1/count_0, 0, 1) : 0;
			GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width*fill, rect.height), texture_1);
		}
		if(gui_style != null){
			// On a 1920 x 1080 screen scale is 1000, so font_size 0.5 gives size 15.
			gui_style.fontSize = (int)(scale/100*(1+font_size));
			if(Shadow){
				float temp_pos = (Screen.width+Screen.height)*0.0005f*shadow_size;
				GUI.color = Color.black;
				GUI.Label(new Rect(rect.x+temp_pos, rect.y+temp_pos, rect.width, rect.height), text, gui_style);
			}
			GUI.color = Color.white;
			GUI.Label(rect, text, gui_style);
		}
	}
	private Rect GetRect(float scale){//Rect on Screen, as gui_button.
		Vector2 _pos = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		Vector2 _size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		// proporce sizes both sides from scale, keeping the aspect on any screen.
		if(proporce){
			_size = new Vector2(scale*transform.localScale.x, scale*transform.localScale.y);}
		if(center){
			_pos -= _size/2;}
		return new Rect(_pos.x, _pos.y, _size.x, _size.y);
	}
}
