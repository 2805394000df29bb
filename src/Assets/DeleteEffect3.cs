using UnityEngine;

public class DeleteEffect3 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke is called by name, so DE must keep this exact name for the 2 s removal to happen.
        Invoke("DE",2.0f);
    }

    void DE()
    {
            //2秒後にオブジェクトを削除する
            Destroy(gameObject);
    }
}
