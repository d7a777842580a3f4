/*
 * Serializable record pairing two clan numbers, clan_0 and clan_1.
 */
using UnityEngine;


[System.Serializable]
public class ClassWar
{	
	public int clan_0;
	public int clan_1;
}
