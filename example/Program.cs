/*
 * Reads commands from standard input, one a line, and turns each into engine frames, held keys,
 * button clicks, slider moves, collisions or animation states, until input ends or the game quits.
 * Scenes are registered before the first Load so that "Title" has a builder to run. The first word
 * of a line picks the action and the rest are its arguments. Bad names, numbers or missing words
 * are caught and echoed, so one wrong line does not end the run. Show prints the active objects,
 * their texts, the mixer levels and the music source.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part: loads the scenes and feeds them frames, keys, clicks and touches, one command a line.
Scenes.Register();
Engine.Load("Title");
string line;
// Engine.quit is set by Application.Quit, so a Quit button ends the loop without waiting for more
// input.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0)
    {
        continue;
    }
    try
    {
        switch (w[0])
        {
            case "frames":
                Scenes.Frames(int.Parse(w[1]));
                break;
            case "press":
                // Every key named after "press" is held for one frame together; for example,
                // "press Space P" holds both.
                Scenes.Frames(1, w.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
                break;
            case "hold":
                Scenes.Frames(int.Parse(w[2]), Enum.Parse<KeyCode>(w[1]));
                break;
            case "click":
                Scenes.Click(w[1]);
                break;
            case "slider":
                // The slider's listeners run only if the new value differs from the current one.
                Scenes.Find(w[1]).GetComponent<Slider>().value = float.Parse(w[2]);
                break;
            case "hit":
                Engine.Collide(Scenes.Find(w[1]), Scenes.Find(w[2]));
                break;
            case "anim":
                Scenes.Find(w[1]).GetComponent<Animator>().Play(w[2]);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: frames N, press KEY..., hold KEY N, click NAME, slider NAME VALUE, hit A B, anim NAME STATE, show");
                break;
        }
    }
    catch (Exception e) when (e is NullReferenceException || e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("cannot: " + line + " (" + e.Message + ")");
    }
}

static void Show()
{
    Console.WriteLine("scene " + Engine.scene);
    foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
    {
        Console.WriteLine($"{o.id} {o.name} [{o.tag}] at {o.transform.position} scale {o.transform.localScale}");
        var t = o.GetComponent<Text>();
        if (t != null)
        {
            Console.WriteLine($"    text \"{t.text}\" colour ({t.color.r:0.##}, {t.color.g:0.##}, {t.color.b:0.##}, {t.color.a:0.##})");
        }
        if (o.GetComponent<Animator>()?.GetBool("setbool") == true)
        {
            Console.WriteLine("    animating (setbool)");
        }
    }
    Scenes.mixer.GetFloat("BGM", out float bgm);
    Scenes.mixer.GetFloat("SE", out float se);
    Console.WriteLine($"timeScale {Time.timeScale}  mixer BGM {bgm} SE {se}");
    // In the game scenes the manager object is named "GameObject". On the title no object has that
    // name, so null skips the music line.
    var music = GameObject.Find("GameObject")?.GetComponent<AudioSource>();
    if (music != null)
    {
        Console.WriteLine($"music {(music.isPlaying ? "playing" : "stopped")} pitch {music.pitch}");
    }
}
