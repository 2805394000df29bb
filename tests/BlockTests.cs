/*
 * Checks how blocks, bosses and timed effects behave once a game scene is running. Ball loads a
 * scene, stores its NomalStage in the static stage field and picks the first card so a ball
 * exists. Block then spawns stage.enemy prefabs by index, so each test calls Ball before Block or
 * any other use of stage. Hits are forced with Engine.Collide, and their results are read after
 * Scenes.Frames advances the scene. At finds leftovers by clone name and exact position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BlockTests
{
    /// <summary>
    /// Overwritten by every Ball call and read by Block and by the tests that take prefabs from the
    /// stage; being static, it holds whatever the latest Ball call stored.
    /// </summary>
    static NomalStage stage;

    /// <summary>
    /// Play.Game loads the scene with its own deck. NomalStage is taken from the object that
    /// returns the GameManager, and Play.Pick clicks the first offered card and runs one frame, so
    /// the returned ball is already in play.
    /// </summary>
    static GameObject Ball(string scene = "SampleScene")
    {
        var m = Play.Game(scene);
        stage = m.GetComponent<NomalStage>();
        return Play.Pick().gameObject;
    }

    /// <summary>
    /// i indexes the loaded stage's enemy array, so the same index can give different blocks in
    /// SampleScene and HardMode, as the theories below rely on.
    /// </summary>
    static GameObject Block(int i, Vector3 p)
    {
        return Object.Instantiate(stage.enemy[i], p, Quaternion.identity);
    }

    /// <summary>
    /// Vector3.Equals compares components exactly, so a clone that has drifted from p by any amount
    /// is not found.
    /// </summary>
    static bool At(string name, Vector3 p)
    {
        return Engine.objects.Any(o => o.name == name + "(Clone)" && o.transform.position.Equals(p));
    }

    [Fact]
    public void HitBlocksGoTurnIntoTheNextOrStay()
    {
        var ball = Ball();
        // The three blocks sit 2 units apart in y, so each At check below sees only one block's
        // leftovers.
        var p = new Vector3(3, 2, 0);
        var plain = Block(0, p);
        var turning = Block(1, p + new Vector3(0, 2, 0));
        var staying = Block(2, p + new Vector3(0, 4, 0));
        Engine.Collide(ball, plain);
        Engine.Collide(ball, turning);
        Engine.Collide(ball, staying);
        // One frame lets the removals and spawns from all three hits take effect before anything
        // is checked.
        Scenes.Frames(1);
        Assert.DoesNotContain(plain, Engine.objects);
        Assert.True(At("effect", p) && At("hitse", p));
        Assert.DoesNotContain(turning, Engine.objects);
        // The turning block is gone, but a plain enemy clone now stands exactly where it was.
        Assert.True(At("enemy", p + new Vector3(0, 2, 0)) && At("hitse", p + new Vector3(0, 2, 0)));
        Assert.Contains(staying, Engine.objects);
        Assert.True(At("hitse", p + new Vector3(0, 4, 0)));
    }

    [Theory]
    [InlineData("SampleScene", 3, "enemy3", 1)]
    [InlineData("HardMode", 6, "enemy3u", 2)]
    public void JumpingBlocksComeBackElsewhere(string scene, int i, string name, int copies)
    {
        var ball = Ball(scene);
        // Spawned at (20,20), far outside the x -5..5, y -6..6 box checked below, so copies found
        // inside the box must have come back somewhere else.
        var block = Block(i, new Vector3(20, 20, 0));
        Engine.Collide(ball, block);
        Scenes.Frames(1);
        var back = Engine.objects.Where(o => o.name == name + "(Clone)").ToArray();
        // SampleScene brings back one enemy3 and HardMode two enemy3u copies.
        Assert.Equal(copies, back.Length);
        Assert.All(back, o => Assert.InRange(o.transform.position.x, -5, 5));
        Assert.All(back, o => Assert.InRange(o.transform.position.y, -6, 6));
        Assert.True(At("effect", new Vector3(20, 20, 0)) && At("hitse", new Vector3(20, 20, 0)));
    }

    [Theory]
    [InlineData("SampleScene", 4)]
    [InlineData("HardMode", 8)]
    public void GrowingBlocksShrinkWhenHitAndGoBelowOne(string scene, int i)
    {
        var ball = Ball(scene);
        var block = Block(i, new Vector3(20, 20, 0));
        // One frame before the hit lets the new block run its first update.
        Scenes.Frames(1);
        Engine.Collide(ball, block);
        Scenes.Frames(1);
        // One hit leaves the x scale between 5.5 and 5.52.
        Assert.InRange(block.transform.localScale.x, 5.5f, 5.52f);
        // 2000 frames let it grow back up to a scale of about 8.
        Scenes.Frames(2000);
        Assert.InRange(block.transform.localScale.x, 8f, 8.01f);
        // From about 8, two hits still leave the block in place and the third removes it.
        Engine.Collide(ball, block);
        Engine.Collide(ball, block);
        Scenes.Frames(1);
        Assert.Contains(block, Engine.objects);
        Engine.Collide(ball, block);
        Scenes.Frames(1);
        Assert.DoesNotContain(block, Engine.objects);
    }

    [Fact]
    public void TheKeeperRemovesTheBlocksItTouchesAndItself()
    {
        // Only the loaded scene is needed here, not the ball.
        Ball();
        var keeper = Object.Instantiate(Scenes.keeper, new Vector3(), Quaternion.identity);
        var block = Play.All("enemy")[0];
        Engine.Collide(keeper, block);
        Scenes.Frames(1);
        Assert.DoesNotContain(block, Engine.objects);
        Assert.DoesNotContain(keeper, Engine.objects);
        // The keeper takes one block of the opening five with it, leaving four.
        Assert.Equal(4, Play.All("enemy").Length);
    }

    [Theory]
    [InlineData(false, new[] { "enemy 5", "enemy 13", "enemy1 10", "enemy1 10", "enemy2 5", "enemy2 9", "enemy3 10",
        "enemy2 5, enemy3 8", "enemy4 3", "enemy4 5", "", "enemy5 1, enemy4 1" })]
    [InlineData(true, new[] { "enemy 30", "enemy2 8, enemy1 2", "enemy3 20", "enemy3u 10", "enemy4 2, enemy2 3", "enemy4u 3",
        "enemy2 4, enemy4u 2", "enemy3u 8, enemy2 4", "enemy1 6, enemy 6, enemy2 4", "enemy3u 10, enemy4u 3", "", "enemy5u 1, enemy4u 1" })]
    public void EachTurnLaysOutItsBlocks(bool hard, string[] layouts)
    {
        // Every turn reloads the scene before createstage, so one turn's layout never counts
        // blocks left from another.
        for (int turn = 0; turn < 12; turn++)
        {
            Play.Load(hard ? "HardMode" : "SampleScene");
            GameObject.Find("GameObject").GetComponent<NomalStage>().createstage(turn);
            // GroupBy keeps the order in which each name first appears in the find result, so the
            // expected strings fix that order as well as the counts.
            var blocks = Play.All("enemy").GroupBy(o => o.name.Replace("(Clone)", ""));
            Assert.Equal(layouts[turn], string.Join(", ", blocks.Select(g => g.Key + " " + g.Count())));
        }
        // Checked once after the loop, when the last layout built was turn 11.
        Assert.Equal(2, Play.Count("WARNING"));
        Assert.Equal(1, Play.Count("BOSSBATTLE"));
        Assert.Equal(new Vector3(0, 0, 0), Play.All("enemy")[0].transform.position);
    }

    [Fact]
    public void TheBossLosesHpHitByHitAndItsEndClearsTheGame()
    {
        var ball = Ball();
        var script = ball.GetComponent<Ball>();
        // The opening blocks are cleared so that later counts hold only what the boss spawns.
        foreach (var o in Play.All("enemy"))
        {
            Object.Destroy(o);
        }
        var boss = Block(5, new Vector3()).GetComponent<enemy5>();
        Scenes.Frames(1);
        Assert.Equal(1, Play.Count("warningse"));
        // The HP bar starts near empty, and 340 frames fill it to 1 and end HPsetting.
        Assert.InRange(boss.HPbar.value, 0.001f, 0.005f);
        Scenes.Frames(340);
        Assert.False(boss.HPsetting);
        Assert.Equal(1, boss.HPbar.value, 0.005f);
        Assert.True(boss.GetComponent<AudioSource>().isPlaying);

        string[] phases = { "enemy", "enemy3", "enemy1", "enemy2" };
        int[] counts = { 6, 4, 4, 4 };
        // Each hit lowers HP by one and sets the bar to HP × 0.2, adding 10 s to the countdown.
        // The first hit, for example, gives HP 4, a bar of 0.8 and, 31 frames later, six "enemy"
        // blocks.
        for (int hit = 0; hit < 4; hit++)
        {
            float time = script.countdown;
            Engine.Collide(ball, boss.gameObject);
            Assert.Equal(4 - hit, boss.HP);
            Assert.Equal((4 - hit) * 0.2f, boss.HPbar.value, 0.0001f);
            Assert.Equal(time + 10, script.countdown);
            Scenes.Frames(31);
            Assert.Equal(counts[hit], Play.Count(phases[hit]));
        }
        // The fifth hit leaves an effect at once, but GameClear appears only after 60 more frames.
        Engine.Collide(ball, boss.gameObject);
        Scenes.Frames(1);
        Assert.True(At("effect", new Vector3()));
        Assert.False(GameObject.Find("GameObject").GetComponent<GameManager>().GameClear.activeInHierarchy);
        Scenes.Frames(60);
        Assert.True(GameObject.Find("GameObject").GetComponent<GameManager>().GameClear.activeInHierarchy);
        // Clearing the game turns on the static TitleMane.hardmode, as the clear test in GameTests
        // shows, so it is put back for later tests.
        TitleMane.hardmode = false;
    }

    [Fact]
    public void TheHardBossStartsFromSevenAndGivesFifteenSeconds()
    {
        var ball = Ball("HardMode");
        var boss = Block(11, new Vector3()).GetComponent<enemy5u>();
        Scenes.Frames(340);
        int blocks = Play.Count("enemy");
        float time = ball.GetComponent<Ball>().countdown;
        Engine.Collide(ball, boss.gameObject);
        Assert.Equal(6, boss.HP);
        // Each HP is worth 0.1428 of the bar, so one hit from seven leaves 6 × 0.1428 ≈ 0.857.
        Assert.Equal(6 * 0.1428f, boss.HPbar.value, 0.0001f);
        Assert.Equal(time + 15, ball.GetComponent<Ball>().countdown);
        Scenes.Frames(31);
        Assert.Equal(blocks + 8, Play.Count("enemy"));

        // Two frames with the LeftShift+H+P chord take HP from 6 to 5.
        Scenes.Frames(1, KeyCode.LeftShift, KeyCode.H, KeyCode.P);
        Scenes.Frames(1, KeyCode.LeftShift, KeyCode.H, KeyCode.P);
        Assert.Equal(5, boss.HP);
        // Each pass sets a frame with no keys before the chord, so the chord frames are kept
        // apart.
        for (int hp = 4; hp > 0; hp--)
        {
            Scenes.Frames(1);
            Scenes.Frames(1, KeyCode.LeftShift, KeyCode.H, KeyCode.P);
        }
        Scenes.Frames(31);
        // After the last chord in the loop and 31 more frames, the boss animator's setbool is on.
        Assert.True(boss.GetComponent<Animator>().GetBool("setbool"));
        Scenes.Frames(1);
        Scenes.Frames(1, KeyCode.LeftShift, KeyCode.H, KeyCode.P);
        Assert.Equal(0, boss.HP);
        Scenes.Frames(61);
        Assert.True(GameObject.Find("GameObject").GetComponent<GameManager>().GameClear.activeInHierarchy);
        TitleMane.hardmode = false;
    }

    [Fact]
    public void TimedEffectsAndTextsLeaveOnTime()
    {
        var ball = Ball().GetComponent<Ball>();
        var canvas = stage.canvas.transform;
        var warning = Object.Instantiate(stage.text, new Vector3(960, 840, 0), Quaternion.identity, canvas);
        var boss = Object.Instantiate(stage.bosstext, new Vector3(960, 240, 0), Quaternion.identity);
        var hit = Object.Instantiate(stage.enemy[0].GetComponent<enemy>().SE, new Vector3(), Quaternion.identity);
        var siren = Object.Instantiate(stage.enemy[5].GetComponent<enemy5>().SE, new Vector3(), Quaternion.identity);
        var fire = Object.Instantiate(ball.effect, new Vector3(), Quaternion.identity);
        var fade = Object.Instantiate(ball.DeleteEffect, new Vector3(), Quaternion.identity);
        var text = warning.GetComponent<UnityEngine.UI.Text>();

        // Counts below add up: fire is still there after 114 frames and gone at 126, the warning
        // at 234 and 246, both sounds at 294 and 306, and the boss text at 400 and 402.
        Scenes.Frames(1);
        // One frame moves the boss text to local x 25, whatever its spawn x of 960.
        Assert.Equal(25, boss.transform.localPosition.x);
        // The red channel follows (4 − frames/60) mod 1. One frame gives 3.983 mod 1 = 0.983, and
        // 31 frames give 3.483 mod 1 = 0.483.
        Assert.Equal((4 - 1 / 60f) % 1, text.color.r, 0.001f);
        Scenes.Frames(30);
        Assert.Equal((4 - 31 / 60f) % 1, text.color.r, 0.001f);
        Scenes.Frames(83);
        Assert.Contains(fire, Engine.objects);
        Scenes.Frames(12);
        Assert.DoesNotContain(fire, Engine.objects);
        Scenes.Frames(108);
        Assert.Contains(warning, Engine.objects);
        Scenes.Frames(12);
        Assert.DoesNotContain(warning, Engine.objects);
        Scenes.Frames(48);
        Assert.True(Engine.objects.Contains(hit) && Engine.objects.Contains(siren));
        Scenes.Frames(12);
        Assert.False(Engine.objects.Contains(hit) || Engine.objects.Contains(siren));
        Scenes.Frames(94);
        Assert.Contains(boss, Engine.objects);
        Scenes.Frames(2);
        Assert.DoesNotContain(boss, Engine.objects);
        Assert.Contains(fade, Engine.objects);
        // The fade effect stays until its animator reaches FinalScene, then goes one frame later.
        fade.GetComponent<Animator>().Play("FinalScene");
        Scenes.Frames(1);
        Assert.DoesNotContain(fade, Engine.objects);
    }
}
