/*
 * Global map viewer. A dedicated camera zooms while the plus or minus button is held, pans by
 * touch on mobile or by mouse drag elsewhere, and is clamped to size_max. Activate centres it on
 * the player. LateUpdate samples the touch delta, and the next Update reads it through
 * GetRotation.
 */
using UnityEngine;

public class win_global_map : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_button2 button_zoom_plus;
	[SerializeField]
	private gui_button2 button_zoom_minus;
	//Label
	[SerializeField]
	private gui_label[] label_icon;
	
	[SerializeField]
	private Vector2 size_max = new Vector2(220, 430);
	[SerializeField]
	private Camera Camera;
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private sc_global_player script_player;
	private Vector2 view;
	private Vector3 rotation;
	private bool mobile;
	void Start () {
		// The mobile flag is read from PlayerPrefs once at start and chooses between touch and
		// mouse panning.
		if(PlayerPrefs.GetInt("mobile") == 1) {
			mobile = true;
		}
		else {
			mobile = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		view = GetRotation();
		//List icon
		for(int i = 0; i < label_icon.Length; i++) {
			label_icon[i].text = language.entrance.language[language.language].text[i + 1];
		}
		if(button_ok.down_pressed) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
		//Zoom
		if(button_zoom_plus.pressed && Camera.orthographicSize > 20) {
			// Holding plus lowers orthographicSize by one per frame down to 20, and minus raises
			// it up to 200. Plus wins when both are held, and no panning happens during zoom.
			Camera.orthographicSize--;
		}
		else {
			if(button_zoom_minus.pressed && Camera.orthographicSize < 200) {
				Camera.orthographicSize++;
			}
		}
		//Передвигаем карту
		if(!button_zoom_plus.pressed && !button_zoom_minus.pressed) {
			if(mobile) {
				if(view.magnitude > 0) {
					// Pan speed scales with orthographicSize/20, so at size 100 a drag moves the
					// camera five times as far as at 20. Screen y maps to world x and screen x to
					// world -z.
					Camera.transform.position += new Vector3(view.y * (Camera.orthographicSize / 20), 0, -view.x * (Camera.orthographicSize / 20));
				}
			}
			else {
				if(Input.GetKey(KeyCode.Mouse0)) {
					Camera.transform.position += new Vector3(Input.GetAxis("Mouse Y") * (Camera.orthographicSize / 20), 0, -Input.GetAxis("Mouse X") * (Camera.orthographicSize / 20));
				}
			}
			//STOP
			if(Camera.transform.position.x > size_max.x) {
				// Position is clamped to plus or minus size_max.x on x and plus or minus
				// size_max.y on z, which by default are 220 and 430.
				Camera.transform.position = new Vector3(size_max.x, Camera.transform.position.y, Camera.transform.position.z);
			}
			if(Camera.transform.position.x < -size_max.x) {
				Camera.transform.position = new Vector3(-size_max.x, Camera.transform.position.y, Camera.transform.position.z);
			}
			if(Camera.transform.position.z > size_max.y) {
				Camera.transform.position = new Vector3(Camera.transform.position.x, Camera.transform.position.y, size_max.y);
			}
			if(Camera.transform.position.z < -size_max.y) {
				Camera.transform.position = new Vector3(Camera.transform.position.x, Camera.transform.position.y, -size_max.y);
			}
		}
	}
	
	void LateUpdate() {
		rotation = Vector3.zero;
		#region Received touch and move camera
		// Only the first touch's delta is used. With no touches, rotation stays zero and the map
		// does not pan.
		foreach (Touch t in Input.touches) {
			rotation = t.deltaPosition;
			break;
		}
		#endregion
	}
	Vector2 GetRotation(){
		Vector2 _v = rotation;
		// The delta is scaled by screen size and clamped to plus or minus 2. For example, a 30 px
		// horizontal move on a 1200-wide screen gives 30*400/1200 = 10, which is clamped to 2.
		_v.x = _v.x * 400 / Screen.width;//Чем больше - тем чувствительнее мышь
		_v.y = _v.y * 100 / Screen.height;//чем больше - тем чувствительнее мышь
		_v.x = Mathf.Clamp(_v.x, -2, 2);
		_v.y = Mathf.Clamp(_v.y, -2, 2);
		return _v;
	}
	
	//Activate
	public void Activate() {
		Camera.transform.position = new Vector3(script_player.player.position.x, Camera.transform.position.y, script_player.player.position.z);
		view = Vector3.zero;
	}
}
