/*
 * An inventory slot drawn with immediate-mode GUI. LateUpdate recomputes its screen rect from the
 * transform and sets down_pressed only in the frame a touch begins or the left mouse goes down
 * inside it. It never sets pressed itself, and OnGUI draws the slot style, the item texture and,
 * over them, the selection texture while pressed is true.
 */
using UnityEngine;

[ExecuteInEditMode]
public class gui_inventory_button : MonoBehaviour
{
	[SerializeField] private bool proporce;
	[SerializeField] private bool center;
	[SerializeField] private int depth;
	[SerializeField] private Texture2D texture_select;
	[SerializeField] private GUIStyle gui_style;
	// the item in the slot
	public Texture2D texture;
	// the selected slot: set by callers
	[HideInInspector] public bool pressed;
	[HideInInspector] public bool down_pressed;
	private Vector2 position;
	private Vector2 size;
	private Vector2 center_pos;
	private float scale;
	private Rect rect;
	
	void LateUpdate()
	{
		// Only down_pressed is reset here; the slot's selection lasts until a caller changes it.
		down_pressed = false;
		
		scale = (Screen.width + Screen.height)/3;
		position = new Vector2(Screen.width*transform.localPosition.x, Screen.height*transform.localPosition.y);
		if (proporce)
		{
			size = new Vector2(scale*transform.localScale.x, scale*transform.localScale.y);
		}
		else
		{
			size = new Vector2(Screen.width*transform.localScale.x, Screen.height*transform.localScale.y);
		}
		if (center) center_pos = -size/2; else center_pos = Vector2.zero;
		rect = new Rect(position.x + center_pos.x, position.y + center_pos.y, size.x, size.y);
		
		foreach (Touch touch in Input.touches)
		{
			Vector2 pos = touch.position;
			pos.y = Screen.height - pos.y;
			if (rect.Contains(pos))
			{
				// The first touch inside ends the search, even when that touch did not begin this
				// frame.
				if (touch.phase == TouchPhase.Began) down_pressed = true;
				break;
			}
		}
		Vector2 mouse = Input.mousePosition;
		mouse.y = Screen.height - mouse.y;
		// The mouse counts only in its down frame; holding the button does not repeat the press.
		if (Input.GetKeyDown(KeyCode.Mouse0) && rect.Contains(mouse)) down_pressed = true;
	}
	
	private void OnGUI()
	{
		GUI.depth = depth;
		if (gui_style != null)
		{
			GUI.Button(rect, string.Empty, gui_style);
		}
		if (texture != null)
		{
			GUI.DrawTexture(rect, texture);
		}
		// The selection texture is drawn last, so it sits over the item.
		if (pressed && texture_select != null)
		{
			GUI.DrawTexture(rect, texture_select);
		}
	}
}
