/*
 * Serializable record of two integers, a price and a profit.
 */
using UnityEngine;

[System.Serializable]
public class ClassBisnes
{	
	public int price;
	public int profit;
}
