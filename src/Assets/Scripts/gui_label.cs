using UnityEngine;

//A label: gui_box under the name its callers use (text, gui_style, alpha)
[ExecuteInEditMode]
public class gui_label : gui_box
{
}
