using UnityEngine;

/// <summary>
/// The object is destroyed as soon as layer 0 is in a state named FinalScene. Its animator must
/// reach that state, or the object is never removed.
/// </summary>
public class DeleteEffect : MonoBehaviour
{
    //animator
    Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        //Animatorコンポーネントを入れる
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //アニメーションが合っているか確認
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("FinalScene"))
        {
            //アニメーション終了後にオブジェクトを削除する
            Destroy(gameObject);
        }
    }
}
