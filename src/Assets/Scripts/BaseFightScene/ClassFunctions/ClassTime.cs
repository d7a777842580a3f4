/*
 * Serializable record of integer minute, hour, day, day1, mounth and year fields.
 */
using UnityEngine;


[System.Serializable]
public class ClassTime
{	
	public int minute;
	public int hour;
	public int day;
	public int day1;
	public int mounth;
	public int year;
}
