using UnityEngine;

// a row of gui_inventory_simple
[System.Serializable]
public class ClassGIS{
	public Texture2D texture;
	public int price;
	public string text_0;
}
