/*
 * Runs a map view through a separate orthographic camera. The zoom buttons change its size between
 * 20 and 200. When neither is held, the camera pans by touch drag on mobile or by left-mouse drag
 * otherwise, scaled by zoom and clamped to ±size_max. LateUpdate records the first touch's delta,
 * which the next Update turns into a pan vector through GetRotation. Activate centres the camera
 * over the player.
 */
using UnityEngine;

public class win_map : MonoBehaviour {
	
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_button2 button_zoom_plus;
	[SerializeField]
	private gui_button2 button_zoom_minus;
	[SerializeField]
	private gui_label[] label_icon;
	
	[SerializeField]
	private Camera Camera;
	[SerializeField]
	private Transform target_icon;
	
	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	[SerializeField]
	private sc_camera2 script_camera;
	[SerializeField]
	private sc_player script_player;
	
	
	private Vector2 view;
	[SerializeField]
	private Vector2 size_max=new Vector2(220,430);
	private Vector3 rotation;
	
	private void Start () {
		
	}
	
	private void Update () {
		view=GetRotation();
		//--------
		for (int i=0;i<label_icon.Length;i++) label_icon[i].text=language.entrance.language[language.language].text[i+1];
		//--------
		if (button_ok.down_pressed) {
			script_player.player.GetComponent<sc_man_new>().attack=false;
			script_windows.ActivateWindow(false,0,0,false,true);	
			}
		// One unit per frame while held; the plus button shrinks the orthographic size, which
		// zooms in.
		if (button_zoom_plus.pressed && Camera.orthographicSize>20) Camera.orthographicSize--;
		else if (button_zoom_minus.pressed && Camera.orthographicSize<200) Camera.orthographicSize++;
		if (!button_zoom_plus.pressed && !button_zoom_minus.pressed){
			if (script_camera.mobile){
				// Pan speed grows with zoom as orthographicSize/20; screen y moves world x and
				// screen x moves world −z. For example, at size 40 a view of (1,0) moves z by −2.
				if (view.magnitude>0) Camera.transform.position+=new Vector3(view.y*(Camera.orthographicSize/20),0,-view.x*(Camera.orthographicSize/20));
			}
			else if (Input.GetKey(KeyCode.Mouse0)) Camera.transform.position+=new Vector3(Input.GetAxis("Mouse Y")*(Camera.orthographicSize/20),0,-Input.GetAxis("Mouse X")*(Camera.orthographicSize/20));
			if (Camera.transform.position.x>size_max.x) Camera.transform.position=new Vector3(size_max.x,Camera.transform.position.y,Camera.transform.position.z);
			if (Camera.transform.position.x<-size_max.x) Camera.transform.position=new Vector3(-size_max.x,Camera.transform.position.y,Camera.transform.position.z);
			if (Camera.transform.position.z>size_max.y) Camera.transform.position=new Vector3(Camera.transform.position.x,Camera.transform.position.y,size_max.y);
			if (Camera.transform.position.z<-size_max.y) Camera.transform.position=new Vector3(Camera.transform.position.x,Camera.transform.position.y,-size_max.y);
		}
		//------
	}
	
	private void LateUpdate (){
		// Reset every frame so the pan stops when no finger moves; only the first touch is read.
		rotation=Vector3.zero;
		Touch[] touches=Input.touches; 
		foreach(Touch touch in touches){	
			rotation=touch.deltaPosition;
			break;
		}
	}
	
	private Vector2 GetRotation(){
		Vector2 tempPos=rotation;
		// Deltas are scaled by screen size with different gains and clamped to ±2; for example, 10
		// pixels across an 800-pixel-wide screen gives 5, clamped to 2.
		tempPos.x=tempPos.x*400f/Screen.width;
		tempPos.y=tempPos.y*100f/Screen.height;
		tempPos.x=Mathf.Clamp(tempPos.x,-2f,2f);
		tempPos.y=Mathf.Clamp(tempPos.y,-2f,2f);
		return tempPos;
	}
	
	public void Activate() {
		// Keeps the camera's height and moves it over the player's x and z.
		Camera.transform.position=new Vector3(script_player.player.position.x, Camera.transform.position.y, script_player.player.position.z);		
		view=Vector3.zero;
		}
	
}
