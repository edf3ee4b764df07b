/*
 * A sprite that rises at 20 units per second from y = -80 and fades in over one second. It then
 * damages, every 0.3 s, each living enemy whose y is within 5 units of its own. After 17 such
 * ticks it fades out over one second and destroys itself. Movement and timers halt while rWAIT()
 * is non-zero.
 */
using UnityEngine;

public class INAMITI : MonoBehaviour
{
    private GameSystem gs; private DameSystem ds; private SpriteRenderer mySR;
    private int DAME = 5;
    private float waittime = 0; private int mode = 0; private int count = 0;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds = GameObject.Find("MainSystem").GetComponent<DameSystem>();
        mySR = GetComponent<SpriteRenderer>();
        // DAME is recomputed from rMutiLv() here and again before every tick, so a level change
        // applies from the next tick.
        DAME = gs.rMutiLv() * 5;
        Color SRC = mySR.color;
        SRC.a = 0f;
        mySR.color = SRC;
        transform.position = new Vector3(transform.position.x, -80, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if(gs.rWAIT() == 0){
            transform.Translate(0,Time.deltaTime*20,0);
            if(mode == 0){
                waittime += Time.deltaTime; if(waittime > 1f){ waittime = 1f; }
                Color SRC = mySR.color;
                SRC.a = waittime;
                mySR.color = SRC;
                if(waittime >= 1f){
                    waittime = 0; mode = 1;
                }
            }else if(mode == 1){
                waittime += Time.deltaTime;
                if(waittime >= 0.3f){
                    waittime = 0;
                    DAME = gs.rMutiLv() * 5;
                    // Scans all 99 enemy slots; a slot takes part only while its field 0, the hit
                    // points that EnA writes, is above 0.
                    for(int i=0; i<99; i++){
                        if(gs.rEnInfo(i,0) > 0){
                            if(gs.rEnXY(i).y >= transform.position.y-5 && gs.rEnXY(i).y <= transform.position.y+5)
                            {
                                int dame = DAME;
                                // Type 4 enemies take more damage. At level 3, DAME is 15, so they
                                // take 15*30/10 = 45 when rSearch(8) is 1 and 30 otherwise.
                                if(gs.rEnInfo(i,2) == 4)
                                {
                                    if(gs.rSearch(8) == 1){
                                        dame = DAME*30/10;
                                    }else{
                                        dame = DAME*20/10;
                                    }
                                }
                                gs.setEnInfo(gs.rEnInfo(i,0) - dame,i,0);
                                ds.setDame(dame,gs.rEnXY(i),3);
                            }
                        }
                    }
                    // The 17th tick comes about 5.1 s after the fade-in ends. The sound plays once
                    // per tick even when no enemy was in the band.
                    count++; if(count >= 17){ mode = 2; }
                    gs.playSE(2);
                }
            }else if(mode == 2){
                waittime += Time.deltaTime; if(waittime > 1f){ waittime = 1f; }
                Color SRC = mySR.color;
                SRC.a = 1f-waittime;
                mySR.color = SRC;
                if(waittime >= 1f){
                    waittime = 0;
                    Destroy(gameObject);
                }
            }
        }
    }
}
