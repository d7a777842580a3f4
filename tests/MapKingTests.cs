/*
 * Plays the fights, booty, oath, throne, diplomacy and army orders of the global map through the
 * start's own screens, and checks sc_info, the units and the windows after the steps. The helpers
 * chain together: NewGame starts a game from the title menu, Moscow and Istanbul open a town's
 * menu from the army's place, King makes the player Rus's king, and Attack and AutoFight march on
 * Derbent and fight it out. Most tests run several helpers in that order before their own steps.
 * Scene objects are looked up by name on every use, so the helpers stay valid after NewGame loads
 * a fresh scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The global map's fights, booty, oath, lords and crown, played as the start plays them.
// A new game in Rus: the army stands in Moscow (200 520) with Ivan Grozny, Rus's king; Derbent, the bandits' small
// castle, at 400 560; Istanbul, the Ottoman Empire's castle, at 1080 520.
public class MapKingTests
{
    /// <summary>
    /// Each test instance has its own prefs file; a second NewGame in the same test reuses it.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    /// <summary>
    /// These properties look the object up each time instead of keeping it, so a test that calls
    /// NewGame twice needs no refresh.
    /// </summary>
    sc_info info { get { return Find<sc_info>("Info"); } }
    sc_global_game game { get { return Find<sc_global_game>("GlobalGame"); } }
    global_windows windows { get { return Find<global_windows>("Windows"); } }

    // a new game in Rus (clan 0 of the list) or the Ottoman Empire (1), whose army stands in Istanbul
    void NewGame(int clan = 0)
    {
        MenuTests.Start(0, prefs);
        MenuTests.Play("tap 300 " + (180 + clan * 44), "press button_ok", "wait 0.2", "press button_ok", "wait 0.2");
    }

    bool Window(int n) { return windows.window[n].gameObject.activeSelf; }
    sc_global_unit Unit(int index) { return game.unit[index].GetComponent<sc_global_unit>(); }
    sc_global_unit Player() { return game.script_unit; }
    sc_global_unit Ivan() { return Unit(1); }
    sc_global_unit Town(int name)
    {
        // List.Find returns null when no building has that name index.
        return game.buildings.Find(b => b.global_unit.name_index == name);
    }
    /// <summary>
    /// Derbent is the building with name index 11.
    /// </summary>
    sc_global_unit Derbent() { return Town(11); }
    // the text that the control NAME drew last (of window N, when given)
    string Text(string name, int n = -1)
    {
        // r.owner tests the Unity object, so destroyed owners are skipped. FindLast takes the
        // latest record with non-empty text; with n given, only direct children of window n count.
        // If nothing matches, reading .text throws and the test fails.
        return GUI.records.FindLast(r => r.owner && r.owner.name == name && r.text != "" && (n < 0 || r.owner.transform.parent == windows.window[n])).text;
    }

    // Moscow's menu: the second unit of the list at the army's place
    void Moscow()
    {
        // 200 520 is Moscow's place. The castle is picked from the list at 300 158, and Go ends in
        // its menu, window 8.
        MenuTests.Play("tap 200 520", "wait 0.1", "tap 300 158", "press button_go", "wait 1");
        Assert.True(Window(8));
    }

    // the oath to Rus in Moscow, the M key's gift, the crown
    void King()
    {
        Moscow();
        // The oath and OK make the player a lord of Rus, and Back leaves the menu. After key M,
        // button_king's checks pass (see the crown test) and OK takes the crown; the last Back
        // closes that window.
        MenuTests.Play("press button_oath", "wait 0.1", "press button_ok", "wait 0.1", "press button_back", "wait 0.1",
            "key M", "press button_king", "wait 0.1", "press button_ok", "wait 0.1", "press button_back", "wait 0.1");
        Assert.Equal(1, Player().global_unit.king);
    }

    // a march to Derbent (its info, then Go) and the fight window that opens there
    void Attack()
    {
        // 400 560 is map point (100, 40), Derbent; five seconds of marching reach it and open
        // window 5.
        MenuTests.Play("tap 400 560", "wait 0.1", "press button_go", "wait 5");
        Assert.True(Window(5));
    }

    // Istanbul's menu (the second of the list at the army's place, after its lord Osman)
    void Istanbul()
    {
        MenuTests.Play("tap 1080 520", "wait 0.1", "tap 300 158", "press button_go", "wait 1");
        Assert.True(Window(8));
    }

    // Auto fight, then Fight until a side is empty
    void AutoFight()
    {
        // Auto fight opens the round window 6.
        MenuTests.Play("press button_auto_fight", "wait 0.1");
        Assert.True(Window(6));
        // At most 50 rounds, so a fight that never ends fails at the caller's next check instead
        // of hanging.
        for (int i = 0; i < 50 && Window(6); i++) MenuTests.Play("press button_fight");
        MenuTests.Play("wait 0.1");
    }

    [Fact]
    public void Auto_fight_shows_the_ad_and_fights_round_by_round_to_you_won()
    {
        NewGame();
        // The flag is reset so that only this fight's ad can set it.
        AdmobAd.Instance().interstitial_shown = false;
        Attack();
        MenuTests.Play("press button_auto_fight", "wait 0.1");
        Assert.True(AdmobAd.Instance().interstitial_shown);
        // Both sides are counted before the first round.
        int[] count = { Player().global_unit.unit_count, Derbent().global_unit.unit_count };
        MenuTests.Play("press button_fight", "wait 0.1");
        int[] dead = { count[0] - Player().global_unit.unit_count, count[1] - Derbent().global_unit.unit_count };
        // Example: with 6 and 20 soldiers, 1 + 26 / 10 = 3 deaths, using integer division.
        Assert.Equal(1 + (count[0] + count[1]) / 10, dead[0] + dead[1]); // a death a round, and one more for each 10 soldiers
        Assert.Equal(new[] { "your loss (" + dead[0] + ")", "enemy loss (" + dead[1] + ")" }, new[] { Text("lab_loss_0"), Text("lab_loss_1") });
        // The remaining rounds, until the round window closes.
        for (int i = 0; i < 50 && Window(6); i++) MenuTests.Play("press button_fight");
        // Window 12 is the help window; help_index picks its message.
        Assert.True(Window(12));
        Assert.Equal(4, windows.help_index); // you won
        // The castle passes to clan 0, the player's clan.
        Assert.Equal(0, Derbent().global_unit.clan); // the castle is the player's
    }

    [Fact]
    public void Auto_fight_lost_declares_war_and_leaves_the_lord_alone_at_home()
    {
        // Playing the Ottoman Empire, with the army in Istanbul.
        NewGame(1);
        Istanbul(); // Istanbul's clan is not at war yet: its menu, then Fight
        Assert.Equal(0, info.clan[0].respect[2]);
        // Fight from the town's menu starts the battle, which AutoFight then plays out.
        MenuTests.Play("press button_fight", "wait 0.1");
        AutoFight();
        Assert.True(Window(12));
        Assert.Equal(5, windows.help_index); // you lost
        // respect -1 between the player's clan 0 and clan 2 is war.
        Assert.Equal(-1, info.clan[0].respect[2]);
        // After the loss the army is put back at its home unit's position.
        Assert.True(Vector3.Distance(game.unit[info.global_unit[0].home].position, Player().transform.position) < 1);
        // Only the lord himself is left in the army.
        Assert.True(Player().global_unit.unit[0].lord && Player().global_unit.unit_count == 1);
    }

    [Fact]
    public void Retreat_after_a_round_keeps_the_losses_and_closes_the_fight()
    {
        NewGame(1);
        Istanbul();
        // The soldiers of both sides, before the one round.
        int count = Player().global_unit.unit_count + Town(14).global_unit.unit_count;
        // One round, then Back ends the fight.
        MenuTests.Play("press button_fight", "wait 0.1", "press button_auto_fight", "wait 0.1", "press button_fight", "wait 0.1", "press button_back", "wait 0.1");
        // Example: with 26 soldiers in all, one round kills 1 + 2 = 3, leaving 23.
        Assert.Equal(count - (1 + count / 10), Player().global_unit.unit_count + Town(14).global_unit.unit_count);
        Assert.False(Window(6) || Window(5));
        // Retreating leaves Istanbul with clan 2.
        Assert.Equal(2, Town(14).global_unit.clan);
    }

    [Fact]
    public void Booty_adds_its_money_Take_one_and_Take_all_fill_the_inventory_and_Back_gives_fame()
    {
        NewGame();
        Attack();
        AutoFight();
        // The booty's money and object count are taken before Back, which adds the money.
        int money = info.money, booty = game.script_fight.booty.money, count = game.script_fight.booty.objects.Count;
        Assert.True(booty > 0 && count > 0);
        // Back from the won fight opens the booty window 14.
        MenuTests.Play("press button_back", "wait 0.1");
        Assert.True(Window(14));
        Assert.Equal(money + booty, info.money);
        Assert.Equal("+" + booty, Text("lab_money", 14));
        int item = game.script_fight.booty.objects[0], carried = info.inventory.Count;
        // but_take takes the first object and appends it at the end of the inventory.
        MenuTests.Play("press but_take", "wait 0.1");
        Assert.Equal(new[] { carried + 1, item }, new[] { info.inventory.Count, info.inventory[carried] });
        // but_take_all moves the rest, so every booty object ends up carried.
        MenuTests.Play("press but_take_all", "wait 0.1");
        Assert.Equal(carried + count, info.inventory.Count);
        Assert.Empty(game.script_fight.booty.objects);
        int fame = info.fame;
        // Closing the booty adds the fight's fame and deactivates the booty.
        MenuTests.Play("press but_back", "wait 0.2");
        Assert.False(Window(14));
        Assert.Equal(fame + game.script_fight.info.fame, info.fame);
        Assert.False(game.script_fight.booty.active);
    }

    [Fact]
    public void Booty_with_a_full_inventory_shows_its_help_and_takes_nothing()
    {
        NewGame();
        Attack();
        AutoFight();
        while (info.inventory.Count < info.max_inventory) info.inventory.Add(1);
        // The first take already meets the full inventory and shows help_simple.
        MenuTests.Play("press button_back", "wait 0.1", "press but_take", "wait 0.1");
        Assert.True(windows.transform.Find("help_simple").gameObject.activeSelf);
        Assert.Equal("There is no place in the inventory.", Text("info"));
        int count = game.script_fight.booty.objects.Count;
        MenuTests.Play("press but_take_all", "wait 0.1");
        Assert.Equal(info.max_inventory, info.inventory.Count);
        Assert.Equal(count, game.script_fight.booty.objects.Count); // what found no place stays in the booty
    }

    [Fact]
    public void A_castle_taken_by_the_king_asks_its_recruitment_paid_recruits_cost_and_its_soldiers_can_be_taken()
    {
        NewGame();
        King();
        Attack();
        AutoFight();
        // After a capture by a king, window 34 asks how the town recruits.
        Assert.True(Window(34));
        Assert.Same(Derbent(), windows.global_town_loss);
        Assert.Equal("You captured the city Derbent", Text("lab_loss"));
        // tumb_recruit[1] is the paid recruitment; Back then leads to the booty.
        MenuTests.Play("press tumb_recruit[1]", "wait 0.1", "press button_back", "wait 0.1");
        Assert.True(Window(14)); // the booty after the town
        MenuTests.Play("press but_back", "wait 0.2");
        // The town goes to clan 1, the king's clan Rus, with recruit 1.
        Assert.Equal(new[] { 1, 1 }, new[] { Derbent().global_unit.clan, Derbent().global_unit.recruit });
        Assert.Contains(Derbent().global_unit.index, info.clan[1].building);

        int money = info.money, count = Derbent().global_unit.unit_count;
        // Twelve seconds leave time for the reinforcements to arrive.
        MenuTests.Play("wait 12");
        Assert.True(Derbent().global_unit.unit_count > count);
        Assert.True(info.money < money); // the king paid the recruits
        count = Derbent().global_unit.unit_count;
        int army = Player().global_unit.unit_count;
        // A tap on Derbent now opens the king's castle window 10.
        MenuTests.Play("tap 400 560", "wait 0.1", "press button_go", "wait 1");
        Assert.True(Window(10)); // the king's castle
        // button_give_1 moves one soldier from the castle to the army.
        MenuTests.Play("press button_solders", "wait 0.2", "press button_give_1", "wait 0.1");
        Assert.Equal(new[] { count - 1, army + 1 }, new[] { Derbent().global_unit.unit_count, Player().global_unit.unit_count });
    }

    [Fact]
    public void Free_recruits_cost_nothing_and_keep_the_soldiers_in_the_castle()
    {
        NewGame();
        King();
        Attack();
        AutoFight();
        // tumb_recruit[0] is the free recruitment.
        MenuTests.Play("press tumb_recruit[0]", "wait 0.1", "press button_back", "wait 0.1", "press but_back", "wait 0.2");
        int money = info.money, count = Derbent().global_unit.unit_count;
        MenuTests.Play("wait 12");
        Assert.True(Derbent().global_unit.unit_count > count);
        Assert.Equal(money, info.money);
        int army = Player().global_unit.unit_count;
        MenuTests.Play("tap 400 560", "wait 0.1", "press button_go", "wait 1", "press button_solders", "wait 0.2", "press button_give_1", "wait 0.1");
        // With free recruits the castle keeps its soldiers, and the army stays as it was.
        Assert.Equal("You can't take the soldiers.", Text("info"));
        Assert.Equal(army, Player().global_unit.unit_count);
    }

    [Fact]
    public void No_recruits_for_the_independent_king_stop_the_reinforcements()
    {
        NewGame();
        Moscow();
        // Swearing and then refusing leaves the player in clan 0 with king 1, a king outside Rus.
        MenuTests.Play("press button_oath", "wait 0.1", "press button_ok", "wait 0.1", "press button_oath", "wait 0.1", "press button_ok", "wait 0.1",
            "press button_back", "wait 0.1");
        Assert.Equal(new[] { 0, 1 }, new[] { Player().global_unit.clan, Player().global_unit.king });
        Attack();
        AutoFight();
        Assert.True(Window(34));
        // tumb_recruit[2] chooses no recruits.
        MenuTests.Play("press tumb_recruit[2]", "wait 0.1", "press button_back", "wait 0.1", "press but_back", "wait 0.2");
        int count = Derbent().global_unit.unit_count;
        MenuTests.Play("wait 12");
        // Derbent stays with clan 0, and after 12 seconds its count has not grown.
        Assert.Equal(new[] { 0, count }, new[] { Derbent().global_unit.clan, Derbent().global_unit.unit_count });
    }

    [Fact]
    public void Oath_to_the_towns_clan_and_its_refusal_which_is_war()
    {
        NewGame();
        // throne is set to 50 to show that swearing resets it to 0.
        info.throne = 50;
        Moscow();
        MenuTests.Play("press button_oath", "wait 0.1");
        Assert.Equal("Do you want to swear allegiance to this clan?", Text("label"));
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.True(Window(8));
        Assert.Equal(1, Player().global_unit.clan);
        Assert.Contains(0, info.clan[1].global_unit);
        Assert.Equal(0, info.throne);

        // A second oath in the clan's town is the refusal.
        MenuTests.Play("press button_oath", "wait 0.1", "press button_ok", "wait 0.1");
        Assert.Equal(new[] { 0, 1 }, new[] { Player().global_unit.clan, Player().global_unit.king });
        // Rus's respect toward clan 0 drops to -1, which is war.
        Assert.Equal(-1, info.clan[1].respect[0]);
        Assert.True(Window(28)); // the news: Rus declares war
        Assert.Equal("declares war", Text("lab_0"));
    }

    [Fact]
    public void Oath_in_a_town_of_another_clan_asks_to_refuse_the_first()
    {
        NewGame(1);
        Istanbul();
        // Playing the Ottoman Empire, the player swears to clan 2 in Istanbul, then leaves its
        // menu.
        MenuTests.Play("press button_oath", "wait 0.1", "press button_ok", "wait 0.1", "press button_back", "wait 0.2");
        info.clan[1].respect[2] = info.clan[2].respect[1] = 0; // at peace with Rus, Smolensk's menu opens
        // 640 360 is Smolensk, a town of Rus.
        MenuTests.Play("tap 640 360", "wait 0.1", "press button_go", "wait 20");
        Assert.True(Window(8));
        MenuTests.Play("press button_oath", "wait 0.1");
        // Help 3 opens and the player stays in clan 2.
        Assert.True(Window(12));
        Assert.Equal(3, windows.help_index);
        Assert.Equal(2, Player().global_unit.clan);
    }

    [Fact]
    public void Talking_to_a_lord_gives_fame_once_and_asks_his_support_for_the_throne()
    {
        NewGame();
        // 300 115 picks the first entry of the list, Ivan, and Go opens the talk window 25.
        MenuTests.Play("tap 200 520", "wait 0.1", "tap 300 115", "press button_go", "wait 1");
        Assert.True(Window(25));
        Assert.Equal("Ivan Grozny", Text("gui_name"));
        // The first talk line, at 640 243, gives 10 fame and writes lord_fame1, where 1 is Ivan's
        // unit index.
        MenuTests.Play("tap 640 243", "wait 0.1");
        Assert.Equal(new[] { 10, 1 }, new[] { info.fame, PlayerPrefs.GetInt("lord_fame1") });
        // Telling it again adds no fame.
        MenuTests.Play("press button_back", "wait 0.1", "tap 640 243", "wait 0.1");
        Assert.Equal("You told me about yourself", Text("gui_text"));
        Assert.Equal(10, info.fame);
        // The line at 640 308 asks support for the throne; 10 fame is too little.
        MenuTests.Play("press button_back", "wait 0.1", "tap 640 308", "wait 0.1");
        Assert.Equal("You do not have great fame. I don't trust you.", Text("gui_text"));
        // With 200 fame, the respect check comes next.
        info.fame = 200;
        MenuTests.Play("press button_back", "wait 0.1", "tap 640 308", "wait 0.1");
        Assert.Equal("You have no respect among the lords.", Text("gui_text"));

        info.respect = 100;
        MenuTests.Play("press button_back", "wait 0.1", "tap 640 308", "wait 0.1");
        // Ivan's d_throne decides the answer, so both outcomes are checked.
        bool support = Ivan().d_throne == 1;
        Assert.Equal(support ? "I support you. And what would you became king." : "You're an impostor and conspirator. You need to execute.", Text("gui_text"));
        // Support adds 20 to throne and writes lord_throne1; a refusal gives neither.
        Assert.Equal(support ? new[] { 20, 1 } : new[] { 0, 0 }, new[] { info.throne, PlayerPrefs.GetInt("lord_throne1") });
        MenuTests.Play("press button_back", "wait 0.1", "tap 640 308", "wait 0.1");
        Assert.Equal(support ? "I've already supported." : "You're an impostor and conspirator. You need to execute.", Text("gui_text"));

        // The same prefs file after a new game: lord_throne1 is gone, and the fame talk works
        // again.
        NewGame(); // a new game: the lords do not know the player yet
        MenuTests.Play("tap 200 520", "wait 0.1", "tap 300 115", "press button_go", "wait 1", "tap 640 243", "wait 0.1");
        Assert.Equal(new[] { 10, 1 }, new[] { info.fame, PlayerPrefs.GetInt("lord_fame1") });
        Assert.False(PlayerPrefs.HasKey("lord_throne1"));
    }

    [Fact]
    public void Becoming_king_is_refused_for_fame_respect_and_throne_then_takes_the_crown()
    {
        NewGame();
        // button_king on the HUD with no fame refuses with help 7.
        MenuTests.Play("press button_king", "wait 0.1");
        Assert.Equal(7, windows.help_index); // fame
        MenuTests.Play("press button_back", "wait 0.1");
        info.fame = 200;
        MenuTests.Play("press button_king", "wait 0.1");
        Assert.Equal(8, windows.help_index); // respect
        MenuTests.Play("press button_back", "wait 0.1");
        Moscow();
        // The oath makes the player a lord of Rus, so the throne check is reached.
        MenuTests.Play("press button_oath", "wait 0.1", "press button_ok", "wait 0.1", "press button_back", "wait 0.1");
        info.respect = 100;
        MenuTests.Play("press button_king", "wait 0.1");
        Assert.Equal(9, windows.help_index); // throne: 10 a lord of Rus
        Assert.Equal("Need right to the throne more than 30", Text("label"));
        // After key M the checks pass, and window 9 asks with help 10.
        MenuTests.Play("press button_back", "wait 0.1", "key M", "press button_king", "wait 0.1");
        Assert.True(Window(9));
        Assert.Equal(10, windows.help_index);
        Transform crown = Player().transform.Find("king"), ivan_crown = Ivan().transform.Find("king");
        Assert.True(ivan_crown.gameObject.activeSelf && !crown.gameObject.activeSelf);
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.Equal(11, windows.help_index); // you are king
        Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { Player().global_unit.king, Ivan().global_unit.king, info.clan[1].king, info.clan[1].king_old });
        Assert.True(crown.gameObject.activeSelf && !ivan_crown.gameObject.activeSelf);
        // For a king, the same button opens window 29.
        MenuTests.Play("press button_back", "wait 0.1", "press button_king", "wait 0.1");
        Assert.True(Window(29));
    }

    [Fact]
    public void Abdicating_gives_the_crown_back_and_costs_two_thirds_of_the_money_above_10000()
    {
        NewGame();
        King();
        // Example: at 30000 money, (int)(30000 / 1.5f) = 20000 is taken, and 10000 is left.
        int money = info.money;
        MenuTests.Play("press button_king", "wait 0.1", "press button_throne", "wait 0.1");
        Assert.Equal(12, windows.help_index);
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.Equal(money - (int)(money / 1.5f), info.money);
        Assert.Equal(new[] { 0, 1, 1 }, new[] { Player().global_unit.king, Ivan().global_unit.king, info.clan[1].king });
        Assert.True(Ivan().transform.Find("king").gameObject.activeSelf);
        Assert.False(Player().transform.Find("king").gameObject.activeSelf);
        Assert.False(Window(0));

        info.money = 10000; // no cost at 10000 or less
        // The crown is taken again with button_king, OK and Back before the second abdication.
        MenuTests.Play("press button_king", "wait 0.1", "press button_ok", "wait 0.1", "press button_back", "wait 0.1",
            "press button_king", "wait 0.1", "press button_throne", "wait 0.1", "press button_ok", "wait 0.1");
        Assert.Equal(0, Player().global_unit.king);
        Assert.Equal(10000, info.money);
    }

    [Fact]
    public void The_king_makes_peace_with_a_big_clan_for_a_price_and_declares_war_with_the_news()
    {
        NewGame();
        King();
        // Clan 2 has 6 buildings, which makes peace with it cost money.
        Assert.Equal(6, info.clan[2].building.Count);
        // The peace list shows the clans at war, the Ottoman Empire first.
        MenuTests.Play("press button_king", "wait 0.1", "press button_peace", "wait 0.1");
        Assert.Equal("OTTOMAN EMPIRE", GUI.records.Find(r => r.owner && r.owner.name == "list" && r.text != "").text);
        int money = info.money;
        MenuTests.Play("press button_go", "wait 0.1");
        // The price, 100000, shows in window 32.
        Assert.Equal("100000", Text("lab_money", 32));
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.Equal(money - 100000, info.money);
        // Peace resets both sides' respect to 0, and window 28 brings the news.
        Assert.Equal(new[] { 0, 0 }, new[] { info.clan[1].respect[2], info.clan[2].respect[1] });
        Assert.True(Window(28));
        Assert.Equal("makes peace with", Text("lab_0"));

        // War sets both to -1, and the test expects info.respect to be 950 afterward.
        MenuTests.Play("press button_back", "wait 0.1", "press button_king", "wait 0.1", "press button_war", "wait 0.1", "press button_go", "wait 0.1",
            "press button_ok", "wait 0.1");
        Assert.Equal(new[] { -1, -1 }, new[] { info.clan[1].respect[2], info.clan[2].respect[1] });
        Assert.Equal(950, info.respect);
        Assert.True(Window(28));
        Assert.Equal("declares war", Text("lab_0"));
        // windows.clan_1 is the index of the clan chosen in the list.
        Assert.Equal("Ottoman Empire", info.clan[windows.clan_1].name);
    }

    [Fact]
    public void Peace_with_a_big_clan_without_the_money_shows_its_help()
    {
        NewGame();
        King();
        info.money = 5000;
        MenuTests.Play("press button_king", "wait 0.1", "press button_peace", "wait 0.1", "press button_go", "wait 0.1");
        // With 5000 money the price shown is 10000, still more than the player has.
        Assert.Equal("10000", Text("lab_money", 32));
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.Equal("No money.", Text("info"));
        Assert.Equal(-1, info.clan[1].respect[2]);
        Assert.Equal(5000, info.money);
        info.clan[1].respect[2] = info.clan[1].respect[15] = 0; // no clan left to make peace with
        MenuTests.Play("press button_king", "wait 0.1", "press button_peace", "wait 0.1", "press button_go", "wait 0.1");
        // With nothing to choose, Go raises no error and window 32 stays shut.
        Assert.Empty(Engine.errors);
        Assert.False(Window(32));
    }

    [Fact]
    public void The_king_sends_his_share_of_the_lords_to_meet_him_or_to_a_castle_and_lets_them_go()
    {
        NewGame();
        King();
        // 480 400 is map point (120, 80), away from Moscow, so the lords have somewhere to march.
        MenuTests.Play("tap 480 400", "wait 10"); // the army leaves Moscow
        sc_global_move ivan = Ivan().GetComponent<sc_global_move>(), yaroslav = Unit(2).GetComponent<sc_global_move>();
        MenuTests.Play("press button_king", "wait 0.1", "press button_army", "wait 0.1");
        // The slider's rect is read while the army window is open, for the later tap.
        Rect slider = GUI.records.FindLast(r => r.owner && r.owner.name == "slider_count").rect;
        // Here with the slider still at 0 sends nobody.
        MenuTests.Play("press button_here", "wait 0.1");
        Assert.False(ivan.busy || yaroslav.busy); // the slider at 0: no lord comes
        MenuTests.Play("press button_king", "wait 0.1", "press button_army", "wait 0.1",
            "tap " + (int)(slider.x + slider.width - 1) + " " + (int)slider.center.y, "press button_here", "wait 0.1");
        Assert.Equal(100, info.clan_ai[1].lords_count);
        Assert.True(ivan.busy && yaroslav.busy);
        Assert.True(Vector3.Distance(ivan.target_position, Player().transform.position) < 15); // near the king, by 10 at most a side
        Assert.True(Vector3.Distance(yaroslav.target_position, Player().transform.position) < 15);
        // Each lord's distance to his target is taken before the march.
        float[] far = { Vector3.Distance(ivan.transform.position, ivan.target_position), Vector3.Distance(yaroslav.transform.position, yaroslav.target_position) };
        MenuTests.Play("wait 8");
        Assert.True(Vector3.Distance(ivan.transform.position, ivan.target_position) < far[0] / 2); // the lords march there
        Assert.True(Vector3.Distance(yaroslav.transform.position, yaroslav.target_position) < far[1] / 2);

        // button_attack now cancels the order: the lords stop being busy and the clan's attack
        // ends.
        MenuTests.Play("press button_king", "wait 0.1", "press button_army", "wait 0.1", "press button_attack", "wait 0.1");
        Assert.False(ivan.busy || yaroslav.busy || info.clan_ai[1].attack);
        MenuTests.Play("press button_king", "wait 0.1", "press button_army", "wait 0.1", "press button_attack_castle", "wait 0.1");
        // An attack order leaves busy_to_stop false.
        Assert.True(ivan.busy && !ivan.busy_to_stop);
        Assert.True(Vector3.Distance(ivan.target_position, Town(14).transform.position) < 15); // Istanbul, the first enemy castle

        // button_dc switches the order to defence, so the lords go to Rus's own castle.
        MenuTests.Play("press button_king", "wait 0.1", "press button_army", "wait 0.1", "press button_dc", "wait 0.1", "press button_attack_castle", "wait 0.1");
        Assert.True(Vector3.Distance(ivan.target_position, Town(1).transform.position) < 15); // Moscow, the first castle of Rus
        Assert.True(ivan.busy_to_stop); // to defend Moscow
    }

    [Fact]
    public void Mail_tells_the_king_that_a_clan_sets_out_to_attack_his_castle()
    {
        NewGame();
        King();
        // Attack is called directly instead of waiting for the clan timer's random turn.
        info.clan_ai[2].Attack(Vector3.zero, false); // the Ottoman Empire's turn to attack (its timer's random choice)
        MenuTests.Play("wait 0.1");
        // Mail window 27 names the attacking clan 2 and mail_index 1.
        Assert.True(Window(27));
        Assert.Equal(new[] { 2, 1 }, new[] { windows.mail.clan, windows.mail_index });
        Assert.Equal("Ottoman Empire It is going to attack your castle Moscow", Text("label"));
        Assert.True(info.clan_ai[2].attack);
        MenuTests.Play("press button_back", "wait 0.1");
        // Back closes the mail window.
        Assert.False(Window(27));
    }
}
