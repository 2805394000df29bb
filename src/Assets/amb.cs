using UnityEngine;

public class amb : MonoBehaviour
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

    void OnCollisionEnter2D(Collision2D collision)
    {
        // A ball hitting this object is destroyed and ends the whole game. booder, by contrast,
        // only ends the turn.
        if (collision.gameObject.tag == "ball")
        {
            Destroy(collision.gameObject);
            GameScript.gameend();
        }
    }
}
