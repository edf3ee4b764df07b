/*
 * Picks a random living enemy and appears at that enemy's position, without following it
 * afterwards. It then pulses: the scale grows from 1 to about 2 over one second and every living
 * enemy within 54 units of a point 26 below its centre is damaged. It then shrinks back over the
 * same time. It destroys itself on the fifth damage pass, and all timing pauses while rWAIT() is
 * non-zero.
 */
using UnityEngine;

public class MANOKEKKAI : MonoBehaviour
{
    private GameSystem gs; private DameSystem ds;
    private int DAME = 5,mode = 0;
    private float waittime = 0; private int count = 0;
    private int TAGE = 0;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds = GameObject.Find("MainSystem").GetComponent<DameSystem>();
        // Damage is 30 per unit of rMaInfo(0,3); a value of 4 gives 120.
        DAME = gs.rMaInfo(0,3) * 30;
        int kazu = 0;
        for(int i=0; i<99; i++){
            if(gs.rEnInfo(i,0) > 0){
                kazu++;
            }
        }
        // This uses the same rank-based pick as the homing projectile. With no living enemy, TAGE
        // stays 0 and the effect spawns at slot 0's stored position.
        int te = UnityEngine.Random.Range(1, kazu+1);
        for(int i=0; i<99; i++){
            if(gs.rEnInfo(i,0) > 0){
                te--;
                if(te <= 0){
                    TAGE = i;
                    break;
                }
            }
        }
        transform.position = new Vector3(gs.rEnXY(TAGE).x,gs.rEnXY(TAGE).y,0);
    }

    // Update is called once per frame
    void Update()
    {
        if(gs.rWAIT() == 0){
            if(mode == 0){
                waittime += Time.deltaTime;
                transform.localScale = new Vector3(1.0f+waittime,1.0f+waittime,1);
                // waittime may overshoot 1 a little; the shrink phase counts that same value back
                // down to 0, so each pulse lasts about two seconds.
                if(waittime >= 1.0f){
                    mode = 1;
                    int Hani = 54;
                    Vector2 mPos = new Vector2(transform.position.x,transform.position.y-26);
                    for(int i=0; i<99; i++){
                        if(gs.rEnInfo(i,0) > 0){
                            if(Mathf.Abs((gs.rEnXY(i)-mPos).magnitude) < Hani){
                                int dame = DAME;
                                // Type 2 enemies take more damage: a base of 120 becomes 240 when
                                // rSearch(6) is 1 and 180 otherwise.
                                if(gs.rEnInfo(i,2) == 2)
                                {
                                    if(gs.rSearch(6) == 1){
                                        dame = DAME*20/10;
                                    }else{
                                        dame = DAME*15/10;
                                    }
                                }
                                gs.setEnInfo(gs.rEnInfo(i,0) - dame,i,0);
                                ds.setDame(dame,gs.rEnXY(i),0);
                            }
                        }
                    }
                    // count is checked right after the damage pass, so the fifth pass destroys the
                    // object at full size, before any shrink.
                    count++; if(count >= 5){ Destroy(gameObject); }
                }
            }else{
                waittime -= Time.deltaTime;
                transform.localScale = new Vector3(1.0f+waittime,1.0f+waittime,1);
                if(waittime <= 0){
                    mode = 0;
                }
            }
        }
    }
}
