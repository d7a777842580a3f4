using UnityEngine;

//A button that stays highlighted (pressed): gui_tumbler under the name its callers use
[ExecuteInEditMode]
public class gui_button_active : gui_tumbler
{
}
