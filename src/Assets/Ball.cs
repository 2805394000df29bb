/*
 * Keeps one ball on the current turn's paddle until Space is held, then launches it upward at a
 * random angle and holds its speed fixed. It counts the shared time limit down on screen and
 * flashes the timer once ten seconds or less remain. At that point it also raises the GameManager
 * BGM pitch and plays its own sound, once per ball. When time reaches zero it spawns a vanish
 * effect, shrinks, and moves to (0, 13, 0) after 0.5 s. Other scripts extend the limit by adding
 * to countdown.
 */
using UnityEngine; 
using UnityEngine.UI; 
public class Ball : MonoBehaviour { 
//弾の動作の段階
    public int str; 
    //プレイヤーの位置参照
    public GameObject bar; 
    //Mainオブジェクトの取得用
    public GameObject Mane; 
    //ゲームの進行
    public GameManager GameScript; 
    //速度
    public float speed; 
    //タイマー
    public float countdown; 
    //時間のテキスト
    public Text timeText;
    //SpaceのText
    private Text spaceenter;
    //ballのRigitbody2
    private Rigidbody2D rigid;
    //ballのAudio
    private AudioSource codo;
    //消滅時に出すエフェクト
    public GameObject DeleteEffect;
    //ファイアーエフェクト
    public GameObject effect;
    //ファイアーエフェクトのタイマー
    int effecttime;

    //スタート前の設定
    void Start() { 
        Mane = GameObject.Find("GameObject"); 
        timeText = GameObject.Find("Canvas").transform.Find("Time").GetComponent<Text>();
        GameScript = Mane.GetComponent<GameManager>(); 
        // Even turns attach the ball to PlayerD and Update places it one unit above; odd turns use
        // PlayerU and place it one unit below.
        if (GameScript.turn%2==0){
        bar = GameObject.Find("PlayerD"); 
        }else{
        bar = GameObject.Find("PlayerU"); 
        }
        rigid=GetComponent<Rigidbody2D>(); 
        spaceenter = GameScript.spaceenter; 
        // The limit is copied from GameManager.time and shown with two decimals, so 30 becomes
        // "30.00".
        countdown=GameScript.time; 
        timeText.text = countdown.ToString("f2");
        codo=GetComponent<AudioSource>();
    } 
//エフェクトの生成、フレーム別
    void FixedUpdate(){
        effecttime++;
        // A fire effect spawns every tenth fixed step, and only while end is still true.
        if(effecttime%10==0 && end){
        Instantiate(effect,transform.position,Quaternion.identity);
        }
    }

    //更新過程
    void Update() { 
//バトル開始までの操作不可能時間
        if (str == 0) { 
//プレイヤーの座標に追従し、操作可能に
            Vector3 barPosition = bar.transform.position; 
            if(GameScript.turn%2==0){
            barPosition.y += 1;
            }
            if(GameScript.turn%2==1){
            barPosition.y -= 1;
            }
            transform.position = barPosition; 
        } 
//Spaceを押したときの発射処理など
        if (Input.GetKey (KeyCode.Space) && str == 0) { 
            float direction = radrand();
//方向転換可能
            speed = GameScript.verticalspeed; 
            // This is a unit direction times verticalspeed; the clamp below raises the magnitude
            // to speed·√2 in this same frame.
            Vector2 force = new Vector2(speed * Mathf.Cos(direction), speed * Mathf.Sin(direction)); 
            rigid.velocity=force; 
            // str becomes 1, so paddle following and launching each happen once per ball.
            str += 1; 
//Spaceで始めるの消す
            spaceenter.color = new Color(255, 255, 255, 0); 
        }
        
        //制限時間を減らす、速さ制限
        if (str != 0 && end){
            countdown -= Time.deltaTime; 
            timeText.text = countdown.ToString("f2");
            Vector3 vc = rigid.velocity; 
            // Min and max are equal, so every frame the speed is forced to speed·√2, e.g. speed 5
            // gives about 7.07.
            var vm = Mathf.Clamp(vc.magnitude, speed * Mathf.Sqrt(2), speed * Mathf.Sqrt(2));
            //Clampは引き数をminとmaxの間にして返す関数
            rigid.velocity = vc.normalized * vm;
        }
//制限時間が0になった時
        if (countdown <= 0 && end){
            //2度呼ばれるのを防ぐ措置
            end = false;
            timeText.text = "0.00";
            //フィールドからの消滅
            Instantiate(DeleteEffect, transform.position, Quaternion.identity);
            // The ball is shrunk rather than destroyed, so this component is still there when the
            // delayed endp call runs.
            transform.localScale = new Vector3(0.01f, 0.01f, 0);
            Invoke("endp", 0.5f);
        }

        //時間減少の点滅
        if (countdown <= 10){
            // The timer flashes with a 1.5 s period: 9.2 % 1.5 = 0.2 turns it red and 8.5 % 1.5 =
            // 1.0 turns it black.
            if (countdown % 1.5f < 0.75f) 
            {
                timeText.color = Color.red;
            }
            if (countdown % 1.5f > 0.75f){
                timeText.color = Color.black;
            }
            //BGMの加速
            if (BGMup){BGMup =false; GameScript.BGM.pitch =1.2f;codo.Play();}
        }
        else {timeText.color = Color.black; codo.Stop();}

        //左ShiftとCを押しながらT押したら自分のゴールにワープする処理
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.C) && Input.GetKey(KeyCode.T)){
            // While LeftShift, C and T are held, even turns put the ball at local (0, 10, 0) and
            // odd turns at (0, -10, 0).
            Transform cor = transform;
            //上のプレイヤーなら
            if(GameScript.turn%2==0){
                cor.localPosition = new Vector3(0, 10, 0);
            }
            //下のプレイヤーなら
            if(GameScript.turn%2==1){
                cor.localPosition = new Vector3(0, -10, 0);
            }
            
        }

    } //0.523599 1.047198 1.570796 2.094395 
    //0.523599-1.047198 1.570796-2.094395
    //ランダム値の生成
    float radrand(){
        // p is drawn from [π/6, π/2], and values above π/3 gain π/6, giving 30°–60° or 90°–120°.
        // For example, 1.2 becomes 1.7236. The sine stays positive, so every launch moves upward.
        float p = Random.Range(0.5235988f,1.5707964f);
        if (p>1.0471976f){p += 0.5235988f;}
        return p;
    }

    //衝突イベント、第一引数に衝突した相手が入っている
    void OnCollisionEnter2D(Collision2D collision) { 
        // The ball is sent straight away from the paddle's centre at its current speed.
        if (collision.gameObject.CompareTag("Player")) { 
//ラケットの中心からぼーるの中心を引いて最短方向を見つける
                Vector3 position = collision.transform.position; 
                Vector3 normal = (transform.localPosition - position).normalized; 
                float magnitude = rigid.velocity.magnitude;
                rigid.velocity = normal * magnitude; 
        } 
    } 
    //消滅処理、初期位置に戻す
    void endp(){
        transform.position = new Vector3(0, 13, 0);
    }

    /// <summary>
    /// end is cleared once at time-out and gates the timer, the clamp, the trail and the time-out
    /// block.
    /// </summary>
    bool end = true;
    bool BGMup = true;
}
