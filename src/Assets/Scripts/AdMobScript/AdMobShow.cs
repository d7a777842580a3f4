/*
 * Shows a prompt window at intervals and, once the player presses OK, resumes the game and shows
 * an interstitial ad, paying a money reward first when one was requested. A PlayerPrefs counter
 * under "show" persists between sessions: every timer seconds of unpaused play it is incremented,
 * and once it exceeds show_index it resets to 0 and Show opens the window. Show pauses through
 * Time.timeScale and the pause flags, and ShowAdvertising undoes this. A connectivity check
 * repeated every 10 seconds gates the counting, the window and the reward.
 */
using UnityEngine;
using System.Collections;

public class AdMobShow : MonoBehaviour
{

    [SerializeField]
    private Transform show_window;


    [SerializeField]
    private bool activate = true;
    [SerializeField]
    private int show_index = 1;

    [SerializeField]
    private gui_button2 ok;

    [SerializeField]
    private int timer = 10;

    [SerializeField]
    private int money = 500;

    [SerializeField]
    private gui_button2 button_money;


    [SerializeField]
    private sc_game script_game;
    [SerializeField]
    private sc_global_game script_global_game;

    /// <summary>
    /// Reward amount armed by the money button and paid in ShowAdvertising; 0 means no reward is
    /// pending.
    /// </summary>
    int temp_money = 0;

    /// <summary>
    /// Seconds of unpaused play since the last counter step.
    /// </summary>
    float temp_timer;

    //check internet
    bool internet = false;



    // Use this for initialization
    void Start()
    {

        // 创建并加载插播广告
        // Create and Load Interstitial Ads
        AdmobAd.Instance().LoadInterstitialAd(true);

        if (activate)
        {
            // Seeding the counter with show_index makes the first step exceed it, so a fresh
            // install sees the window after one interval.
            Activate();
        }


        // CheckInternet reschedules itself every 10 seconds after this first run.
        Invoke("CheckInternet", 1);
    }

    // Update is called once per frame
    void Update()
    {

        // While Show has paused the game, timeScale is 0, so counting stops until ShowAdvertising
        // restores it.
        if (internet && activate && Time.timeScale == 1)
        {
            // With only script_game assigned, time counts regardless of its pause flag.
            if ((script_global_game && !script_global_game.pause) || script_game)
            {

                temp_timer += Time.deltaTime;


                if (temp_timer >= timer)
                {
                    PlayerPrefs.SetInt("show", PlayerPrefs.GetInt("show") + 1);

                    // With show_index 1 and timer 10: the counter goes 0, 1, 2, so after the first
                    // window one appears every 20 seconds.
                    if (PlayerPrefs.GetInt("show") > show_index)
                    {
                        PlayerPrefs.SetInt("show", 0);

                        Show();
                    }

                    temp_timer = 0;
                }

            }
        }

        // ok is read without a null check, so it must be assigned.
        if (ok.down_pressed)
        {
            ok.down_pressed = false;
            ShowAdvertising();
        }

        if (button_money && button_money.down_pressed)
        {
            button_money.down_pressed = false;
            // If offline, Show returns early but temp_money stays armed until the next
            // ShowAdvertising.
            temp_money = money;
            Show();
        }
    }

    //If no have key, create it.
    void Activate()
    {
        if (!PlayerPrefs.HasKey("show"))
        {
            PlayerPrefs.SetInt("show", show_index);
        }
    }




    void Timer()
    {
        Invoke("Timer", timer);
        PlayerPrefs.SetInt("show", PlayerPrefs.GetInt("show") + 1);

        if (PlayerPrefs.GetInt("show") > show_index)
        {
            PlayerPrefs.SetInt("show", 0);

            Show();
        }


    }

    //Show the form of advertising
    public void Show()
    {
        if (!internet)
        {
            return;
        }

        show_window.gameObject.SetActive(true);
        Pause(true);

    }

    //Press OK
    //Show ads
    public void ShowAdvertising()
    {
       
        // The reward is paid before unpausing; offline, AddMoney returns and temp_money stays set.
        if (temp_money > 0)
        {
            AddMoney();
        }


        Pause(false);
        show_window.gameObject.SetActive(false);
        // Uses the interstitial loaded in Start.
        AdmobAd.Instance().ShowInterstitialAd();

    }

    //Pause the game
    void Pause(bool _active)
    {
        if (_active)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        if (script_global_game)
        {
            script_global_game.pause = _active;
        }
        if (script_game)
        {
            script_game.pause = _active;
        }

    }


    void CheckInternet()
    {
        Invoke("CheckInternet", 10);

        StartCoroutine(wwwGETUrl());
    }
    //Coroutine to check the Internet Access
    IEnumerator wwwGETUrl()
    {
        WWW www = new WWW("http://www.google.com");
        yield return www;

        // An empty error means the request completed.
        if (string.IsNullOrEmpty(www.error))
        {
            internet = true;
        }
        else
        {
            internet = false;
        }

        if (button_money)
        {
            // Toggles only the component; AddMoney hides the whole GameObject separately.
            button_money.enabled = internet;
        }


    }


    void AddMoney()
    {
        if (!internet)
        {
            return;
        }


        if (script_global_game)
        {

            //ad money
            script_global_game.AddMoney(temp_money, true);

            // Without script_global_game nothing is paid and temp_money is kept.
            temp_money = 0;
            //disable button after press
            if (button_money)
            {

                button_money.gameObject.SetActive(false);
            }


            //Enables the button after a period of time
            Invoke("ActivateButton", 30);
        }
    }

    /*********************
    *Enables the button
    * ********************/
    void ActivateButton()
    {
        // Offline, it retries every 30 seconds until a check has succeeded.
        if (!internet)
        {
            Invoke("ActivateButton", 30);
            return;
        }
        if (button_money)
        {
            button_money.gameObject.SetActive(true);
        }
    }
}
