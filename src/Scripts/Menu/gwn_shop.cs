/*
 * Runs the shop over script_windows.sh_objects, with a preview figure in body_screen. Selecting an
 * object puts it on the preview unit in the armor slot chosen by the object's type. Buying is
 * refused with Help(0) when money is short. Otherwise the object goes into the inventory and its
 * price is charged through script_game. Back hides the preview and returns through Back().
 */
using UnityEngine;

//магазин.

public class gwn_shop : MonoBehaviour 
{
    [SerializeField] gui_button2 button_back;
    [SerializeField] gui_button2 button_buy;
    [SerializeField] gui_inventory inventory;
    [SerializeField] gui_label info;
    [SerializeField] gui_label[] label;
    [SerializeField] global_windows script_windows;
    [SerializeField] sc_info script_info;
    [SerializeField] sc_global_game script_game;
    [SerializeField] sc_language language;
    [SerializeField] sc_body_screen body_screen;
    /// <summary>
    /// This is the preview unit, copied in Activate from the first unit of script_info.clan[0].
    /// Selections in Update modify it.
    /// </summary>
    public ClassGlobalUnit unit;

	void Start () 
    {
    }
	
	void Update () 
    {
        button_back.text = language.menu_button.language[language.language].text[2];
        button_buy.text = language.other.language[language.language].text[5];

// создаем юнита.
        if (script_windows.select_object)
        {
            // The object's type picks the armor slot and the object's index is stored in it.
            // Picking another item of the same type replaces the earlier one on the preview.
            unit.armor[script_info.objects[script_windows.object_index].type].value[0] = script_windows.object_index;
            unit.health = 99999; //для того чтобы на экране показать, брони.
            body_screen.CreateUnit(unit, true, true, true, true, true);
            script_windows.select_object = false;
        }

        // Object 0 is the empty selection and cannot be bought.
        if (button_buy.down_pressed && script_windows.object_index > 0)
        {
            if (script_info.money < script_info.objects[script_windows.object_index].price)
            {
                script_windows.Help(0);
                // The early return skips the rest of this frame, so the labels keep last frame's
                // values until the next Update.
                return;
            }
            script_info.AddInventory(script_windows.object_index);
            // The price is added to inventory first and then charged as a negative amount.
            script_game.AddMoney(-script_info.objects[script_windows.object_index].price, true);
        }
        
        // The info line follows the object's type. Type 10 clears it, and any type not handled
        // here keeps the text from the previous frame.
        if (script_info.objects[script_windows.object_index].type == 0 || script_info.objects[script_windows.object_index].type == 1 
            || script_info.objects[script_windows.object_index].type == 2)
            info.text = language.object_info.language[language.language].text[0] + " - " + script_info.objects[script_windows.object_index].info[0];
        else if (script_info.objects[script_windows.object_index].type == 3)
            info.text = language.object_info.language[language.language].text[3] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       "
                + language.object_info.language[language.language].text[4] + " - " + script_info.objects[script_windows.object_index].info[1];
        else if (script_info.objects[script_windows.object_index].type == 4)
        {
            string s = language.object_info.language[language.language].text[5];
            if (script_info.objects[script_windows.object_index].type2 == 2)
                s = language.object_info.language[language.language].text[6];
            info.text = language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       "
                + language.object_info.language[language.language].text[2] + " - " + script_info.objects[script_windows.object_index].info[1] + " m.        " + s;
        }
        else if (script_info.objects[script_windows.object_index].type == 5)
            info.text = language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[0];
        else if (script_info.objects[script_windows.object_index].type == 6)
            info.text = language.object_info.language[language.language].text[0] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       "
                + language.object_info.language[language.language].text[11] + " - " + script_info.objects[script_windows.object_index].info[1] + ".       " 
                + language.object_info.language[language.language].text[12] + " - " + script_info.objects[script_windows.object_index].info[2] + ".";
        else if (script_info.objects[script_windows.object_index].type == 7)
        {
            string s = language.object_info.language[language.language].text[10];
            if (script_info.objects[script_windows.object_index].value[0])
                s = language.object_info.language[language.language].text[9];

            info.text = language.object_info.language[language.language].text[8] + "  " + script_info.objects[script_windows.object_index].info[0]
                + " % " + s;
        }
        else if (script_info.objects[script_windows.object_index].type == 10)
        {
            info.text = string.Empty;
        }
        
        label[0].text = language.object_name.language[language.language].text[script_info.objects[script_windows.object_index].name_index];
        if (script_windows.object_index == 0) label[0].text = language.other.language[language.language].text[9];
        label[1].text = language.other.language[language.language].text[4];
        label[2].text = script_info.objects[script_windows.object_index].price.ToString();
        label[3].text = script_info.money.ToString();

        if (button_back.down_pressed)
        {
            // The preview is hidden before going back, so it does not stay on screen over the
            // previous window.
            body_screen.gameObject.SetActive(false);
            script_windows.Back();
        }
    }

    public void Activate()
    {
        unit = new ClassGlobalUnit();
        // A copy is taken, so changes to the preview armor do not reach the clan's own unit. The
        // new ClassGlobalUnit above is replaced at once.
        unit = Functions.CopyCGU(script_windows.script_info.clan[0].units[0]);
        unit.health = 99999; //для того чтобы на экране показать, брони.
        body_screen.Activate(true, true, 0);
        body_screen.CreateUnit(unit, true, true, true, true, false);

        inventory.Reset();
        inventory.objects = script_windows.sh_objects;
        // The grid has one row more than count divided by the column count. With 17 objects in 8
        // columns, integer division gives 3 rows.
        inventory.Sort();
        inventory.scale.y = inventory.objects.Count / inventory.scale.x + 1;
        script_windows.SelectObject(0, inventory.objects, 0);
    }
}
