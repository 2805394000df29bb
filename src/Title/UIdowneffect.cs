/*
 * On each enable, slides the object from local y 1000 down to 0 by 50 per frame, taking twenty
 * frames.
 */
using UnityEngine;

public class UIdowneffect : MonoBehaviour
{
    public float y=1000;
    private void OnEnable() {
        y=1000;
        transform.localPosition=new Vector3(0,y,0);
    }
    // Update is called once per frame
    void Update()
    {
        if(y>0){
        y-=50;
        transform.localPosition=new Vector3(0,y,0);
        }
        
    }
}
