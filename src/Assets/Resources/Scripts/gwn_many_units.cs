using UnityEngine; using System; using System.Collections; using System.Collections.Generic;
public class gwn_many_units : MonoBehaviour {

// GUI элементы
[SerializeField] private gui_button2 button_back; // кнопка назад
[SerializeField] private gui_button2 button_go; // кнопка - идти к юниту
[SerializeField] private gui_list list; // список юнитов в одном квадрате



// Глобальные окна
[SerializeField] private global_windows  script_windows; // скрипт глобального окна

// Языки и информация игры
[SerializeField] private sc_info  script_info; // скрипт с информацией об игре
[SerializeField] private sc_language  language; // скрипт языков
[SerializeField] private sc_global_player script_player; // класс игрока



// Use this for initialization
void Start () {}
	
// Update is called once per frame
void Update () {

// обновляем тексты кнопок
button_back.text = language.menu_button.language[language.language].text[2];
button_go.text = language.gwn_other.language[language.language].text[6];

// закрываем меню
if (button_back.down_pressed) 
	{script_windows.ActivateWindow(false);
	}


// передвигаем юнита к юниту
if (button_go.down_pressed)
	{script_windows.ActivateWindow(false);
// The window closes first; the move targets the transform of the unit at list_index_0 in unit_0.
script_player.player.GetComponent<sc_global_move>().Go(Vector3.zero,  script_windows.unit_0[script_windows.list_index_0].transform);
	}
}

/// <summary>
/// Names and colors are added in the same order as unit_0, so a list index also indexes unit_0;
/// each entry reads like "Name(12)".
/// </summary>
public void Activate() // активирует окно
{list.Reset();	// очищает список
	for (int i = 0; i < script_windows.unit_0.Count; i++)
		{string name  = language.unit_name.language[language.language].text[script_windows.unit_0[i].global_unit.name_index] +
					"(" + script_windows.unit_0[i].global_unit.unit_count + ")";
		list.names.Add(name);
		list.colors.Add(script_windows.unit_0[i].color);
	}
// Selection is made only after the list has been filled.
script_windows.SelectList();	
}}
