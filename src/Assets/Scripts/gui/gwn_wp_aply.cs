/*
 * Asks the player to confirm declaring war on, or making peace with, clan script_windows.clan_1.
 * Activate reads war, so war must be set first. For peace with a clan owning more than five
 * buildings, Activate sets a price from the player's money and shows it. Update words the question
 * from war and money, and the OK button closes the window and applies the choice through
 * script_game.
 */
using UnityEngine;

public class gwn_wp_aply : MonoBehaviour
{
    #region параметры вкладки wp_apply
    [SerializeField]//кнопки
    private gui_button2 button_back;

    [SerializeField]
    private gui_button2 button_ok;

    [SerializeField]//label
    private gui_label label;

    [SerializeField]
    private gui_label lab_money;

    [SerializeField]
    private global_windows script_windows;

    [SerializeField]
    private sc_global_game script_game;

    [SerializeField]
    private sc_info script_info;

    [SerializeField]
    private sc_language language;
    #endregion

    #region параметры
    public bool war;
    public int money;
    private int player_clan;
    #endregion

    void Start()
    {

    }

    void Update()
    {
        button_back.text = language.menu_button.language[language.language].text[2];
        button_ok.text = language.menu_button.language[language.language].text[0];
        lab_money.text = money.ToString();

        if (war)
            label.text = language.gwn_king.language[language.language].text[1] + "?";
        else
            if (money != 0)
                label.text = language.gwn_other.language[language.language].text[25] + " " + language.gwn_king.language[language.language].text[2] + "?";
            else
                label.text = language.gwn_king.language[language.language].text[2] + "?";
        // кнопка перехода в предудущее меню
        if (button_back)
            if (button_back.down_pressed)
            {
                button_back.down_pressed = false;
                script_windows.Back();
            }
        // при `war = true` игрок объявляет войну клану `clan_1`.
        // Если `war = false`, проверяется возможность расплатиться, если нет,
        // выводится подсказка.
        if (button_ok.down_pressed)
        {
            // The window is closed before the outcome is applied, so when payment fails, help 0
            // appears with this window already closed.
            button_ok.down_pressed = false;
            script_windows.ActivateWindow(false, 0, 0, true);
            if (war)//объявление войны
            {
                // Declaring war costs 50 respect. Paid peace gains 30 respect and deducts the
                // price, and only goes through when the player's money covers it. Free peace
                // changes neither respect nor money.
                script_game.AddRespect(-50);
                script_game.DeclareWarSingle(player_clan, script_windows.clan_1);
            }
            else//МИрный договор
            {
                if (money != 0)//если игрок обладает определенной суммой он платит и подписывает договор о мире
                {
                    if (script_info.money >= money)
                    {
                        script_game.AddRespect(30);
                        script_game.AddMoney(-money, true);
                        script_game.MakesPeaceSingle(player_clan, script_windows.clan_1);
                    }
                    else//в противном случае выводится сообщение
                        script_windows.Help(0);
                }
                else
                    script_game.MakesPeaceSingle(player_clan, script_windows.clan_1);
            }
        }
    }

    public void Activate()
    {
        player_clan = script_game.script_unit.global_unit.clan;
        // Price and label are reset on each activation, so war or a clan with five or fewer
        // buildings shows no price.
        money = 0;
        lab_money.active = false;
        if (!war)
            if (script_info.clan[script_windows.clan_1].building.Count > 5)
            {
                // The price is a third of the player's money, kept between 10000 and 100000. For
                // example, 45000 gives 15000, 6000 gives 10000 and 600000 gives 100000.
                money = Mathf.Clamp(script_info.money / 3, 10000, 100000);
                lab_money.active = true;
            }
    }
}
