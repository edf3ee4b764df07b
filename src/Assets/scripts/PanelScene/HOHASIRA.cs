/*
 * Flies to the living enemy with the smallest y, then deals one large area hit around the landing
 * point and removes itself. It follows BURIZA's flight-and-hit sequence but uses a larger radius
 * and scale, a stronger base, a bonus for slot 2 equal to 3, and no slot 3 increase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HOHASIRA : MonoBehaviour
{
    int DAME=20;
    int SPEED=350;
    int myN=1;
    int Hani=18;
    
    int TAGE;
    GameSystem gs;
    DameSystem ds;
    Animator anime;
    int mode;
    float waittime;

    float Xg;
    float Yg;

    // Start is called before the first frame update
    void Start()
    {
        gs=GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds=GameObject.Find("MainSystem").GetComponent<DameSystem>();
        anime = GetComponent<Animator>();
        
        // For example, a value of 2 gives 2*10+16 = 36.
        DAME=gs.rMaInfo(myN,3)*10+16;


        // Only enemies with y under 120 qualify, and a strict less-than keeps the lower index on a
        // tie. If none qualify, TAGE stays 0.
        float minY=120;
        for(int i=0;i<99;i++)
        {
            if(gs.rEnInfo(i,0)>0 && gs.rEnXY(i).y<minY)
            {
                minY=gs.rEnXY(i).y;
                TAGE=i;
            }
        }

        // The goal is taken once, so later enemy movement does not change where the projectile
        // lands.
        Xg=gs.rEnXY(TAGE).x;
        Yg=gs.rEnXY(TAGE).y;

        // The radius becomes 42 while the sprite is scaled to 3.
        Hani+=24;
        transform.localScale=new Vector3(3,3,1);
    }

    public void setN(int a){myN=a;}
    
    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
        if(mode==0)
        {
            float dx=Xg-this.transform.position.x;
            float dy=Yg-this.transform.position.y;
            Vector2 dir=new Vector2(dx,dy);
            this.transform.Translate(dir.normalized*SPEED*Time.deltaTime);
            // Arrival means being within 5 units of the goal on both axes, which starts the
            // animation and a half-second delay before the hit.
            if(Xg+5>=this.transform.position.x && Xg-5<=this.transform.position.x && Yg+5>=this.transform.position.y && Yg-5<=this.transform.position.y)
            {
                mode=1;
                anime.SetBool("S",true);
            }
        }
        else if(mode==1)
        {
            waittime+=Time.deltaTime;
            if(waittime>=0.5f)
            {
                waittime=0;
                mode=2;
                Vector2 enemyPos=transform.position;
                for(int i=0;i<99;i++)
                {
                    if(gs.rEnInfo(i,0)>0)
                    {
                        if(Mathf.Abs((gs.rEnXY(i)-enemyPos).magnitude)<Hani)
                        {
                            int dame=DAME;
                            if(gs.rEnInfo(i,2)==3)
                            {
                                if(gs.rSearch(7)==1)
                                {
                                    dame=DAME*20/10;
                                }
                                else
                                {
                                    // For example, with DAME 36 the 1.5 case gives 540/10 = 54,
                                    // and the 2.0 case gives 72.
                                    dame=DAME*15/10;
                                }
                            }

                            gs.setEnInfo(gs.rEnInfo(i,0)-dame,i,0);
                            ds.setDame(dame,gs.rEnXY(i),2);
                        }
                    }
                }
                gs.playSE(7);
            }
        }
        else
        {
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
