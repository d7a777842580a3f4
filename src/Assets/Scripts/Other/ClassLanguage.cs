using System.Collections.Generic;

// a text table: one ClassString for each language (0 english, 1 russian, 2 chinese, 3 japanese)
[System.Serializable]
public class ClassLanguage {
	public List<ClassString> language = new List<ClassString>();
}
