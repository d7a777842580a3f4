/*
 * Serializable record of a texture with an integer price and type.
 */
using UnityEngine;

[System.Serializable]
public class ClassOS
{	
	public Texture2D texture;
	public int price;
	public int type;
}
