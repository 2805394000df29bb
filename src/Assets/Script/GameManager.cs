/*
 * Runs a turn-based paddle game. Each turn pauses time and deals three random skill buttons from a
 * deck that refills. A click applies that skill's boost, places its icon, has NomalStage spawn the
 * turn's enemies, then brings up the bar and ball for the turn. turnend and a Skill method must
 * alternate: turnend advances turn and opens the choice, and only the chosen Skill method restarts
 * time, so the layout and bars use the turn set just before. setspeed pushes speeds kept here into
 * the Player and PlayerU bar scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;//次のシーンへ遷移するため
//ターンでバーが変化
public class GameManager : MonoBehaviour
{
    //ゲームマネージャー
    //ターンのデータ
    public int turn;

    //ターンバー
    //上下左右のバーの取得
    public GameObject barU;
    public GameObject barD;
    public GameObject barL;
    public GameObject barR;
    public GameObject booderU;
    public GameObject booderD;
    public GameObject ball;

    /// <summary>
    /// Scratch array shared by every tag-clearing method; it only holds the result of the latest
    /// FindGameObjectsWithTag call.
    /// </summary>
    private GameObject[] en;

    public GameObject SideGard;

    //バーの移動スピードを編集
    public float sidespeed = 0.1f;
    public float playerspeed = 0.1f;
    public float verticalspeed = 5f;
    public float time = 30f;
    //スキルの取得
    public Player barUsc;
    public Player barDsc;
    public PlayerU barLsc;
    public PlayerU barRsc;
    public GameObject Gametitle;
    public GameObject Gamepose;
    public GameObject GameClear;

    //スキルシステム
    public int[] skillchoicenum;
    public int[] Skillcard;
    public int skillsum;
    public GameObject[] Skill;
    public GameObject[] SkillImage;
    public Canvas canvas;
    /// <summary>
    /// Indexed by turn when a chosen skill's icon is placed, so it needs an entry for every
    /// reachable turn below 12.
    /// </summary>
    public Vector3[] SkillImagePosition;
    /// <summary>
    /// Holds the three buttons of the current choice so serchskill can wire their actions by slot 0
    /// to 2.
    /// </summary>
    public ButtonTest[] buttonObj = new ButtonTest[3];
    public ButtonTest[] button;

    //テキスト
    public Text timeText;
    public Text turnText;
    public Text totaltimetext;
    public Text spaceenter;
    //生成オブジェクト
    public NomalStage stage;

    /// <summary>
    /// Set by gameend and Clear so holding Tab no longer opens the pause panel; Restart clears it.
    /// </summary>
    bool end;

    public AudioSource BGM;

    /// <summary>
    /// Accumulates Time.deltaTime, which is zero while timeScale is 0, so pauses and skill choices
    /// add nothing to the shown clear time.
    /// </summary>
    public float totaltime;

    // Use this for initialization
    void Start()
    {
        // At start only the bottom bar and top border are shown; setbar swaps them by turn parity
        // later.
        barU.SetActive(false);
        booderD.SetActive(false);
        BGM = GetComponent<AudioSource>();
        barUsc = barU.GetComponent<Player>();
        barDsc = barD.GetComponent<Player>();
        barRsc = barR.GetComponent<PlayerU>();
        barLsc = barL.GetComponent<PlayerU>();
        // NomalStage is read from this same GameObject, so both components have to sit on one
        // object.
        stage = GetComponent<NomalStage>();
        barUsc.speed = barDsc.speed = playerspeed;
        barLsc.speed = barRsc.speed = sidespeed;
        Time.timeScale = 1;
        // -1 so the turnend below raises it to 0 for the first turn.
        turn = -1;
        // The deck has to be filled before turnend draws from it.
        skillcardset();
        turnend();//最初を数えるため実質11周目
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame while held; leaving the pause goes through resume, which puts
        // timeScale back to 1.
        if (Input.GetKey(KeyCode.Tab) && !end)
        {
            Time.timeScale = 0;
            Gamepose.SetActive(true);
            BGM.Pause();
        }

        totaltime += Time.deltaTime;

        // Holding Left Shift, L and N together goes straight to the clear screen.
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.L) && Input.GetKey(KeyCode.N))
        {
            Clear();
        }
    }

    //オブジェクトの生成
    void enemyinstans(GameObject enemy, float x, float y)//obj生成用関数
    {
        Instantiate(enemy, new Vector3(x - 0.5f, y, 0), Quaternion.identity);//生成した画像の場所を指定している
    }

    //敵を生成するためのターン
    public void turnend()
    {
        timeText.color = Color.black;
        // skillchoice sets timeScale to 0, so the game stays frozen until a skill button's method
        // reaches skillde.
        skillchoice();//スキル選択画面に移行
        // Enemies from the finished turn are removed before the counter moves on.
        enemydestroy();

        turn += 1;//次のフェーズへ
        turnText.text = turn.ToString();//テキストの更新
        spaceenter.color = new Color(255, 255, 255, 255);//エンターの活性化
        BGM.pitch = 1f;
        // Music stops at turn 10, and resume will not restart it from then on.
        if (turn == 10)
        {
            BGM.Stop();
        }

    }

    //スキルの値をランダムで取得し配置
    public void skillchoice()
    {
        // huda keeps the drawn card values, not their deck positions.
        int[] huda = new int[3];
        Time.timeScale = 0;

        for (int i = 0; i < 3; i++)
        {
            // Draws a position in the undrawn front part. skillpop closes the gap and skillsum
            // shrinks, so no position repeats within one deck. Equal values can still repeat when
            // a card has several copies.
            int r = Random.Range(0, skillsum);
            huda[i] = Skillcard[r];
            skillpop(r);
            skillsum--;
            // A refill mid-hand restores every card, so a value already dealt in this hand may be
            // dealt again.
            if (skillsum == 0)//カードの枚数が0枚になったらカードを生成
            {
                skillcardset();
            }
        }
        skillset(huda[0], huda[1], huda[2]);
    }

    //スキルカードから引いたスキルカードの破棄
    public void skillpop(int n)
    {
        // Shifts every entry after n one slot left; the caller lowers skillsum afterwards.
        for (int i = n; i < skillsum; i++)
        {
            Skillcard[i] = Skillcard[i + 1];
        }
    }

    //ゲーム終了
    public void gameend()
    {
        // Clears enemies, sets end so Tab is ignored, freezes time, stops music and shows the
        // Gametitle panel.
        enemydestroy();
        end = true;
        Time.timeScale = 0;
        BGM.Stop();
        Gametitle.SetActive(true);
    }

    //ゲームクリア
    public void Clear()
    {
        enemydestroy();
        // Shown with two decimals, e.g. 83.456 seconds prints as 83.46.
        totaltimetext.text = "今回のタイムは" + totaltime.ToString("f2") + "秒！！";
        end = true;
        Time.timeScale = 0;
        BGM.Stop();
        // Sets the static hardmode flag on TitleMane.
        TitleMane.hardmode = true;
        GameClear.SetActive(true);
    }

    public void resume()
    {
        // Music only resumes before turn 10, matching turnend stopping it there.
        if (turn < 10)
        {
            BGM.Play();
        }
        Gamepose.SetActive(false);
        Time.timeScale = 1;
    }

    public void Restart()
    {
        // Bars go back to their starting lengths, undoing any xlong skills.
        barU.transform.localScale = new Vector3(5f, 1, 1);
        barD.transform.localScale = new Vector3(5f, 1, 1);
        barL.transform.localScale = new Vector3(6f, 1, 1);
        barR.transform.localScale = new Vector3(6f, 1, 1);
        // Same -1 start as in Start, so the turnend below yields turn 0.
        turn = -1;
        playerspeed = 0.1f;
        sidespeed = 0.1f;
        verticalspeed = 5f;
        time = 30f;
        Gamepose.SetActive(false);
        Gametitle.SetActive(false);
        end = false;
        // Balls, guards, skill icons and enemies are removed before turnend opens a new choice.
        // skillimagede sets timeScale to 1 just before turnend sets it to 0 again.
        ballde();
        setspeed();
        gardde();
        skillimagede();
        // Rebuilding the deck resets skillsum to the full card count.
        skillcardset();
        enemydestroy();
        turnend();
        totaltime = 0f;
        BGM.Play();
    }

    public void TitleBack()
    {
        Gametitle.SetActive(false);
        Gamepose.SetActive(false);
        SceneManager.LoadScene("Title");
    }

    //スピードの設定
    void setspeed()
    {
        // Pushes the current speeds to the four bar scripts; verticalspeed and time are not passed
        // here.
        barUsc.speed = playerspeed;
        barDsc.speed = playerspeed;
        barLsc.speed = sidespeed;
        barRsc.speed = sidespeed;
    }

    void enemydestroy()
    {
        // Every object tagged enemy at this moment is destroyed.
        en = GameObject.FindGameObjectsWithTag("enemy");//削除したいタグ名を記述

        foreach (GameObject obj in en)//エネミーの削除
        {
            Destroy(obj);
        }
    }

    //ターンのが行ごとにバーの切り替え
    void setbar(int turn)
    {
        // Odd turns play from the top: top bar and bottom border on, ball spawned at y 9. Even
        // turns are the reverse, with the ball at y -9.
        if (turn % 2 == 1)
        {
            barU.SetActive(true);
            booderD.SetActive(true);

            barD.SetActive(false);
            booderU.SetActive(false);

            Instantiate(ball, new Vector3(0, 9f, 0), Quaternion.identity);
        }
        else
        {
            barD.SetActive(true);
            booderU.SetActive(true);

            barU.SetActive(false);
            booderD.SetActive(false);

            Instantiate(ball, new Vector3(0, -9f, 0), Quaternion.identity);
        }
        // Turn 11 is odd, so a ball was already spawned at y 9 above. This block turns both bars
        // on, removes both borders and moves the bars back to y 9 and -9.
        if (turn == 11)//10ターン目は両方を出す
        {
            barU.SetActive(true);
            barD.SetActive(true);

            booderU.SetActive(false);
            booderD.SetActive(false);

            var Utr = barU.transform;
            var Dwtr = barD.transform;

            Utr.position = new Vector3(0, 9f, 0);
            Dwtr.position = new Vector3(0, -9f, 0);
        }
    }

    //スキルカードの設置
    void skillcardset()
    {
        // Rebuilds the deck from index 0, writing card value i skillchoicenum[i] times in order.
        skillsum = 0;
        for (int i = 0; i < skillchoicenum.Length; i++)
        {
            for (int j = 0; j < skillchoicenum[i]; j++)
            {
                Skillcard[skillsum] = i;
                skillsum++;
            }
        }
    }

    //スキルカードを取得しその値にあるスキルカードを設置する
    public void skillset(int i, int j, int k)
    {
        // The button prefab index equals the card value; the three buttons sit at x 460, 960 and
        // 1460 under the canvas.
        buttonObj[0] = Instantiate(button[i], new Vector3(460, 540, 0), Quaternion.identity, canvas.transform);
        buttonObj[1] = Instantiate(button[j], new Vector3(960, 540, 0), Quaternion.identity, canvas.transform);
        buttonObj[2] = Instantiate(button[k], new Vector3(1460, 540, 0), Quaternion.identity, canvas.transform);
        serchskill(i, 0);
        serchskill(j, 1);
        serchskill(k, 2);
    }

    //スキルカードごとにボタンを設置する
    void serchskill(int i, int n)
    {
        // Card value v is wired to Skill(v+1), so values 0 to 14 get an action; any other value
        // leaves buttonAction unset.
        if (i == 0)
        {
            buttonObj[n].buttonAction = Skill1;
        }
        if (i == 1)
        {
            buttonObj[n].buttonAction = Skill2;
        }
        if (i == 2)
        {
            buttonObj[n].buttonAction = Skill3;
        }
        if (i == 3)
        {
            buttonObj[n].buttonAction = Skill4;
        }
        if (i == 4)
        {
            buttonObj[n].buttonAction = Skill5;
        }
        if (i == 5)
        {
            buttonObj[n].buttonAction = Skill6;
        }
        if (i == 6)
        {
            buttonObj[n].buttonAction = Skill7;
        }
        if (i == 7)
        {
            buttonObj[n].buttonAction = Skill8;
        }
        if (i == 8)
        {
            buttonObj[n].buttonAction = Skill9;
        }
        if (i == 9)
        {
            buttonObj[n].buttonAction = Skill10;
        }
        if (i == 10)
        {
            buttonObj[n].buttonAction = Skill11;
        }
        if (i == 11)
        {
            buttonObj[n].buttonAction = Skill12;
        }
        if (i == 12)
        {
            buttonObj[n].buttonAction = Skill13;
        }
        if (i == 13)
        {
            buttonObj[n].buttonAction = Skill14;
        }
        if (i == 14)
        {
            buttonObj[n].buttonAction = Skill15;
        }
    }

    void sidegard()
    {
        // Places two guards rotated 90 degrees at x -9 and 9; Restart removes them through the
        // gard tag.
        Instantiate(SideGard, new Vector3(-9f, 0, 0), Quaternion.Euler(0, 0, 90));
        Instantiate(SideGard, new Vector3(9f, 0, 0), Quaternion.Euler(0, 0, 90));
    }

    //バーを長くする
    void xlong(GameObject bar, float n)
    {
        // Lengthens along local x only; e.g. a bar at scale 5 becomes 5.5 after Skill12, which
        // narrows Player's clamp by 0.25 on each side.
        Transform _transform = bar.transform;
        Vector3 _scale = _transform.localScale;
        _scale.x += n;
        _transform.localScale = _scale;
    }

    //スキルカードごとの効果
    public void Skill1()
    {
        // Boosts are a share of the current value, so repeats compound: 0.1 becomes 0.11 after
        // Skill1, then 0.121.
        sidespeed += sidespeed * 0.1f;
        // Each Skill method applies its effect, then calls skillset with its own number to place
        // the icon and spawn the stage, then skillde. So enemies exist before time restarts.
        skillset(1);
        skillde();
    }

    public void Skill2()
    {
        sidespeed += sidespeed * 0.2f;
        skillset(2);
        skillde();
    }

    public void Skill3()
    {
        sidespeed += sidespeed * 0.3f;
        skillset(3);
        skillde();
    }

    public void Skill4()
    {
        playerspeed += playerspeed * 0.1f;
        skillset(4);
        skillde();
    }

    public void Skill5()
    {
        playerspeed += playerspeed * 0.2f;
        skillset(5);
        skillde();
    }

    public void Skill6()
    {
        playerspeed += playerspeed * 0.3f;
        skillset(6);
        skillde();
    }

    public void Skill7()
    {
        // Skill7 and Skill8 add flat seconds rather than a percentage.
        time += 2;
        skillset(7);
        skillde();
    }

    public void Skill8()
    {
        time += 5;
        skillset(8);
        skillde();
    }

    public void Skill9()
    {
        verticalspeed += verticalspeed * 0.1f;
        skillset(9);
        skillde();
    }

    public void Skill10()
    {
        verticalspeed += verticalspeed * 0.2f;
        skillset(10);
        skillde();
    }

    public void Skill11()
    {

        // Skill11 adds the two side guards instead of changing a value.
        sidegard();
        skillset(11);
        skillde();
    }

    public void Skill12()
    {
        // Skill12 and Skill13 lengthen the top and bottom bars; Skill14 and Skill15 lengthen the
        // side bars.
        xlong(barU, 0.5f);
        xlong(barD, 0.5f);
        skillset(12);
        skillde();
    }

    public void Skill13()
    {
        xlong(barU, 0.8f);
        xlong(barD, 0.8f);
        skillset(13);
        skillde();
    }

    public void Skill14()
    {
        xlong(barR, 0.5f);
        xlong(barL, 0.5f);
        skillset(14);
        skillde();
    }

    public void Skill15()
    {
        xlong(barR, 0.8f);
        xlong(barL, 0.8f);
        skillset(15);
        skillde();
    }

    //スキル画面を消す前に押すため時間は完全に停止せず、ポーズ表示しないため続行
    void skillde()
    {
        // Removes the three skill buttons, restarts time, then sets up this turn's bar and ball
        // and pushes the boosted speeds.
        en = GameObject.FindGameObjectsWithTag("skill");//削除したいタグ名を記述

        foreach (GameObject obj in en)//スキルボタンの削除
        {
            Destroy(obj);
        }

        Time.timeScale = 1;

        setbar(turn);
        setspeed();
    }

    void skillimagede()
    {
        // Skill icons stay on screen across turns, so Restart clears them here.
        en = GameObject.FindGameObjectsWithTag("skillimage");//削除したいタグ名を記述

        foreach (GameObject obj in en)//スキル画像の削除
        {
            Destroy(obj);
        }

        Time.timeScale = 1;

        setspeed();
    }

    void gardde()
    {
        en = GameObject.FindGameObjectsWithTag("gard");//削除したいタグ名を記述

        foreach (GameObject obj in en)//ガードの削除
        {
            Destroy(obj);
        }
    }

    void ballde()
    {
        en = GameObject.FindGameObjectsWithTag("ball");//削除したいタグ名を記述

        foreach (GameObject obj in en)//ボールの削除
        {
            Destroy(obj);
        }
    }
    /// <summary>
    /// Takes a 1-based skill number, so SkillImage[i - 1] is its icon, e.g. Skill1 uses
    /// SkillImage[0].
    /// </summary>
    void skillset(int i)
    {
        // The icon is placed only for turns below 12, at the current turn's slot; the stage spawn
        // runs for any turn.
        if (turn < 12)
        {
            Instantiate(SkillImage[i - 1], SkillImagePosition[turn], Quaternion.identity, canvas.transform);
        }
        stage.createstage(turn);
    }
}
