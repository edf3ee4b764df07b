/*
 * A projectile that picks one living enemy at random in Start and homes on it at 200 units per
 * second. On reaching it, it subtracts DAME from that enemy's field 0, reports the amount to
 * DameSystem and destroys itself. If the target's field 0 drops to 0 or below before arrival, it
 * vanishes without effect.
 */
using UnityEngine;

public class KAENDAN : MonoBehaviour
{
    private GameSystem gs; private DameSystem ds;
    private int SPEED = 200,DAME = 5;
    private int TAGE = 0;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds = GameObject.Find("MainSystem").GetComponent<DameSystem>();
        int kazu = 0;
        for(int i=0; i<99; i++){
            if(gs.rEnInfo(i,0) > 0){
                kazu++;
            }
        }
        // The int overload of Random.Range excludes the maximum, so te is 1..kazu and the next
        // loop stops at the te-th living slot; with kazu 3 and te 2 it picks the second one. With
        // no living enemy, te is 1, no slot matches and TAGE stays 0.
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
    }
    /// <summary>
    /// Sets the base damage; Start does not overwrite it, so it may be called at any time before
    /// the hit.
    /// </summary>
    public void setN(int a){
        DAME = a;
    }
    // Update is called once per frame
    void Update()
    {
        if(gs.rWAIT() == 0){
            if(gs.rEnInfo(TAGE,0)>0){
                float X = gs.rEnXY(TAGE).x - transform.position.x;
                float Y = gs.rEnXY(TAGE).y - transform.position.y;
                Vector2 DIRE = new Vector2(X, Y);
                transform.Translate(DIRE.normalized * SPEED *Time.deltaTime);
                // A hit counts once the projectile is inside a 5-unit box around the target's
                // stored position.
                if(gs.rEnXY(TAGE).x+5>=transform.position.x && gs.rEnXY(TAGE).x-5<=transform.position.x && gs.rEnXY(TAGE).y+5>=transform.position.y && gs.rEnXY(TAGE).y-5<=transform.position.y){
                    if(gs.rEnInfo(TAGE,2) == 3)
                    {
                        if(gs.rSearch(7) == 1){
                            // Type 3 enemies take double damage when rSearch(7) is 1, else one and
                            // a half times; a base of 5 gives 10 or 7, because integer division
                            // rounds down.
                            DAME = DAME*20/10;
                        }else{
                            DAME = DAME*15/10;
                        }
                    }
                    gs.setEnInfo(gs.rEnInfo(TAGE,0) - DAME,TAGE,0);
                    ds.setDame(DAME,gs.rEnXY(TAGE),2);
                    gs.playSE(13);
                    Destroy(gameObject);
                }
            }else{
                Destroy(gameObject);
            }
        }
    }
}
