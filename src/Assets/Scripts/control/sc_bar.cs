/*
 * Draws a two-layer bar: texture_0 at full size as background and texture_1 with its width scaled
 * by count_1/count_0, both placed from the transform as screen fractions.
 */
using UnityEngine;


[ExecuteInEditMode()]
public class sc_bar : MonoBehaviour {
	
	public Texture2D	texture_0;//背景
	public Texture2D	texture_1;
	public float count_0 = 100;//背景
	public float count_1 = 100;

	void OnGUI () {
		if(texture_0){
			GUI.DrawTexture(GetPixelInset(false), texture_0);
		}
		if(texture_1){
			GUI.DrawTexture(GetPixelInset(true), texture_1);
		}
	}
	private Rect GetPixelInset(bool _fill){
		Vector2 _center = GetCenter();
		Vector2 _size = GetSize();
		if(_fill){
			_size = GetFillSize();}
		// The rect's top-left corner is at the GetCenter point.
		return new Rect(_center.x, _center.y, _size.x, _size.y);
	}	
	private Vector2 GetCenter(){//Rect of center,pointer of center on Screen.
		Vector3 _c=transform.position;
		// Position times screen size: (0.1, 0.9) on 1920x1080 gives (192, 972).
		return new Vector2(_c.x*Screen.width, _c.y*Screen.height);
	}
		
	private Vector2 GetSize(){//Rect of size.
	Vector3 _s = transform.localScale;
		Vector2 _pixel = new Vector2(Screen.width/2, Screen.height/2);
		// Half the screen (integer-divided) times localScale.
		return new Vector2(_pixel.x*_s.x, _pixel.y*_s.y);
	}
	private Vector2 GetFillSize(){//Rect of size.
	Vector3 _s = transform.localScale;
		Vector2 _pixel = new Vector2(Screen.width/2, Screen.height/2);
		// Only the width scales: count_1 25 of count_0 100 gives a quarter-width fill at full
		// height.
		return new Vector2(_pixel.x*_s.x/count_0*count_1, _pixel.y*_s.y);
	}
}
