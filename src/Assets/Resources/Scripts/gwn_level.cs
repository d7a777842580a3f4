using UnityEngine; using System; using System.IO; using System.Collections; using System.Collections.Generic; public class gwn_level : MonoBehaviour {

// Окно - улучшение уровня юнита

// GUI элементы
[SerializeField] private gui_button2 button_ok; // кнопка ОК

[SerializeField] private gui_text label_level;
[SerializeField] private gui_text label_score;
[SerializeField] private gui_bar bar_level;

[SerializeField] private gui_button2[] button_plus; // кнопка для добавления очков - хилы, сила, точность
[SerializeField] private gui_text[] label_plus;
[SerializeField] private gui_bar[] bar_plus;

// Глобальные окна
[SerializeField]  private global_windows script_windows; // скрипт глобального окна
[SerializeField]  private sc_global_game script_game; // скрипт glogal_game
[SerializeField]  private sc_info script_info; // скрипт с информацией об игре

// Языки и информация игры
[SerializeField]  private sc_language language; // скрипт языков

private ClassGlobalUnit unit; // текущий юнит
private int armor; // количество защиты
/// <summary>
/// Starting points; Activate replaces this with the value stored under "score" once one exists.
/// </summary>
public int score = 1000;

// -----
void Start() { 	// Стартовая функция. Выполняется один раз перед обновлениями.
language = script_windows.language; // устанавливаем язык
} 

void Update() { // Обновление. Выполняется каждый кадр

// Изменяем тексты кнопок и надписей в соответствии с языком
button_ok.text = language.menu_button.language[language.language].text[2];


// Номер уровня
label_level.text = unit.level + "-" + language.window_level.language[language.language].text[0];

// Номер очков
label_score.text = score.ToString() + "-" +  language.window_level.language[language.language].text[1];

// Информация об опыте юнита
bar_level.text = script_info.experience + "/" + script_info.experience_max;
bar_level.count_0 = script_info.experience_max;
bar_level.count_1 = script_info.experience;

// Добавить хилов, силу, точность, защиту
label_plus[0].text = language.window_level.language[language.language].text[2];
label_plus[1].text = language.window_level.language[language.language].text[3];
label_plus[2].text = language.window_level.language[language.language].text[4];
label_plus[3].text = language.window_level.language[language.language].text[5];

// Информация о защите, здоровъе, точности и силе юнита
bar_plus[0].text =(unit.health/10) + "/" + 100;
bar_plus[1].text =  unit.power + "/" + 100;
bar_plus[2].text = unit.accuracy  + "/" + 100;
bar_plus[3].text = (armor/5) + "/" + 100;

// Bars use raw values against their own maxima: 1000 health, 100 power, 100 accuracy and 500
// armor.
bar_plus[0].count_1 = unit.health;
bar_plus[0].count_0 = 1000;
bar_plus[1].count_1 = unit.power;
bar_plus[1].count_0 = 100;
bar_plus[2].count_1 = unit.accuracy;
bar_plus[2].count_0 = 100;
bar_plus[3].count_1 = armor;
bar_plus[3].count_0 = 500;





// активируем кнопки - плюс
ActivateButton();

// The else chain raises at most one stat per frame, and a point is spent only when the Add call
// reports a change.
if (button_plus[0].down_pressed) {if (AddHealth(10))  score--;}
else
if (button_plus[1].down_pressed)	{if (AddPower(1)) score--;}
else
if (button_plus[2].down_pressed) {if (AddAccuracy(1)) score--; }

// Если нажата кнопка - назад в окно показа юнита
if (button_ok.down_pressed) 
	{script_windows.Back();

	// Points are saved to PlayerPrefs only when OK is pressed.
	PlayerPrefs.SetInt("score", score);
	}

} // ----- Конец обновления. Конец скрипта.

// активируем окно
public void Activate()
{
unit = script_info.clan[0].units[0];
// если переменная очков существует - устанавливаем ее			
if (PlayerPrefs.HasKey("score")) score = PlayerPrefs.GetInt("score");

// рассчитывем защиту юнита

armor = script_game.CalculateArmor(unit, false);

// The level-up sound plays once; clearing the flag keeps it silent when the window is reopened.
if (script_info.add_level) 
	GetComponent<AudioSource>().Play();
	
script_info.add_level = false;
}

/// <summary>
/// Each button stays enabled while its stat is below its cap and points remain; enabled is written
/// only when it has to change.
/// </summary>
void ActivateButton() // активирует кнопку добавления бонусов
{	// если юнит <1000 и есть монеты - активируем кнопку
if (unit.health < 1000 && score > 0 && !button_plus[0].enabled)	
	button_plus[0].enabled = true;
if (unit.health >= 1000 || score <= 0)
 {if (	button_plus[0].enabled) button_plus[0].enabled = false;} 

if (unit.power < 100 && score > 0 && !button_plus[1].enabled)	
	button_plus[1].enabled = true;

if (unit.power >= 100 || score <= 0)
 {if (	button_plus[1].enabled) button_plus[1].enabled = false;} 


if (unit.accuracy < 100 && score > 0 && !button_plus[2].enabled)	
button_plus[2].enabled = true;


 if (unit.accuracy >= 100 || score <= 0)
 { if (	button_plus[2].enabled) button_plus[2].enabled = false;} 
}

/// <summary>
/// The cap is checked before adding, so the step can go past it: 995 plus 10 gives 1005. Afterwards
/// it returns false and changes nothing.
/// </summary>
public bool AddHealth(int _num) // увеличить здоровье
{bool added = false;
if (unit.health < 1000) 
{unit.health+= _num;
added = true;
}else return added; 

return added;
}

public bool AddPower(int _num) // увеличить силу
{bool added = false;
if (unit.power < 100) 
{unit.power+= _num;
added = true;
} else return added; 

return added;
}

public bool AddAccuracy(int _num) // увеличить точность
{bool added = false;
if (unit.accuracy < 100) 
{unit.accuracy+= _num;
added = true;
} else return added; 

return added;
}




}
