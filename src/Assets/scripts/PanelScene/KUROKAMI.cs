/*
 * Appears above a randomly chosen living enemy and, after half a second, damages every living
 * enemy in a small circle near that spot. Damage adds rKHP() on top of the rMaInfo scaling, and no
 * per-enemy bonus applies. The object removes itself 0.2 seconds after the hit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KUROKAMI : MonoBehaviour
{
    int DAME=24;
    int myN=1;
    
    int TAGE;
    GameSystem gs;
    DameSystem ds;
    int mode;
    float waittime;

    // Start is called before the first frame update
    void Start()
    {
        gs=GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds=GameObject.Find("MainSystem").GetComponent<DameSystem>();

        DAME=gs.rMaInfo(myN,3)*4+20;
        // For example, a value of 2 and an rKHP() of 3 give 28+15 = 43.
        DAME+=gs.rKHP()*5;

        int alive=0,pick;
        for(int i=0;i<99;i++)
        {
            if(gs.rEnInfo(i,0)>0)
            {
                alive++;
            }
        }
        // The integer Random.Range gives 1 to alive, and the loop takes the pick-th living index.
        // If none are alive, TAGE stays 0.
        pick=Random.Range(1,alive+1);
        for(int i=0;i<99;i++)
        {
            if(gs.rEnInfo(i,0)>0)
            {
                pick--;
                if(pick<=0)
                {
                    TAGE=i;
                    break;
                }
            }
        }

        // Placed 23 units above the target.
        this.transform.position=new Vector3(gs.rEnXY(TAGE).x,gs.rEnXY(TAGE).y+23,0);
    }

    public void setN(int a){myN=a;}

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
           if(mode==0)
           {
                waittime+=Time.deltaTime;
                if(waittime>=0.5f)
                {
                    waittime=0;
                    mode=1;

                    int HOWi=18;
                    // The circle's centre is 26 below the object, which puts it 3 units below the
                    // target's position at spawn.
                    Vector2 enemyPos=new Vector2(transform.position.x,transform.position.y-26);
                    for(int i=0;i<99;i++)
                    {
                        if(gs.rEnInfo(i,0)>0)
                        {
                            // Any living enemy within 18 units is hit, not just TAGE, and the
                            // target's survival is not rechecked before the hit.
                            if(Mathf.Abs((gs.rEnXY(i)-enemyPos).magnitude)<HOWi)
                            {
                                gs.setEnInfo(gs.rEnInfo(i,0)-DAME,i,0);
                                ds.setDame(DAME,gs.rEnXY(i),4);
                            }
                        }
                    }
                    gs.playSE(1);
                }
           }
           else
           {
              waittime+=Time.deltaTime;
              if(waittime>=0.2f)
              {
                waittime=0;
                Destroy(this.gameObject); 
              }
           }
        }
    }
}
