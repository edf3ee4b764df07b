/*
 * Shows sprite st[myN] and slides it left from x = 626 at 800 units per second, stopping at x =
 * 126. It then holds for 2 s, fades out over 0.5 s and destroys itself, pausing while rWAIT() is
 * non-zero. setN must run before Start, since Start picks the sprite.
 */
using UnityEngine;

public class NAMEu : MonoBehaviour
{
		private GameSystem gs; private SpriteRenderer mySR;
    private int mode = 0;
    private float waittime = 0;
    int myN=0;
    public Sprite[] st;
    void Start()
    {
    		gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
				mySR = GetComponent<SpriteRenderer>();
        transform.position = new Vector3(626,-93,0);
        mySR.sprite = st[myN];
    }
    public void setN(int a){
        myN = a;
    }
    // Update is called once per frame
    void Update()
    {
    		if(gs.rWAIT() == 0){
            if(mode == 0){
                transform.position = new Vector3(transform.position.x-Time.deltaTime*800,-93,0);
                // x is snapped back to 126 so an overshoot from a long frame never shows; the
                // 500-unit slide takes about 0.63 s.
                if(transform.position.x < 126){
                    mode = 1;
                    transform.position = new Vector3(126,-93,0);
                }
            }else if(mode == 1){
                waittime += Time.deltaTime;
                if(waittime >= 2f){
                    waittime = 0;
                    mode = 2;
                }
            }else{
                waittime += Time.deltaTime*2;
                // Clamping leaves alpha at exactly 0 on the final frame before destruction.
                if(waittime > 1f){ waittime = 1f; }
                Color SRC = mySR.color;
                SRC.a = 1f-waittime;
                mySR.color = SRC;
                if(waittime >= 1f){
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
