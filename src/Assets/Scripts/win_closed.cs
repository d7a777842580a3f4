using UnityEngine;

/// <summary>
/// Notice window that shows one info text and closes on OK.
/// </summary>
public class win_closed : MonoBehaviour {
	[SerializeField]
	private gui_button2 button_ok;
	[SerializeField]
	private gui_label info;

	[SerializeField]
	private windows script_windows;
	[SerializeField]
	private sc_language language;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		//---
		info.text = language.other_info.language[language.language].text[1];
		if(button_ok.down_pressed) {
			script_windows.ActivateWindow(false, 0, 0, false, true);
		}
	}
}
