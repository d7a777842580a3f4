using UnityEngine; using System; using System.IO; using System.Collections; using System.Collections.Generic; public class gwn_king : MonoBehaviour {

// Окно короля.
// GUI элементы
[SerializeField]  private gui_button2 button_back; 
[SerializeField]  private gui_button2 button_army;
[SerializeField]  private gui_button2 button_war;
[SerializeField]  private gui_button2 button_peace;
[SerializeField]  private gui_button2 button_throne;

// Глобальные окна
 [SerializeField]  private global_windows script_windows; // скрипт глобального окна
 [SerializeField]  private sc_global_game script_game; // скрипт glogal_game
 [SerializeField]  private sc_language language; // скрипт языков
 [SerializeField]  private sc_info script_info; // скрипт с информацией об игре



// -----
void Start() { 	// Стартовая функция. Выполняется один раз перед обновлениями.
} 

/// <summary>
/// Buttons that open another window clear down_pressed first so a single press opens it only once.
/// </summary>
void Update() { // Обновление. Выполняется каждый кадр

// Изменяем тексты кнопок и надписей в соответствии с языком
button_back.text = language.menu_button.language[language.language].text[2];


button_army.text = language.gwn_king.language[language.language].text[0];
button_war.text = language.gwn_king.language[language.language].text[1];
button_peace.text = language.gwn_king.language[language.language].text[2];
button_throne.text = language.gwn_king.language[language.language].text[3];

// Если нажата кнопка назад - закрываем окно
if (button_back.down_pressed) script_windows.ActivateWindow(false); 

// Если нажата кнопка армии - показываем информацию об армии
 
 if (button_army.down_pressed) {
 button_army.down_pressed = false;
  script_windows.ActivateWindow(true, 30);
  }

if (button_war.down_pressed) {
   button_war.down_pressed = false;
  // War and peace open the same window 31, so its war flag must be set before it is activated.
  script_windows.window[31].GetComponent<gwn_war_peace>().war = true;
  script_windows.ActivateWindow(true, 31);
  }

if (button_peace.down_pressed) {
    button_peace.down_pressed = false;
  script_windows.window[31].GetComponent<gwn_war_peace>().war = false;
  script_windows.ActivateWindow(true, 31);
  }

   // если нажата кнопка трон 
if (button_throne.down_pressed)
{ button_throne.down_pressed = false;
// The throne goes through confirmation window 9: help_index 12 picks the message and apply_index 5
// tells the handler which question was answered.
script_windows.help_index = 12; script_windows.apply_index = 5; script_windows.ActivateWindow(true,9);} // окно подтверждения

} // ----- Конец обновления. Конец скрипта.
}
