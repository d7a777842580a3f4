/*
 * Serializable wrapper holding a list of audio clips that starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClassAudioClip 
{
	public List<AudioClip> sound = new List<AudioClip>();
}
