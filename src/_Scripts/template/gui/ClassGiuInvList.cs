using UnityEngine;

// a row of gui_inv_list
[System.Serializable]
public class ClassGiuInvList{
	public Texture2D texture;
	public string text_0;
	public string text_1;
}
