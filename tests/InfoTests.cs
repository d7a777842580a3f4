/*
 * Tests sc_info's world building, crown handling, save and load, and object sums on a small scene
 * built by hand rather than the start's. Scene resets the engine and builds the Info, GlobalGame
 * and Player objects with three clans, the player, one lord and two buildings; each test then
 * calls CreateGlobalUnits or the sums directly. PlayerPrefs.path is set only in the constructor,
 * so a second call to Scene rebuilds every object but keeps what Save wrote, and that is how the
 * save test plays a scene reload.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// sc_info on a small world: the player (unit 0, clan 0), a lord of clan 1 (unit 1, king of it) at home in
// its castle (unit 2, at x 10), a town of clan 2 (unit 3, at x 20). Objects: 1 armour 2, ships 2 and 3.
public class InfoTests
{
    sc_info info;
    sc_global_game game;

    public InfoTests()
    {
        // Each test instance gets its own prefs file, so saves never leak between tests.
        PlayerPrefs.path = Path.GetTempFileName();
        Scene();
    }

    // the map scene as the inspector and sc_global_build_set.Awake leave it (PlayerPrefs stay, as in a LoadLevel)
    void Scene()
    {
        Engine.Reset();
        // Both prefabs carry sc_global_unit and a 'king' child; only the lord prefab also moves
        // and thinks, through sc_global_move and sc_global_bot.
        Transform lord = Prefab("lord"), building = Prefab("building");
        lord.gameObject.AddComponent<sc_global_move>();
        lord.gameObject.AddComponent<sc_global_bot>();
        Engine.Build(() =>
        {
            info = new GameObject("Info").AddComponent<sc_info>();
            game = new GameObject("GlobalGame").AddComponent<sc_global_game>();
            game.script_global_player = new GameObject("Player").AddComponent<sc_global_player>();
            // Three prefabs, one for each unit type used below: 0 for the player and the lord, 1
            // and 2 for the buildings.
            info.unit_prefab = new[] { lord, building, building };
            // Each object's info holds two numbers. The sums test reads info[0] and info[1], so
            // ship 2 gives (10, 20) and ship 3 gives (15, 30).
            info.objects = new[] { Obj(0, 0), Obj(2, 0), Obj(10, 20), Obj(15, 30) };
            info.clan = new ClassClan[3];
            // respect has one entry per clan, all 0 at first, and every clan starts with the
            // single ship 2.
            for (int c = 0; c < 3; c++) { info.clan[c] = new ClassClan { index = c, respect = new int[3], ships = new[] { 2 } }; }
            // king is the global_unit index of the clan's king, here the lord, unit 1.
            info.clan[1].king = 1;
            ClassInt[] armor = new ClassInt[4];
            // Four armour slots, each holding object index 0 until a test puts something in it.
            for (int i = 0; i < 4; i++) { armor[i] = new ClassInt { value = new[] { 0 } }; }
            info.clan[0].units = new[] { new ClassGlobalUnit { level = 1, armor = armor } };
            info.global_unit.Add(new ClassGlobalMapUnit());
            // home 2 is the lord's castle, the first building added next.
            info.global_unit.Add(new ClassGlobalMapUnit { clan = 1, home = 2, king = 1 });
            // Building(1, 1, 10) becomes unit 2 and Building(2, 2, 20) becomes unit 3.
            Building(1, 1, 10);
            Building(2, 2, 20);
        });
    }

    static Transform Prefab(string name)
    {
        GameObject go = Engine.Prefab(name);
        sc_global_unit unit = go.AddComponent<sc_global_unit>();
        GameObject king = new GameObject("king");
        king.transform.parent = go.transform;
        // Sets the private king_ob field to the 'king' child; the crown tests check the state of
        // that child.
        Inspector.Set(unit, "king_ob", king.transform);
        return go.transform;
    }

    static ClassObject Obj(float info_0, float info_1) { return new ClassObject { info = new[] { info_0, info_1 } }; }

    void Building(int clan, int type, float x)
    {
        Transform point = new GameObject("point").transform;
        point.position = new Vector3(x, 0, 0);
        // point is read before the Add, so it equals the index that the spot gets in
        // building_points.
        info.global_unit.Add(new ClassGlobalMapUnit { clan = clan, type = type, point = game.building_points.Count });
        game.building_points.Add(point);
    }

    sc_global_unit Unit(int index) { return game.unit[index].GetComponent<sc_global_unit>(); }

    [Fact]
    public void CreateGlobalUnits_numbers_units_by_their_place_and_files_them_with_their_clan()
    {
        info.player_home = 2;
        // CreateGlobalUnits makes one object per global_unit entry in game.unit, in the list's
        // order.
        info.CreateGlobalUnits();
        Assert.Equal(new[] { 0, 1, 2, 3 }, info.global_unit.Select(u => u.index));
        Assert.Equal(new[] { 0, 1, 2, 3 }, game.unit.Select(t => t.GetComponent<sc_global_unit>().global_unit.index));
        Assert.Equal(new[] { 0 }, info.clan[0].global_unit);
        Assert.Equal(new[] { 1 }, info.clan[1].global_unit);
        Assert.Equal(new[] { 2 }, info.clan[1].building);
        Assert.Equal(new[] { 3 }, info.clan[2].building);
        // buildings holds only units 2 and 3, not the player or the lord.
        Assert.Equal(new[] { Unit(2), Unit(3) }, game.buildings);
        Assert.Equal(new[] { 20f, 10f, 10f, 20f }, game.unit.Select(t => t.position.x)); //the player at home in clan 2's town

        sc_global_unit player = Unit(0);
        // Only unit 0 is the player, and the game's player references all point to it.
        Assert.True(player.player && !Unit(1).player);
        Assert.Same(player, game.script_unit);
        Assert.Same(player, game.script_global_player.script_unit);
        Assert.Same(player.transform, game.script_global_player.player);
        Assert.Same(player.GetComponent<sc_global_move>(), game.script_global_player.script_move);
    }

    [Fact]
    public void SetKing_moves_the_crown_to_the_player_and_back()
    {
        info.CreateGlobalUnits();
        sc_global_unit player = Unit(0), lord = Unit(1);
        player.global_unit.clan = 1;
        info.SetKing(player, 1);
        // king_old keeps the former king, unit 1, so that SetKing(player, 0) can hand the crown
        // back to that lord.
        Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { player.global_unit.king, lord.global_unit.king, info.clan[1].king, info.clan[1].king_old });
        Assert.True(player.transform.FindChild("king").gameObject.activeSelf);
        Assert.False(lord.transform.FindChild("king").gameObject.activeSelf);
        info.SetKing(player, 0);
        Assert.Equal(new[] { 0, 1, 1 }, new[] { player.global_unit.king, lord.global_unit.king, info.clan[1].king });
        Assert.True(lord.transform.FindChild("king").gameObject.activeSelf);
    }

    [Fact]
    public void Save_and_Load_give_back_the_same_world_with_what_the_battle_handed_back()
    {
        info.CreateGlobalUnits();
        info.money = 1234;
        info.inventory.AddRange(new[] { 1, 3 });
        info.ships.Add(3);
        info.clan[0].ships[0] = 3;
        info.clan[0].units[0].level = 4;
        info.clan[0].units[0].armor[1].value[0] = 1;
        info.clan[1].respect[2] = info.clan[2].respect[1] = -1;
        // Before the save the lord has 7 soldiers.
        info.global_unit[1].unit.Add(new ClassGlobalTypeUnit { clan = 1, type = 0, count = 7, experience = 5 });
        game.unit[1].position = new Vector3(4.5f, 0, -3.25f);
        Unit(0).global_unit.clan = 1;
        info.SetKing(Unit(0), 1);
        info.Save();
        //The battle scene hands back the lord with 3 soldiers
        ClassGlobalMapUnit lord = new ClassGlobalMapUnit { index = 1, clan = 1 };
        lord.unit.Add(new ClassGlobalTypeUnit { clan = 1, type = 0, count = 3, experience = 5 });
        // SaveUnits writes the battle's copy of unit 1 over what Save stored, so after Load the
        // lord has 3 soldiers, not 7.
        info.SaveUnits(new List<ClassGlobalMapUnit> { lord });

        // Scene rebuilds the world on the same prefs file. Money, inventory and the clan's units
        // are back already, before Load is called.
        Scene();
        Assert.Equal(1234, info.money);
        Assert.Equal(new[] { 1, 3 }, info.inventory);
        Assert.Equal(new[] { 4, 1 }, new[] { info.clan[0].units[0].level, info.clan[0].units[0].armor[1].value[0] });
        // Load brings back the rest: ships, positions, respect, crowns and clan membership.
        info.Load();
        Assert.Equal(new[] { 3 }, info.ships);
        // After the load 3 is the only ship, so the capacity is its info[1], 30.
        Assert.Equal(new[] { 3, 30 }, new[] { info.clan[0].ships[0], info.overall_capacity });
        ClassGlobalTypeUnit solder = info.global_unit[1].unit.Single();
        Assert.Equal(new[] { 1, 0, 3, 5 }, new[] { solder.clan, solder.type, solder.count, solder.experience });
        Assert.Equal(new Vector3(4.5f, 0, -3.25f), game.unit[1].position);
        Assert.Equal(new[] { -1, -1 }, new[] { info.clan[1].respect[2], info.clan[2].respect[1] });
        Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { info.global_unit[0].king, info.global_unit[1].king, info.clan[1].king, info.clan[1].king_old });
        // The player, unit 0, joined clan 1 before the save and comes back as one of its units.
        Assert.Equal(new[] { 0, 1 }, info.clan[1].global_unit);
        Assert.Same(Unit(0), game.script_unit);
    }

    [Fact]
    public void ColculateShips_and_CalculateArmor_sum_the_objects_info()
    {
        info.ships.AddRange(new[] { 2, 3 });
        // Ships 2 and 3 give a speed of (10 + 15) / 2 = 12.5 and a capacity of 20 + 30 = 50.
        info.ColculateShips();
        Assert.Equal(12.5f, info.overall_speed); //the mean speed
        Assert.Equal(50, info.overall_capacity);
        ClassGlobalUnit unit = info.clan[0].units[0];
        unit.armor[0].value[0] = unit.armor[2].value[0] = 1;
        unit.armor[3].value[0] = 3; //a weapon slot
        // Without weapons, slots 0 and 2 hold object 1 with info[0] 2, giving 2 + 2 = 4, and slot
        // 1 holds object 0, which adds 0. With weapons, slot 3's object 3 adds 15, for 19.
        Assert.Equal(4, info.CalculateArmor(unit, false));
        Assert.Equal(19, info.CalculateArmor(unit, true));
    }
}
