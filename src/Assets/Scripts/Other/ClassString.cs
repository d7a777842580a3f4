using System.Collections.Generic;

// the texts of a table in one language
[System.Serializable]
public class ClassString {
	public List<string> text = new List<string>();
}
