/*
 * Boss with 5 HP. Start plays an intro sound and starts the BGM after 5 s, while Update fills the
 * HP slider. Each ball hit plays a sound, lowers HP, updates the slider and adds 10 s to the
 * ball's timer. After 0.5 s it runs the wave method whose name matches the new HP. At 0 HP it
 * vanishes and calls GameManager.Clear one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemy5 : MonoBehaviour
{
    public int HP=5;
    public GameObject enemy, enemy1, enemy2,enemy3, SE, attackse;
    public AudioSource BGM;
    public GameObject DeleteEffect;
    GameObject ball;
    Ball ballscript;
    float HPset;
    public Slider HPbar;
    public bool HPsetting = true;
    
    //Mainオブジェクトの取得用
    GameObject Mane;
    //ゲームの進行
    GameManager GameScript;


    // Start is called before the first frame update
    void Start()
    {
        Instantiate(SE,new Vector3(-1.5f,2,0), Quaternion.identity);
        BGM = GetComponent<AudioSource>();
        Invoke("BGMstart",5.0f);

        Mane = GameObject.Find("GameObject");
        GameScript = Mane.GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (HPsetting)
        {
            // At 0.003 per frame, the slider takes about 334 frames to fill.
            HPset += 0.003f;
            HPbar.value = HPset;
            if (HPset >= 1)
            {
                HPsetting = false;
            }
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
      {
        if (collision.gameObject.tag == "ball")
        {
            Instantiate(attackse,new Vector3(-1.5f,2,0), Quaternion.identity);

            HP -= 1;
            // One hit is worth 0.2 of the slider, e.g. HP 3 shows 0.6.
            HPbar.value = HP * 0.2f;
            ball = collision.gameObject;
            ballscript = ball.GetComponent<Ball>();
            ballscript.countdown += 10;

            // The method is chosen by its name string, e.g. HP 3 invokes HP3, so only HP4 to HP1
            // can run.
            if (HP <= 0)
            {
                DeleteEffect1();
            }
            else
                Invoke("HP" + HP.ToString(), 0.5f);
        }
    }
        void Clear(){
            GameScript.Clear();
        }

      void BGMstart()
      {
        BGM.Play();
      }

      void HP4()
      {
            // The boss moves +3 here, −6 in HP3, +3 in HP2 and 0 in HP1, ending where it started.
            transform.Translate(0,3,0);
        for (int i=0;i<3;i++)
        {
                Instantiate(enemy,new Vector3(-1.5f,i+2,0), Quaternion.identity);
        }
        for (int i = 0; i < 3; i++)
        {
                Instantiate(enemy, new Vector3(1.5f, i + 2, 0), Quaternion.identity);
        }
      }
      void HP3()
      {
            transform.Translate(0, -6, 0);
            for (int i=0;i<2;i++)
        {
                for(int j = 0; j < 2; j++)
                {
                    // Spawns four enemy3 at the corners (±4, ±4).
                    Instantiate(enemy3, new Vector3(i * 8 -4, j * 8 - 4), Quaternion.identity);
                }
        }
      }
      void HP2()
      {
        for (int i=0;i<2;i++)
        {
                // Spawns four enemy1 in a cross at (0, ±2) and (±2, 0).
                Instantiate(enemy1, new Vector3(0, i * 4 - 2, 0), Quaternion.identity);
                Instantiate(enemy1, new Vector3(i*4-2, 0, 0), Quaternion.identity);
        }
            transform.Translate(0, 3, 0);
      }
      void HP1()
      {
        for (int i=0;i<2;i++)
        {
                for (int j = 0; j < 2; j++)
                {
                    // Spawns four enemy2 at the corners (±2, ±2).
                    Instantiate(enemy2, new Vector3(i * 4 - 2, j * 4 - 2), Quaternion.identity);
                }
        }
            transform.Translate(0, 0, 0);
      }

      void DeleteEffect1()
      {

         //消滅エフェクトを生成する
         Instantiate(DeleteEffect, new Vector3(0,0,0), Quaternion.identity);
         transform.localScale = new Vector3(0f, 0f, 0f);
         // The boss is scaled to zero rather than destroyed, so Clear can still be invoked on it.
         Invoke("Clear",1);
        }
}
