using UnityEngine;

[ExecuteInEditMode]
public class gui_label : MonoBehaviour
{

	[SerializeField]
	private bool proporce;
	[SerializeField]
	private bool center;
	[SerializeField]
	private bool Shadow;
	[SerializeField]
	private float font_size;
	[SerializeField]
	private int depth;
	[SerializeField]
	private Vector2 font_position;
	[SerializeField]
	private Vector2 text_max_size;
	[SerializeField]
	private float shadow_size = 0.3f;
	[SerializeField]
	private Texture2D texture;
    public string text;
    public GUIStyle gui_style;
    public float alpha = 1;
	[SerializeField]
	private Color32 color = Color.white;
	[SerializeField]
	private Color32 color_shadow = Color.black;

	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private Vector2 font_pos;
    private float scale;
	private Rect rect;
	
	void Update()
	{	
		scale = (Screen.width+Screen.height)/3;
		position = new Vector2(Screen.width*transform.localPosition.x,Screen.height*transform.localPosition.y);
		if(proporce)
		{
			size = new Vector2(scale*transform.localScale.x,scale*transform.localScale.y);
		}
		else
		{
			size = new Vector2(Screen.width*transform.localScale.x,Screen.height*transform.localScale.y);
		}
		if(center)
		{
			center_pos = -size/2;
		}
        else
        {
            center_pos = Vector2.zero;
        }
		rect = new Rect(position.x+center_pos.x,position.y+center_pos.y,size.x,size.y);
		font_pos = new Vector2(size.x*font_position.x,size.y*font_position.y);
        if(gui_style != null)
        if (gui_style.wordWrap)
        {
            gui_style.fixedWidth = size.x * text_max_size.x;
            gui_style.fixedHeight = size.y * text_max_size.y;
        }
	}
	void OnGUI()
	{
		float temp_shadow_size = ((Screen.width+Screen.height)*0.0005f)*shadow_size;
		GUI.depth = depth;
		Color temp = color;
		temp.a = alpha;
		// a full-rect picture (e.g. the death effect), faded by alpha
		if (texture)
		{
			GUI.color = temp;
			GUI.DrawTexture(rect, texture);
		}
        if (gui_style != null)
        {
            gui_style.fontSize = (int)((scale / 100) * (1 + font_size));
            if (Shadow == true)
            {
				Color temp_shadow = color_shadow;
				temp_shadow.a = alpha;
				GUI.color = temp_shadow;
                GUI.Label(new Rect(rect.position.x + font_pos.x + temp_shadow_size, rect.position.y + font_pos.y + temp_shadow_size, rect.width, rect.height), text, gui_style);
            }
			GUI.color = temp;
            GUI.Label(new Rect(rect.position.x + font_pos.x, rect.position.y + font_pos.y, rect.width, rect.height), text, gui_style);
        }
		GUI.color = Color.white;
	}
}
