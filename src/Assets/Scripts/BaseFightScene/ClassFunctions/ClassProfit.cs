/*
 * Serializable record of an amount of money and an integer type.
 */
using UnityEngine;


[System.Serializable]
public class ClassProfit
{	
	public 	int money;
	public 	int type;
}
