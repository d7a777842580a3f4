using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle (build index 3), played as the start plays it: started alone it is the test battle, 75 against 75
// scaled down to the battle size ("fight_scale"); the armies stand 40 m from the middle of the field.
public class BattleTests
{
    sc_game game;
    sc_fight fight;

    // a new run straight into the battle, with these PlayerPrefs (key, value, ...) saved before
    void Start(params object[] prefs)
    {
        string file = Path.GetTempFileName();
        string text = "";
        for (int i = 0; i < prefs.Length; i += 2) text += "i\t" + prefs[i] + "\t" + prefs[i + 1] + "\n";
        File.WriteAllText(file, text);
        MenuTests.Start(3, file);
        Find();
    }

    void Find()
    {
        game = GameObject.Find("Game").GetComponent<sc_game>();
        fight = GameObject.Find("Fight").GetComponent<sc_fight>();
    }

    sc_man_new[] Team(int team) { return game.team_units[team]._transform.Select(t => t.GetComponent<sc_man_new>()).ToArray(); }

    [Fact]
    public void Soldiers_walk_to_the_enemy_and_their_swings_hurt()
    {
        Start("fight_scale", 6);
        MenuTests.Play("wait 2");
        Assert.Equal(3, Team(0).Length);
        Assert.Equal(3, Team(1).Length);
        float z = Team(1)[0].transform.position.z;
        MenuTests.Play("wait 25");
        Assert.True(Mathf.Abs(Team(1)[0].transform.position.z - z) > 10);
        Assert.Contains(game.units.Concat(game.death_units), t => t.GetComponent<sc_man_new>().health < t.GetComponent<sc_man_new>().health_max);
        Assert.Empty(Engine.errors);
    }
}
