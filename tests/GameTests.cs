/*
 * Checks the GameManager side of a game: dealing cards, what a picked card does, bar and ball
 * movement, the countdown, turn ends, game over, clear and the pause panel. Play.Game can seed a
 * deck given as counts per card index, and Play.Pick clicks a card, which starts the turn.
 * Play.Turn then ends a turn by sending the ball into whichever booder is found. While cards are
 * on offer, Time.timeScale is 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void ThreeCardsComeFromTheDeckWhichIsMadeAnewWhenEmpty()
    {
        // The deck holds two cards of index 0 and two of index 7, so three are dealt and one is
        // kept in Skillcard[0].
        var m = Play.Game(deck: Play.Deck(0, 0, 7, 7));
        Assert.Equal(3, Play.Cards().Length);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, m.skillsum);
        var left = Scenes.skills[m.Skillcard[0]];
        Assert.Equal(new[] { "SideSpeed10", "SideSpeed10", "Time5", "Time5" }, Play.Cards().Append(left).OrderBy(s => s));

        Play.Turn();
        // The card kept back is dealt first next turn, and the other three, together with the two
        // in Skillcard, are again the four SideSpeed10 and Time5 cards.
        Assert.Equal(left, Play.Cards()[0]);
        Assert.Equal(2, m.skillsum);
        var deck = Play.Cards().Skip(1).Concat(m.Skillcard.Take(2).Select(i => Scenes.skills[i]));
        Assert.Equal(new[] { "SideSpeed10", "SideSpeed10", "Time5", "Time5" }, deck.OrderBy(s => s));
    }

    [Theory]
    [InlineData(3)]
    [InlineData(7)]
    [InlineData(10)]
    [InlineData(11)]
    public void ACardDoesWhatItNamesAndStartsTheTurn(int card)
    {
        // With three copies of one card, whichever card is clicked is the one under test.
        var m = Play.Game(deck: Play.Deck(card, card, card));
        var ball = Play.Pick();
        switch (card)
        {
            case 3:
                Assert.Equal(0.11f, m.barDsc.speed, 0.0001f);
                break;
            case 7:
                // Time5 gives 35 s on the countdown, against the 30 that Restart sets below.
                Assert.Equal(35, ball.countdown);
                break;
            case 10:
                Assert.Equal(new[] { -9f, 9f }, Play.All("gard").Select(g => g.transform.position.x));
                break;
            case 11:
                Assert.Equal(5.5f, m.barD.transform.localScale.x);
                break;
        }
        // Exactly one icon, for the picked card, goes to the first SkillImagePosition slot.
        var icon = Play.All("skillimage").Single();
        Assert.Equal(Scenes.skills[card] + "Icon(Clone)", icon.name);
        Assert.Equal(m.SkillImagePosition[0], icon.transform.position);
        Assert.Equal(5, Play.Count("enemy"));
        Assert.Empty(Play.All("skill"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new Vector3(0, -8, 0), ball.transform.position);
    }

    [Fact]
    public void BarsStopAtTheirWallsAndAnswerTheBall()
    {
        // BarLong05 widens the lower bar to 5.5, and it still stops at x ±4.75.
        var m = Play.Game(deck: Play.Deck(11, 11, 11));
        var ball = Play.Pick();
        // Arrow keys and letter keys both move the bars, and 100 or 200 frames are enough to reach
        // each wall.
        Scenes.Frames(100, KeyCode.RightArrow);
        Assert.Equal(4.75f, m.barD.transform.position.x, 0.0001f);
        Scenes.Frames(200, KeyCode.A);
        Assert.Equal(-4.75f, m.barD.transform.position.x, 0.0001f);
        Scenes.Frames(100, KeyCode.W);
        Assert.Equal(6f, m.barL.transform.position.y, 0.0001f);
        Scenes.Frames(200, KeyCode.DownArrow);
        Assert.Equal(-6f, m.barL.transform.position.y, 0.0001f);

        Engine.Collide(ball.gameObject, m.barD);
        var anim = m.barD.GetComponent<Animator>();
        Assert.True(m.barD.GetComponent<AudioSource>().isPlaying);
        Assert.True(anim.GetBool("setbool"));
        // The hit animation's setbool stays on for at least 5 frames and is off by frame 7.
        Scenes.Frames(5);
        Assert.True(anim.GetBool("setbool"));
        Scenes.Frames(2);
        Assert.False(anim.GetBool("setbool"));
    }

    [Fact]
    public void TheBallFliesAndCountsDownToItsEnd()
    {
        var m = Play.Game(deck: Play.Deck(6, 6, 6));
        var ball = Play.Pick();
        var rb = ball.GetComponent<Rigidbody2D>();
        Scenes.Frames(10, KeyCode.D);
        // Before Space, the ball rides 1 unit above the lower bar.
        Assert.Equal(m.barD.transform.position + new Vector3(0, 1, 0), ball.transform.position);
        Scenes.Frames(1, KeyCode.Space);
        Scenes.Frames(60);
        Assert.Equal(5 * Mathf.Sqrt(2), rb.velocity.magnitude, 0.001f);
        // After 61 frames at 60 per second, card 6's 32 s have dropped to 32 − 1.017 ≈ 30.98.
        Assert.Equal(32 - 61 / 60f, ball.countdown, 0.01f);
        Assert.Equal(ball.countdown.ToString("f2"), m.timeText.text);
        Assert.Equal(1f, m.BGM.pitch);

        // 1338 frames in total leave about 32 − 22.3 = 9.7 s: the text turns red, the BGM pitch
        // goes to 1.2 and the ball sound plays. 48 frames later the text is black again.
        Scenes.Frames(1277);
        Assert.Equal(Color.red, m.timeText.color);
        Assert.Equal(1.2f, m.BGM.pitch);
        Assert.True(ball.GetComponent<AudioSource>().isPlaying);
        Scenes.Frames(48);
        Assert.Equal(Color.black, m.timeText.color);

        // Waits at most 600 frames for the DeleteEffect, which shows up as the countdown reaches
        // zero.
        for (int i = 0; i < 600 && Play.Count("DeleteEffect") == 0; i++)
        {
            Scenes.Frames(1);
        }
        Assert.Equal(0, ball.countdown, 0.02f);
        Assert.Equal("0.00", m.timeText.text);
        Scenes.Frames(29);
        // About 31 frames after the DeleteEffect, the ball reaches (0,13,0).
        Assert.True((ball.transform.position - new Vector3(0, 13, 0)).magnitude > 1);
        Scenes.Frames(2);
        Assert.True((ball.transform.position - new Vector3(0, 13, 0)).magnitude < 0.2f);
    }

    [Fact]
    public void TheBallLeavesTheBarFromItsCentreAndWarpsToItsGoal()
    {
        var m = Play.Game();
        var ball = Play.Pick();
        var rb = ball.GetComponent<Rigidbody2D>();
        var seen = new bool[2];
        for (int i = 0; i < 200; i++)
        {
            // str is reset before each Space so that every pass is a fresh launch.
            ball.str = 0;
            Scenes.Frames(1, KeyCode.Space);
            var a = System.Math.Atan2(rb.velocity.y, rb.velocity.x) * 180 / System.Math.PI;
            // Each launch must be in the 30–60° or the 90–120° band, and across 200 tries both
            // bands have to come up.
            int r = a > 29.99 && a < 60.01 ? 0 : a > 89.99 && a < 120.01 ? 1 : -1;
            Assert.True(r >= 0, "launched at " + a);
            seen[r] = true;
        }
        Assert.Equal(new[] { true, true }, seen);
        ball.transform.position = m.barD.transform.position + new Vector3(2, 1, 0);
        Engine.Collide(ball.gameObject, m.barD);
        // Two units right and one above the bar centre give a velocity along (2,1) of size
        // verticalspeed × √2: vertical component v, horizontal 2v.
        var v = m.verticalspeed * Mathf.Sqrt(2) / Mathf.Sqrt(5);
        Assert.Equal(2 * v, rb.velocity.x, 0.001f);
        Assert.Equal(v, rb.velocity.y, 0.001f);

        // The LeftShift+C+T chord warps the ball to (0,10,0).
        Scenes.Frames(1, KeyCode.LeftShift, KeyCode.C, KeyCode.T);
        Assert.Equal(new Vector3(0, 10, 0), ball.transform.position);
    }

    [Fact]
    public void ATurnEndsInTheBooderUntilTheBossTurn()
    {
        var m = Play.Game();
        var ball = Play.Pick();
        // Reaching booderU ends the turn: the ball and blocks are cleared, the turn counter reads
        // 1 and three cards are offered again.
        Engine.Collide(ball.gameObject, m.booderU);
        Scenes.Frames(1);
        Assert.Empty(Play.All("ball"));
        Assert.Empty(Play.All("enemy"));
        Assert.Equal("1", m.turnText.text);
        Assert.Equal(3, Play.Cards().Length);
        Assert.Equal(0, Time.timeScale);

        // BGM plays through turns 1 to 9 and has stopped by turn 10.
        for (int turn = 1; turn < 10; turn++)
        {
            Assert.True(m.BGM.isPlaying);
            Play.Turn();
        }
        Assert.Equal("10", m.turnText.text);
        Assert.False(m.BGM.isPlaying);
        Play.Turn();
        Play.Pick();
        // On turn 11, barU and barD are active and both booders are off.
        Assert.True(m.barU.activeInHierarchy && m.barD.activeInHierarchy);
        Assert.False(m.booderU.activeInHierarchy || m.booderD.activeInHierarchy);
    }

    [Fact]
    public void TheBallInAmbEndsTheGame()
    {
        var m = Play.Game();
        var ball = Play.Pick();
        Engine.Collide(ball.gameObject, Scenes.Find("amb"));
        Scenes.Frames(1);
        Assert.Equal(0, Time.timeScale);
        Assert.False(m.BGM.isPlaying);
        Assert.Empty(Play.All("enemy"));
        Assert.True(m.Gametitle.activeInHierarchy);
        // After game over, Tab does not bring up the pause panel.
        Scenes.Frames(1, KeyCode.Tab);
        Assert.False(m.Gamepose.activeInHierarchy);
    }

    [Fact]
    public void ClearShowsTheTimeAndUnlocksHardMode()
    {
        TitleMane.hardmode = false;
        var m = Play.Game();
        Play.Pick();
        Scenes.Frames(59);
        // The LeftShift+L+N chord after 60 frames clears the game with about 1 s on totaltime.
        Scenes.Frames(1, KeyCode.LeftShift, KeyCode.L, KeyCode.N);
        Assert.InRange(m.totaltime, 1f, 1.05f);
        Assert.Equal("今回のタイムは" + m.totaltime.ToString("f2") + "秒！！", m.totaltimetext.text);
        Assert.Equal(0, Time.timeScale);
        Assert.True(TitleMane.hardmode);
        var panel = m.GameClear.transform;
        Assert.Equal(0, panel.localScale.x);
        Scenes.Frames(1);
        // The first frame gives a scale of 0.05 and 36° of turn, and 30 more frames reach full
        // scale.
        Assert.Equal(0.05f, panel.localScale.x, 0.0001f);
        Assert.Equal(36, panel.rotation.eulerAngles.z);
        Scenes.Frames(30);
        Assert.Equal(1f, panel.localScale.x, 0.0001f);
        TitleMane.hardmode = false;
    }

    [Fact]
    public void TabPausesAndThePanelResumesRestartsOrLeaves()
    {
        // Three different cards, picked one per turn, so Time5, SideGards and BarLong05 are all in
        // effect when paused.
        var m = Play.Game(deck: Play.Deck(7, 10, 11));
        Play.Turn("Time5");
        Play.Turn("SideGards");
        Play.Pick("BarLong05");
        Scenes.Frames(1, KeyCode.Tab);
        Assert.Equal(0, Time.timeScale);
        Assert.True(m.Gamepose.activeInHierarchy);
        Assert.False(m.BGM.isPlaying);
        Scenes.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(m.Gamepose.activeInHierarchy);
        Assert.True(m.BGM.isPlaying);

        Scenes.Frames(1, KeyCode.Tab);
        Assert.Equal(5.5f, m.barU.transform.localScale.x);
        // Restart puts the bar back to scale 5 and speed 0.1, the time to 30 and the turn to 0. It
        // removes the ball, guards and icons and offers three new cards.
        Scenes.Click("Restart");
        Scenes.Frames(1);
        Assert.Equal(5f, m.barU.transform.localScale.x);
        Assert.Equal(0.1f, m.barUsc.speed);
        Assert.Equal(30f, m.time);
        Assert.Equal("0", m.turnText.text);
        Assert.Empty(Play.All("ball"));
        Assert.Empty(Play.All("gard"));
        Assert.Empty(Play.All("skillimage"));
        Assert.Equal(3, Play.Cards().Length);
        Assert.False(m.Gamepose.activeInHierarchy);

        Scenes.Frames(1, KeyCode.Tab);
        Scenes.Click("Title");
        Scenes.Frames(1);
        Assert.Equal("Title", Engine.scene);
    }
}
