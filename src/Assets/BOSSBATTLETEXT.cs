using UnityEngine;

public class BOSSBATTLETEXT : MonoBehaviour
{
    //BOSSbattleの位置
    Transform position;
    float x = 25;

    // Start is called before the first frame update
    void Start()
    {
        position = transform;
    }

    // Update is called once per frame
    void Update()
    {
        position.localPosition = new Vector3(x, 1, 1);
        x -= 0.125f;
        if (x < -25){Destroy(gameObject);}
    }
}
