using UnityEngine; using System; using System.IO; using System.Collections; using System.Collections.Generic; public class gwn_mail : MonoBehaviour {

// Окно - почта.

[SerializeField] private gui_button2 button_back; // кнопка назад
[SerializeField] private gui_label label; // надписи

// Глобальные окна
[SerializeField] private global_windows script_windows; // скрипт глобального окна

// Языки и информация игры
[SerializeField] private sc_info script_info; // скрипт с информацией об игре
[SerializeField] private sc_language language; // скрипт языков

void Start() { // Стартовая функция. Выполняется один раз перед обновлениями.

}

void Update() { // Обновление. Выполняется каждый кадр
// Изменяем тексты кнопок и надписей в соответствии с языком
button_back.text = language.menu_button.language[language.language].text[2];

// The message is built from the sender clan name, the gwn_mail text picked by mail_index, and the
// unit name.
label.text = script_info.clan[script_windows.mail.clan].name + " " + language.gwn_mail.language[language.language].text[script_windows.mail_index] 
+ " " + script_windows.mail.unit.global_unit.name;

// Если нажата кнопка назад - назад
if (button_back && button_back.down_pressed)
	{button_back.down_pressed = false;
	// down_pressed was cleared just above so this press is not handled again after the window
	// closes.
	script_windows.ActivateWindow(false);
	}
}
}
