/*
 * Draws a scrollable list of the units held by one ClassGlobalMapUnit using immediate-mode GUI,
 * one row per unit, with placement and sizes read from the transform and fractional fields scaled
 * to the current screen. Each OnGUI pass draws the background, applies the skin, builds each row's
 * label from the language and clan tables, overlays the selection texture, and on a click stores
 * the row in select_num and forwards it to script_windows or, failing that, script_global_windows.
 * Reset sets global_unit to null, so it has to be assigned again before the next draw.
 */
using UnityEngine;
[ExecuteInEditMode]
public class gui_units : MonoBehaviour{
	//script control
	[SerializeField]	int index;
	[SerializeField]	Vector2 scrollPosition;
	[SerializeField]	bool shadow;
	[SerializeField]	Texture2D texture;
	[SerializeField]	Texture2D texture_select;
	[SerializeField]	AudioClip sound;
	[SerializeField]	GUISkin skin_0;
	[SerializeField]	GUIStyle gui_style_text;
	[SerializeField]	sc_info script_info;//level_info从这里继承
	[SerializeField]	windows script_windows;
	[SerializeField]	sc_language language;
	[SerializeField]	global_windows script_global_windows;
	
	public ClassGlobalMapUnit global_unit;
	public int select_num;
	public int select_index;
	[SerializeField]	float font_size = 1.0f;
	[SerializeField]	float shadow_size = 0.3f;
	[SerializeField]	Vector2 slot_size = new Vector2(0.1f, 0.1f);
	[SerializeField]	Vector2 scroll_size = new Vector2(0.1f, 0.1f);
	[SerializeField]	Vector2 back_round_size = new Vector2(0.01f, 0.01f);

	public void Reset () {//删除存档重置

		global_unit = null;
		select_num = 0;
		scrollPosition = Vector2.zero;
	}
	
	void OnGUI () {
		// Shadow offset in pixels grows with screen size; at 1920x1080 and shadow_size 0.3 it is
		// 3000*0.0005*0.3 = 0.45.
		float shadow_offset_x=(Screen.width+Screen.height)*0.0005f*shadow_size;
		// localPosition x,y and localScale x,y act as screen fractions, so 0.5 means half the
		// width or height.
		Vector2 pos = new Vector2(Screen.width * transform.localPosition.x, Screen.height * transform.localPosition.y);//像素
		Vector2 slot = new Vector2(Screen.width * slot_size.x, Screen.height * slot_size.y);//像素
		Vector2 scroll = new Vector2(Screen.width * scroll_size.x, Screen.height * scroll_size.y);//像素
		Vector2 back_round = new Vector2(Screen.width * back_round_size.x, Screen.height * back_round_size.y);//像素

		Vector2 size = new Vector2(Screen.width * transform.localScale.x, Screen.height * transform.localScale.y);//像素
		if(texture){
			// Background covers the view plus the scrollbar margin, extended by back_round on
			// every side.
			GUI.DrawTexture(new Rect(pos.x - back_round.x, pos.y - back_round.y, size.x + scroll.x+back_round.x*2, size.y + scroll.y+back_round.y*2), texture);
		}
		if(skin_0){
			GUI.skin=skin_0;
			// Scrollbar thickness is set to scroll, the same margin added to the view rect below,
			// so the bar fills that margin.
			skin_0.verticalScrollbar.fixedWidth=scroll.x;
			skin_0.verticalScrollbarThumb.fixedWidth=scroll.x;
			skin_0.horizontalScrollbar.fixedHeight=scroll.y;
			skin_0.horizontalScrollbarThumb.fixedHeight=scroll.y;
		}
		// Content is slot.x wide and one slot.y row per unit; 5 units at a slot.y of 54 give 270
		// pixels.
		scrollPosition = GUI.BeginScrollView(new Rect(pos.x, pos.y, size.x + scroll.x, size.y + scroll.y), scrollPosition, new Rect(0, 0, slot.x,slot.y*global_unit.unit.Count));


		// With an empty list this sets select_num to -1.
		if(select_num>=global_unit.unit.Count){//删除后重置
			select_num=global_unit.unit.Count-1;
		}
		for(int i=0;i<global_unit.unit.Count;i++){
			bool _button=GUI.Button (new Rect (0, slot.y*i, slot.x, slot.y),string.Empty);
			if(gui_style_text!=null){
				// Screen sizes are ints, so the divisions truncate: 1920+1080 gives 3000/3/100 =
				// 10, times font_size+1 = 2 gives 20.
				gui_style_text.fontSize = (int)((Screen.width+Screen.height)/3/100*(font_size+1));

				string _name = language.unit_type.language[language.language].text[
					script_info.clan[global_unit.unit[i].clan].units[global_unit.unit[i].type].name_index
					]
					+"-"+script_info.clan[global_unit.unit[i].clan].nation;
				if(global_unit.unit[i].count>1){
					_name=_name+"("+global_unit.unit[i].count+")";
					}

				// A lord row shows global_unit.name when global_unit.index is 0, otherwise the
				// localized name at name_index, dropping type, nation and count.
				if(global_unit.unit[i].lord){
					if(global_unit.index==0){
						_name=global_unit.name;
						}
					else{
						_name=language.unit_name.language[language.language].text[global_unit.name_index];
						}
					}
				if(global_unit.unit[i].experience>global_unit.unit[i].experience_max
					&&script_info.clan[global_unit.unit[i].clan].units[global_unit.unit[i].type].next_solder.Length>0){
					_name+="+";//可以进化
					}
				if(shadow){
					GUI.color=Color.black;
					GUI.Label (new Rect (0+shadow_offset_x, slot.y*i+shadow_offset_x, slot.x, slot.y),_name ,gui_style_text);
				}
				// GUI.color persists across draw calls, so it goes back to white after the shadow.
				GUI.color=Color.white;
				GUI.Label (new Rect (0, slot.y*i, slot.x, slot.y), _name, gui_style_text);
					}

			// Highlight uses select_num before this frame's click is handled, so a new selection
			// shows on the next repaint.
			if(i==select_num){//渲染
				GUI.DrawTexture(new Rect(0, slot.y*i, slot.x, slot.y), texture_select);
					} 
			if(_button){//点击
				// Plays the object's own AudioSource if there is one, otherwise a one-shot of
				// sound at the transform position.
				if(transform.audio){transform.audio.Play();}
					else if(sound){AudioSource.PlayClipAtPoint(sound, transform.position, 1);}
				select_num=i;
				if(script_windows){
					script_windows.SelectList(select_num);
					}
				else if(script_global_windows){
					script_global_windows.SelectList(select_num,select_index);
					}
					
				}
		}
		GUI.EndScrollView ();
	}
}
