/*
 * Drives the sell screen over script_info.inventory. Inventory slots below not_sell_index are
 * locked and cannot be sold. A single sale happens through the sale button, or through sale mode
 * as soon as an object is selected. Sell all clears every unlocked slot. The money field totals
 * what was earned since Activate, and label[7] shows it. The lock position is stored in
 * PlayerPrefs on back and read again on Activate.
 */
using UnityEngine;

public class gwn_sale : MonoBehaviour
{
    [SerializeField] gui_button2 button_back;
    [SerializeField] gui_button2 button_lock_plus;
    [SerializeField] gui_button2 button_lock_minus;
    [SerializeField] gui_button2 button_sale;
    [SerializeField] gui_button2 button_sale_all;
    [SerializeField] gui_tumbler button_sale_mode;
    [SerializeField] gui_inventory inventory;
    [SerializeField] gui_label info;
    [SerializeField] gui_label[] label;
    [SerializeField] global_windows script_windows;
    [SerializeField] sc_info script_info;
    [SerializeField] sc_language language;

    sc_man script_man;
    /// <summary>
    /// money is the running total shown in label[7] and is reset in Activate. sell_price is the
    /// divisor applied to an object's price.
    /// </summary>
    int money, sell_price;

    void Start()
    {
    }

    void Update()
    {
        // The divisor grows with difficulty: difficulty 0 gives 4 and difficulty 2 gives 12. A
        // 120-price object then sells for 10.
        sell_price = 4 * (1 + script_info.difficulty);
        button_back.text = language.menu_button.language[language.language].text[2];
        button_sale.text = language.other.language[language.language].text[7];
        button_sale_all.text = language.gwn_other.language[language.language].text[15];
        button_sale_mode.text = language.gwn_other.language[language.language].text[16];

        if (button_sale_all.down_pressed && script_info.inventory.Count > 0)
        {
            SellAll();
        }

        // With the sale-mode tumbler on, just selecting an object sells it, without pressing the
        // sale button.
        if (button_sale.down_pressed || (button_sale_mode.pressed && script_windows.select_object))
        {
            // Object 0 is the empty selection. select_index must be at least not_sell_index. With
            // not_sell_index 3, slots 0 to 2 are locked.
            if (script_windows.object_index > 0 && script_windows.select_index > inventory.not_sell_index - 1)
            {
                script_info.inventory.RemoveAt(script_windows.select_index);
                script_info.AddMoney(script_info.objects[script_windows.object_index].price / sell_price);
                transform.audio.Play();
                money += (int)Mathf.Ceil(script_info.objects[script_windows.object_index].price / sell_price);
                label[7].text = "+" + money.ToString();
                label[7].enabled = true;
                // The same slot index is selected again after removal, so the object that moved
                // into it becomes current.
                script_windows.SelectObject(0, inventory.objects, script_windows.select_index);
                script_windows.select_object = false;
            }
        }
        // The selection flag is cleared every frame, so a selection can trigger a sale only on the
        // frame it arrives.
        script_windows.select_object = false;

        // The info line is built from the current object's type, using its info values. Any type
        // not matched below gets an empty line.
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
            info.text = language.object_info.language[language.language].text[7] + " - " + script_info.objects[script_windows.object_index].info[0];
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
            info.text = language.object_info.language[language.language].text[3] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       "
                + language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[1];
        }
        else
            info.text = string.Empty;

        label[0].text = language.object_name.language[language.language].text[script_info.objects[script_windows.object_index].name_index];
        // Object 0 shows the text for an empty selection instead of an object name.
        if (script_windows.object_index == 0) label[0].text = language.other.language[language.language].text[9];
        label[1].text = language.other.language[language.language].text[4];
        label[2].text = language.other.language[language.language].text[8];

        label[5].text = script_info.objects[script_windows.object_index].price.ToString();
        label[6].text = Mathf.Ceil(script_info.objects[script_windows.object_index].price / sell_price).ToString();
        label[4].text = script_info.money.ToString();

        // The lock stays within 0 to the number of shown objects. Each press moves it by one slot.
        if (button_lock_plus.down_pressed && inventory.not_sell_index < inventory.objects.Count)
            inventory.not_sell_index += 1;
        else if (button_lock_minus.down_pressed && inventory.not_sell_index > 0)
            inventory.not_sell_index -= 1;

        if (button_back.down_pressed)
        {
            label[7].enabled = false;
            button_sale_mode.pressed = false;
            script_windows.Back();
            // The lock position survives across sessions and is read back in Activate.
            PlayerPrefs.SetInt("not_sell_index", inventory.not_sell_index);
        }
    }

    /// <summary>
    /// Sells every slot from not_sell_index to the end. With 5 items and the lock at 2, it pays for
    /// slots 2, 3 and 4 and then removes a range of 3 starting at 2.
    /// </summary>
    void SellAll()
    {
        // If nothing lies past the lock, nothing is sold and no sound plays.
        if(inventory.not_sell_index >= script_info.inventory.Count)
        {
            return;
        }
        
        for(int i = inventory.not_sell_index; i < script_info.inventory.Count; i++)
        {
            int n = script_info.inventory[i];
            script_info.AddMoney(script_info.objects[n].price / sell_price);
            money += (int)Mathf.Ceil(script_info.objects[n].price / sell_price);
        }
        
        transform.audio.Play();
        label[7].text = "+" + money.ToString();
        label[7].enabled = true;
        // Removal happens after the loop, so the indices used for pricing stay valid while it
        // runs.
        script_info.inventory.RemoveRange(inventory.not_sell_index, script_info.inventory.Count - inventory.not_sell_index);
        inventory.Reset();
        // objects is assigned again after Reset, and selection returns to slot 0.
        inventory.objects = script_info.inventory;
        script_windows.SelectObject(0, inventory.objects, 0);
    }

    public void Activate()
    {
        money = 0;
        inventory.Reset();
        // The grid height is the inventory capacity divided by the column count. For example, 40
        // slots in 8 columns gives 5 rows.
        inventory.scale.y = script_info.max_inventory / inventory.scale.x;
        inventory.objects = script_info.inventory;
        script_windows.SelectObject(0, inventory.objects, 0);
        inventory.not_sell_index = PlayerPrefs.GetInt("not_sell_index");
    }
}
