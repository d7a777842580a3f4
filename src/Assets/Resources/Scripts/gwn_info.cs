using UnityEngine; using System; using System.IO; using System.Collections; using System.Collections.Generic; public class gwn_info : MonoBehaviour {

// Окно - информация.

// GUI элементы
[SerializeField] private gui_button2 button_back; // кнопка назад
[SerializeField] private gui_label[] label; // надписи
[SerializeField] private gui_bar[] bar;

// Игровые компоненты, объекты и переменные 

// Глобальные окна
[SerializeField] private global_windows script_windows; // скрипт глобального окна

// Языки и информация игры
[SerializeField] private sc_language language; // скрипт языков
[SerializeField] private sc_info script_info; // скрипт с информацией об игре

// -----
void Start() { 	// Стартовая функция. Выполняется один раз перед обновлениями.
}

/// <summary>
/// Texts are reassigned every frame, so a language change shows at once without reopening the
/// window.
/// </summary>
void Update() { // Обновление. Выполняется каждый кадр

// Изменяем тексты кнопок и надписей в соответствии с языком
button_back.text = language.menu_button.language[language.language].text[2];

label[0].text = language.gwn_info.language[language.language].text[0];
label[1].text = language.gwn_info.language[language.language].text[1];
label[2].text = language.gwn_info.language[language.language].text[2];

// Fame, respect and throne are shown against a fixed maximum of 1000, e.g. 250 fame reads
// "250/1000".
bar[0].text = script_info.fame + "/" + 1000;
bar[1].text = script_info.respect + "/" + 1000;
bar[2].text = script_info.throne + "/" + 1000;

// count_1 holds the current value and count_0 the maximum; keep both in step with the text above.
bar[0].count_1 = script_info.fame;
bar[0].count_0 = 1000;

bar[1].count_1 = script_info.respect;
bar[1].count_0 = 1000;

bar[2].count_1 = script_info.throne;
bar[2].count_0 = 1000;

// Если нажата кнопка назад - возвращаемся
if (button_back.down_pressed) script_windows.Back(); 

} // ----- Конец обновления. Конец скрипта.
}
