/*
 * Falls from 160 units left of and 300 above a random landing spot at 400 units per second. On
 * landing it starts the "S" animation and sound 5. It damages every living enemy within 32 units
 * once, 0.2 s after landing, and destroys itself 0.3 s later. Damage equals rManaMAX(), read at
 * spawn.
 */
using UnityEngine;

public class METEO : MonoBehaviour
{
    private GameSystem gs; private DameSystem ds; private Animator anime;
    private int SPEED = 400,DAME = 20,mode = 0;
    private float waittime = 0;
    private int Xs,Ys;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds = GameObject.Find("MainSystem").GetComponent<DameSystem>();
        anime = GetComponent<Animator>();
        DAME = gs.rManaMAX();
        // The int overload of Random.Range excludes the maximum, so the landing x is -90..-52 and
        // y is -60..80.
        Xs = Random.Range(-90,-51);
        Ys = Random.Range(-60,81);
        transform.position = new Vector3(Xs-160,Ys+300,0);
        transform.localScale = new Vector3(1.5f,1.5f,1);
    }

    // Update is called once per frame
    void Update()
    {
        if(gs.rWAIT() == 0){
            if(mode == 0){
                float X = Xs - transform.position.x;
                float Y = Ys - transform.position.y;
                Vector2 DIRE = new Vector2(X,Y);
                transform.Translate(DIRE.normalized * SPEED *Time.deltaTime);
                // Landing needs the position to be within 1 unit of the target on both axes.
                if(Xs+1>=transform.position.x && Xs-1<=transform.position.x && Ys+1>=transform.position.y && Ys-1<=transform.position.y){
                    mode = 1; anime.SetBool("S",true); gs.playSE(5);
                }
            }else if(mode == 1){
                waittime += Time.deltaTime;
                if(waittime >= 0.2f){
                    waittime = 0;
                    // mode moves to 2 before the damage loop, so the blast is applied exactly
                    // once.
                    mode = 2;
                    int Hani = 32;
                    Vector2 mPos = transform.position;
                    for(int i=0; i<99; i++){
                        if(gs.rEnInfo(i,0) > 0){
                            if(Mathf.Abs((gs.rEnXY(i)-mPos).magnitude) < Hani){
                                gs.setEnInfo(gs.rEnInfo(i,0) - DAME,i,0);
                                ds.setDame(DAME,gs.rEnXY(i),4);
                            }
                        }
                    }
                }
            }else{
                waittime += Time.deltaTime;
                if(waittime >= 0.3f){
                    waittime = 0;
                    Destroy(gameObject);
                }
            }
        }
    }
}
