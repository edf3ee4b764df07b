/*
 * Drops onto a randomly chosen living enemy and, after half a second, strikes only that enemy,
 * doubling or tripling damage when its slot 2 is 4. The object removes itself 0.2 seconds after
 * the strike. If the target stops being alive, it is removed after half a second instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SANDAB : MonoBehaviour
{
    int DAME=150;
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

        // For example, a value of 1 gives 1*30+150 = 180.
        DAME=gs.rMaInfo(myN,3)*30+150;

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

        // Placed 26 units above the target. The object does not move afterward.
        this.transform.position=new Vector3(gs.rEnXY(TAGE).x,gs.rEnXY(TAGE).y+26,0);
    }

    public void setN(int a){myN=a;}

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
         if(gs.rEnInfo(TAGE,0)>0)
         {
           if(mode==0)
           {
                waittime+=Time.deltaTime;
                if(waittime>=0.5f)
                {
                    waittime=0;
                    mode=1;
                    // With DAME 180, this gives 540 when rSearch(8) is 1 and 360 otherwise. The
                    // change is made in place, but the strike runs only once.
                    if(gs.rEnInfo(TAGE,2)==4)
                    {
                        if(gs.rSearch(8)==1)
                        {
                            DAME=DAME*30/10;
                        }
                        else
                        {
                            DAME=DAME*20/10;
                        }
                    }

                    gs.setEnInfo(gs.rEnInfo(TAGE,0)-DAME,TAGE,0);
                    ds.setDame(DAME,gs.rEnXY(TAGE),3);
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
         else
         {
            // This shares waittime with the strike timer, so time already counted carries over.
            waittime+=Time.deltaTime;
            if(waittime>=0.5f)
            {
                waittime=0;
                Destroy(this.gameObject);
            }
         }
        }
    }
}
