/*
 * Moves a horizontal bar left and right with the arrow or A/D keys. Each held key moves it by
 * speed units per Update through Rigidbody2D.MovePosition, clamped so the bar's ends stay within x
 * ±7.5. A collision with a ball-tagged object plays a short animation and sound.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    public float speed;
    private AudioSource audioSource;
    Animator anim;//プレイヤーのアニメーターの調整

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        anim = this.gameObject.GetComponent<Animator>();//アニメーターの調整
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            Vector3 temp = transform.position;
            temp.x += speed;
            // The limit shrinks as the bar grows: scale 5 lets the centre reach x 5, and scale 5.5
            // only 4.75.
            float n = 7.5f - transform.localScale.x/2;//この値が壁
            if (n < temp.x)
            {
                temp.x = n;
            }
            GetComponent<Rigidbody2D>().MovePosition(temp);
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            Vector3 temp = transform.position;
            temp.x -= speed;
            // Mirror of the right-hand clamp: scale 5 stops the centre at x -5.
            float n = -7.5f + transform.localScale.x / 2;
            if (n > temp.x)
            {
                temp.x = n;
            }
            GetComponent<Rigidbody2D>().MovePosition(temp);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            anim.SetBool("setbool", true);//アニメーションの再生用ブール値変更
            audioSource.Play();
            // The flag is cleared 0.1 s later on scaled time so the next hit can trigger the
            // animation again.
            Invoke("boolfalse", 0.1f);
        }
    }
    void boolfalse()
    {
        anim.SetBool("setbool", false);//アニメーションの再生用をfalseに戻す
    }
}
