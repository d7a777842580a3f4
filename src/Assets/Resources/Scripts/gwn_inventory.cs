using UnityEngine; using System; using System.IO; using System.Collections; using System.Collections.Generic; public class gwn_inventory : MonoBehaviour {

/*
					ИНВЕНТАРЬ
*/

// GUI элементы

[SerializeField] private gui_button2 button_back; // кнопка назад
[SerializeField] private gui_button2 button_take;
[SerializeField] private gui_button2 button_out;
[SerializeField] private gui_button2 button_out1;
[SerializeField] private gui_inventory_button[] button_inventory;
[SerializeField] private gui_inventory inventory; // инвентарь
[SerializeField] private gui_label[] label; // надписи
[SerializeField] private gui_label info; // текст с информацией об объекте

// Глобальные окна
[SerializeField]  private global_windows script_windows; // скрипт глобального окна
[SerializeField]  private sc_info script_info; // скрипт с информацией об игре
[SerializeField]  private sc_global_game script_game; // скрипт glogal_game
private sc_man script_man;

// Языки и информация игры
[SerializeField]  private sc_language language; // скрипт языков

[SerializeField] private bool create_body = true;


[SerializeField]  private sc_body_screen body_screen; // скрипт отображения снаряжения
/// <summary>
/// Set only in Activate and read every frame in Update, so Activate must run before the window
/// updates.
/// </summary>
private ClassGlobalUnit unit; // текущий юнит

private bool create_player;
/// <summary>
/// Index of the selected equipment slot; it indexes both unit.armor and button_inventory.
/// </summary>
private int current_inventory;


private void Awake()
{
// Awake runs before Start and replaces the serialized reference with the component on the object
// named "Info"; if no such object exists, GetComponent is called on null and throws.
script_info = GameObject.Find("Info").GetComponent<sc_info>();
}

// -----
void Start() { 	// Стартовая функция. Выполняется один раз перед обновлениями.

// The language script comes from the global window, overriding whatever was assigned in the
// inspector.
language = script_windows.language; // устанавливаем язык
} 

void Update() { // Обновление. Выполняется каждый кадр

// Обновление текущего снаряжения

if (script_windows.select_object &&	 script_info.objects[script_windows.object_index].type < 7)  // если выбран предмет инвентаря
{current_inventory =  script_info.objects[script_windows.object_index].type; // изменяем класс, отображаемый при обновлениях окна
// The selection is consumed once, so later frames keep the chosen slot until another selection or
// a slot button changes it.
script_windows.select_object = false;
}


// Button a shows armor slot a; value[0] is an object index, and 0 means an empty slot.
for (int a = 0; a < button_inventory.Length; a++)
{button_inventory[a].texture =  script_info.objects[unit.armor[a].value[0]].image;

	// если нажата кнопка - изменяем класс снаряжения и отображаем новое снаряжение
if (button_inventory[a].down_pressed) {current_inventory = a;  if (unit.armor[current_inventory].value[0]!= 0) script_windows.object_index = unit.armor[current_inventory].value[0]; }

	// если в это положение снаряжения игрок нажал - нажимаем
if (current_inventory == a)	button_inventory[a].pressed = true;
else			button_inventory[a].pressed = false;
}


// Taking and eating both index the inventory through select_index, so they run only while the
// inventory has items.
if (	script_info.inventory.Count > 0)
{

// если нажата кнопка надеть
if (button_take.down_pressed)
{inventory.SelectObject(); // выбрали предмет в окне инвентаря

// если это еда
if ( script_info.objects[ script_windows.object_index].type == 7)
{
// Food is not applied here. It opens confirmation window 9 with apply_index 2, and the answer is
// handled further down.
script_windows.back_level = 15; // возвращаемся назад
script_windows.apply_index = 2;
script_windows.ActivateWindow(true, 9); // окно подтверждения
}
else


 if ( script_info.objects[ script_windows.object_index].type < 10) // если это снаряжение
{
// создаем временную переменную
int old_object = unit.armor[ script_info.objects[script_windows.object_index].type].value[0];
// изменяем снаряжение юнита
unit.armor[ script_info.objects[script_windows.object_index].type].value[0] = script_windows.object_index;
// закрепляем новое снаряжение на теле юнита
body_screen.CreateUnit(unit, true, true, true,true,true);

// если временная переменная больше 0
if (old_object > 0) 
{
// снимая снаряжение - заменяем его в инвентаре
script_info.inventory[ script_windows.select_index] = old_object; 
	// и выбираем в окне инвентаря
script_windows.SelectObject(0,inventory.objects,  script_windows.select_index);
}
else
{
// удаляем снаряжение из инвентаря
script_info.inventory.RemoveAt(script_windows.select_index);
	// и выбираем в окне инвентаря
script_windows.SelectObject(0,inventory.objects,  script_windows.select_index);
}


if (create_body) create_player = true;
}
}

// apply_index 2 marks the food confirmation. apply is cleared before the removal so that the item
// is removed only once.
if (script_windows.apply) // в окне подтверждения ответили положительно
if (script_windows.apply_index == 2)
{script_windows.apply = false;
script_info.inventory.RemoveAt(script_windows.select_index);
script_windows.SelectObject(0,inventory.objects,  script_windows.select_index);
}
}


// При нажатии кнопки снять - для снаряжения создаем пустое место, на тело присоединяем обнаженный объект, объект добавляем в инвентарь
if (button_out.down_pressed)
{
// узнаем индекс снимаемого облачения
 int index = unit.armor[current_inventory].value[0];

// если снимаемый объект  - пуст -  ничего не делаем
if (index == 0) return;
// если мест в инвентаре нет
 if (script_info.inventory.Count >= script_info.max_inventory) {script_windows.Help(2);	return;}

// This runs only when the slot holds an item and there is room, since the early returns above
// leave Update and skip the rest of this frame.
script_info.inventory.Add(index); // добавляем в инвентарь снятый объект
// Zero marks the slot as empty; the removed object is already in the inventory.
unit.armor[current_inventory].value[0] = 0;											 // для указанного снаряжения обнуляем класс снаряжения
// The removed object becomes the one described in the info text below.
script_windows.object_index = index;  		// показываем в информации на окне снятый объект
body_screen.CreateUnit(unit, true, true, true,true,true);

create_player = true;
}

// The info text layout depends on the object type; each type reads its own object_info strings and
// info fields.
if (script_info.objects[script_windows.object_index].type == 0
		 || script_info.objects[script_windows.object_index].type == 1
		 || script_info.objects[script_windows.object_index].type == 2)
info.text = language.object_info.language[language.language].text[0] + " - " + script_info.objects[script_windows.object_index].info[0] ;


else
if (script_info.objects[script_windows.object_index].type == 3)
info.text = language.object_info.language[language.language].text[3] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       " +
language.object_info.language[language.language].text[4] + " - " + script_info.objects[script_windows.object_index].info[1];

else
if (script_info.objects[script_windows.object_index].type == 4)
{
string wt = language.object_info.language[language.language].text[5];
// For type 4, type2 == 2 picks text[6] as the suffix, and any other value picks text[5]; info[1]
// is shown with " m.".
if ( script_info.objects[ script_windows.object_index].type2 == 2)
wt = language.object_info.language[language.language].text[6];

info.text = language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       " +
language.object_info.language[language.language].text[2] + " - " + script_info.objects[script_windows.object_index].info[1] + " m.        " + wt;
}else


if (script_info.objects[script_windows.object_index].type == 5)
info.text = language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[0] ;

else
if (script_info.objects[script_windows.object_index].type == 6)
info.text = language.object_info.language[language.language].text[0] + " - " + script_info.objects[script_windows.object_index].info[0] + ".       " +
language.object_info.language[language.language].text[11] + " - " + script_info.objects[script_windows.object_index].info[1] + ".       " +
language.object_info.language[language.language].text[12] + " - " + script_info.objects[script_windows.object_index].info[2]+ ".";

else
if (script_info.objects[script_windows.object_index].type == 7){
string wt = language.object_info.language[language.language].text[10];
// For food, value[0] chooses between text[9] and text[10]; info[0] is shown as a percentage.
if (script_info.objects[script_windows.object_index].value[0])
wt =  language.object_info.language[language.language].text[9];
info.text = language.object_info.language[language.language].text[8] + "  " + script_info.objects[script_windows.object_index].info[0] + " % " + wt;
}
else
if (script_info.objects[script_windows.object_index].type == 10) // если карта
info.text = language.object_info.language[language.language].text[3] + " - " + script_info.objects[script_windows.object_index].info[0]
+ ".       " + language.object_info.language[language.language].text[1] + " - " + script_info.objects[script_windows.object_index].info[1] ;

else
info.text = string.Empty; // информация отсутствует


// Название объекта и цена покупки
label[0].text = language.object_name.language[language.language].text[script_info.objects[script_windows.object_index].name_index] ;


// Object index 0 is the empty object, so its name is replaced with a fixed text.
if (script_windows.object_index == 0)
label[0].text = language.other.language[language.language].text[9];

label[1].text = language.other.language[language.language].text[4]; 
label[2].text = script_info.objects[script_windows.object_index].price.ToString();

label[3].text = script_info.money.ToString();

button_take.text = language.inventory.language[language.language].text[0];
button_out.text = language.inventory.language[language.language].text[1];
button_out1.text = language.inventory.language[language.language].text[2];


button_back.text = language.menu_button.language[language.language].text[2];

// Если нажата кнопка назад - назад в окно базы
if (button_back.down_pressed) { 
// Steps on closing: hide the body view, close the window, save the visuals, set the squad from
// slot 6, refresh the icon, then save.
body_screen.Activate(false,true,0);
script_windows.ActivateWindow(false);
script_game.VisualSave();
	// The squad is 0 while armor slot 6 is empty and 2 once it holds anything.
	if(unit.armor[6].value[0] == 0)
	script_info.global_unit[0].squad = 0;
	else
	script_info.global_unit[0].squad = 2;

script_game.script_unit.GetComponent<sc_global_move>().CreateDefaultIcon();
// Invoke calls sc_info.Save by name 0.1 s later; renaming Save breaks this call.
script_info.Invoke("Save",0.1f);
}

} // ----- Конец обновления. Конец скрипта.
// активируем окно
public void Activate()
{
unit = new ClassGlobalUnit();
unit =  script_windows.script_info.clan[0].units[0];

// The body view is shown and rebuilt from the unit before the inventory list is reset.
body_screen.Activate(true,true,0);
body_screen.CreateUnit(unit, true, true, true,true,true);

inventory.Reset();

// устанавливаем количество рядов в окне инвентаря
inventory.scale.y = script_info.max_inventory / inventory.scale.x;
// Rows follow capacity divided by columns, e.g. 20 slots in 5 columns give 4 rows.
inventory.objects = script_info.inventory; // устанавливаем элементы в инвентарь
script_windows.SelectObject(0,inventory.objects, script_windows.apply ? script_windows.select_index : 0); // выбираем первый объект в инвентаре (after the confirmation: the food chosen)
}}
