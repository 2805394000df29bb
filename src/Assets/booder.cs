using UnityEngine;

public class booder : MonoBehaviour
{
    //Mainオブジェクトの取得用
    public GameObject Mane;
    //ゲームの進行
    public GameManager GameScript;

    // Start is called before the first frame update
    void Start()
    {
        // This needs a scene object named "GameObject" that carries a GameManager.
        Mane = GameObject.Find("GameObject");
        GameScript = Mane.GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

//衝突イベント
    void OnCollisionEnter2D(Collision2D collision)
    {
//衝突相手がボールなら
        if (collision.gameObject.tag == "ball")
        {
            // Unity applies Destroy at the end of the frame, so the ball still exists while
            // turnend runs.
            Destroy(collision.gameObject);
            GameScript.turnend();
        }
    }
}
