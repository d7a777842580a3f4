using UnityEngine; using System; using System.IO; using System.Collections; using System.Collections.Generic; public class gwn_menu : MonoBehaviour {

// Окно - меню
[SerializeField] private gui_text label; // надписи
[SerializeField] private gui_button2[] button; // кнопки

// Глобальные окна
[SerializeField] private global_windows script_windows; // скрипт глобального окна

// Языки и информация игры
[SerializeField] private sc_language language;  // скрипт языков
[SerializeField] private sc_global_game script_game; // glogal_game
[SerializeField] private sc_info script_info; // скрипт с информацией об игре

// -----
void Start() { 	// Стартовая функция. Выполняется один раз перед обновлениями.

} 

void Update() { // Обновление. Выполняется каждый кадр
for (int a = 0; a < button.Length; a++)
{// изменяем подписи в соответствии с языком
// Button index a also selects game_menu text a, so the button order must match the text order.
button[a].text = language.game_menu.language[language.language].text[a];

// если нажата одна из кнопок
if (button[a].down_pressed)
{button[a].down_pressed = false; //0 - назад
if (a == 0) script_windows.ActivateWindow(false);

//1 -  сохраниться
if (a == 1) 
{script_windows.ActivateWindow(false);
script_game.VisualSave();
// Invoke calls sc_info.Save by name 0.1 s after the visual save.
script_info.Invoke("Save",0.1f);
}

// 2 - закончить игру
if (a == 2) 
{Destroy(GameObject.Find("FightInfo"));
    // timeScale is reset before leaving, and "LoadLevel" is set to -1 for the Loading scene to
    // read.
    Time.timeScale = 1;
 PlayerPrefs.SetInt("LoadLevel",-1);
		Application.LoadLevel("Loading");
}
if (a == 3) 
{script_info.Save();
    Application.Quit();
	}
}
}
}}
