using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the scenes as the start does, and plays them as a player would.
static class Play
{
    public static void Load(string scene)
    {
        Scenes.Register();
        // A test that paused or quit would otherwise leave its state for the next load.
        Engine.quit = false;
        Time.timeScale = 1;
        Engine.Load(scene);
    }

    // A game scene after its first frames, with the deck given, if any.
    public static GameManager Game(string scene = "SampleScene", int[] deck = null)
    {
        Load(scene);
        var m = GameObject.Find("GameObject").GetComponent<GameManager>();
        // The deck is replaced before the first frames, which deal the cards.
        m.skillchoicenum = deck ?? m.skillchoicenum;
        Scenes.Frames(2);
        return m;
    }

    // The counts of a deck that holds these cards.
    public static int[] Deck(params int[] cards)
    {
        // Fifteen slots, one per card index. An index outside 0..14 throws, and a repeated index
        // adds one copy each time.
        var n = new int[15];
        foreach (var c in cards)
        {
            n[c]++;
        }
        return n;
    }

    public static string[] Cards()
    {
        return All("skill").Select(o => o.name.Replace("(Clone)", "")).ToArray();
    }

    public static Ball Pick(string card = null)
    {
        Scenes.Click(card ?? All("skill")[0].name);
        Scenes.Frames(1);
        return GameObject.Find("ball(Clone)").GetComponent<Ball>();
    }

    // Picks a card and sends the ball into the open booder.
    public static void Turn(string card = null)
    {
        var ball = Pick(card);
        // GameObject.Find sees only active objects, so this picks whichever border is open.
        Engine.Collide(ball.gameObject, GameObject.Find("booderU") ?? GameObject.Find("booderD"));
        Scenes.Frames(1);
    }

    public static GameObject[] All(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    public static int Count(string name)
    {
        // Only active clones are counted.
        return Engine.objects.Count(o => o.activeInHierarchy && o.name == name + "(Clone)");
    }
}
