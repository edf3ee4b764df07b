/*
 * Hidden at scale 0 until a delay chosen from its object name has passed. It then jumps to scale 2
 * and shrinks to 0.2 over 0.45 s. It runs on every frame regardless of rWAIT().
 */
using UnityEngine;

public class SUGOI : MonoBehaviour
{
    private float waittime = 0; private int mode = 0; private float wait = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        transform.localScale = new Vector3(0f,0f,1f);
        // SUGOI0 to SUGOI4 wait 0 to 2 s in 0.5 s steps; any other name keeps the 0.5 s default.
        if(this.name == "SUGOI0"){ wait = 0;    }
        if(this.name == "SUGOI1"){ wait = 0.5f; }
        if(this.name == "SUGOI2"){ wait = 1.0f; }
        if(this.name == "SUGOI3"){ wait = 1.5f; }
        if(this.name == "SUGOI4"){ wait = 2.0f; }
    }

    // Update is called once per frame
    void Update()
    {
        if(mode == 0){
            waittime += Time.deltaTime;
            if(waittime >= wait){ mode = 1; waittime = 0; transform.localScale = new Vector3(2f,2f,1f); }
        }else if(mode == 1){
            waittime += Time.deltaTime*4;
            if(waittime > 1.8f){ waittime = 1.8f; }
            transform.localScale = new Vector3(2f-waittime,2f-waittime,1f);
            // Removes only this script, so the object stays visible at scale 0.2.
            if(waittime >= 1.8f){ Destroy(GetComponent<SUGOI>()); }
        }
    }
}
