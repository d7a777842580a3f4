/*
 * Draws each set texture in OnGUI, also in edit mode. Position and size are fractions of the
 * screen, so an x position of 0.5 starts at mid-width.
 */
using UnityEngine;

[System.Serializable]
public class ClassGUITexture {
	public Texture2D texture;
	public Vector2 _position = new Vector2(1f,1f);
	public Vector2 size = new Vector2(1f,1f);
}

[ExecuteInEditMode]
public class sc_texture : MonoBehaviour {
	public ClassGUITexture[] texture;

	void OnGUI(){
		if(texture.Length > 0){
			for(int i=0;i<texture.Length;i++){
				if(texture[i].texture){
					GUI.DrawTexture (new Rect(Screen.width*texture[i]._position.x,Screen.height*texture[i]._position.y, Screen.width*texture[i].size.x, Screen.height*texture[i].size.y),texture[i].texture);
				}
			}
		}
	}

}
