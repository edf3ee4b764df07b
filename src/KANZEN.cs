/*
 * A stamp effect that shrinks from scale 2 to 0.4 in 0.4 s, holds for 2 s, then fades out over 0.5
 * s and destroys itself. All phases pause while rWAIT() is non-zero.
 */
using UnityEngine;

public class KANZEN : MonoBehaviour
{
    private GameSystem gs; private SpriteRenderer mySR;
    private int mode = 0;
    private float waittime = 0;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        mySR = GetComponent<SpriteRenderer>();
        transform.localScale = new Vector3(2f,2f,1);
    }

    // Update is called once per frame
    void Update()
    {
        if(gs.rWAIT() == 0){
            if(mode == 0){
                waittime += Time.deltaTime*4;
                // Clamping to 1.6 makes the final scale exactly 0.4 even when a long frame
                // overshoots.
                if(waittime > 1.6f){ waittime = 1.6f; }
                transform.localScale = new Vector3(2f-waittime,2f-waittime,1);
                if(waittime >= 1.6f){ mode = 1; waittime = 0; }
            }else if(mode == 1){
                waittime += Time.deltaTime;
                if(waittime >= 2f){ mode = 2; waittime = 0; }
            }else{
                waittime += Time.deltaTime*2;
                // Clamping keeps alpha at 0 instead of going negative on the last frame.
                if(waittime > 1f){ waittime = 1f; }
                Color SRC = mySR.color;
                SRC.a = 1f-waittime;
                mySR.color = SRC;
                if(waittime >= 1f){ Destroy(gameObject); }
            }
        }
    }
}
