/*
 * Plain pair of a name and an index, not marked serializable.
 */
using UnityEngine;

public class ClassButtonUnit
{
	public string name;
	public int index;
}
