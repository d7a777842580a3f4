using UnityEngine;
using System.Collections.Generic;


public static class Functions
{
	// the angle in (-180, 180]
	public static float AngleSingle180(float angle)
	{
		// C# % keeps the dividend's sign, so the result is in (-360, 360). The checks below fold
		// it into (-180, 180]. For example, 270 gives -90, -540 gives 180, and 540 gives 180.
		angle %= 360;
		if (angle > 180) angle -= 360;
		else if (angle <= -180) angle += 360;
		return angle;
	}

	public static float AngleSingle180Abs(float angle)
	{
		return Mathf.Abs(AngleSingle180(angle));
	}

	// pos inside the rectangle center ± size on x and z
	public static bool HitArea(Vector3 pos, Vector3 center, float size_x, float size_z)
	{
		return Mathf.Abs(pos.x - center.x) <= size_x && Mathf.Abs(pos.z - center.z) <= size_z;
	}

	public static List<int> ReturnList(List<int> list)
	{
		return new List<int>(list);
	}

	// a copy that shares no arrays with the unit (callers change its armor)
	public static ClassGlobalUnit CopyCGU(ClassGlobalUnit unit)
	{
		// body, armor and next_solder are rebuilt below so the copy owns its own arrays. Changing
		// its armor then leaves the source unit untouched.
		ClassGlobalUnit copy = unit.Clone();
		copy.body = CopyInt(unit.body);
		copy.armor = CopyInt(unit.armor);
		if (unit.next_solder != null) copy.next_solder = (int[]) unit.next_solder.Clone();
		return copy;
	}

	/// <summary>
	/// A null array gives null. Elements must be non-null. A null value inside an element stays
	/// null in the copy.
	/// </summary>
	static ClassInt[] CopyInt(ClassInt[] array)
	{
		if (array == null) return null;
		ClassInt[] copy = new ClassInt[array.Length];
		for (int i = 0; i < array.Length; i++)
		{
			copy[i] = new ClassInt();
			if (array[i].value != null) copy[i].value = (int[]) array[i].value.Clone();
		}
		return copy;
	}
}
