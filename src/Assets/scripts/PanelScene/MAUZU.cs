/*
 * Lands on the first living enemy and spins in place while dealing two area hits. The first comes
 * after half a second with radius 30, and the second comes 0.3 seconds later with radius 18, or 24
 * at higher power. The object removes itself half a second after that. Each hit has its own slot 2
 * bonus and setDame kind, and there is no sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MAUZU : MonoBehaviour
{
    int DAME=27;
    int myN=1;
    /// <summary>
    /// Start adds 12, so the first hit uses radius 30.
    /// </summary>
    int Hani=18;
    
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

        // For example, a value of 2 gives 2*12+22 = 46.
        DAME=gs.rMaInfo(myN,3)*12+22;

        // Takes the lowest living index. If none is alive, TAGE stays 0. The object is placed only
        // once, so it stays put even if the enemy moves.
        for(int i=0;i<99;i++)
        {
            if(gs.rEnInfo(i,0)>0)
            {
                TAGE=i;
                break;
            }
        }
        
        transform.position=new Vector3(gs.rEnXY(TAGE).x,gs.rEnXY(TAGE).y,0);

        Hani+=12;
        transform.localScale=new Vector3(2,2,1);
    }

    public void setN(int a){myN=a;}

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
        // Spins 30 degrees per second while not paused.
        transform.Rotate(0f,0f,Time.deltaTime*30);

        if(mode==0)
        {
            waittime+=Time.deltaTime;
            if(waittime>=0.5f)
            {
                waittime=0;
                mode=1;
                Vector2 enemyPos=transform.position;
                for(int i=0;i<99;i++)
                {
                    if(gs.rEnInfo(i,0)>0)
                    {
                        if(Mathf.Abs((gs.rEnXY(i)-enemyPos).magnitude)<Hani)
                        {
                            int dame=DAME;
                            if(gs.rEnInfo(i,2)==2)
                            {
                                if(gs.rSearch(6)==1)
                                {
                                    dame=DAME*20/10;
                                }
                                else
                                {
                                    dame=DAME*15/10;
                                }
                            }

                            gs.setEnInfo(gs.rEnInfo(i,0)-dame,i,0);
                            ds.setDame(dame,gs.rEnXY(i),0);
                        }
                    }
                }
            }
        }
        else if(mode==1)
        {
            waittime+=Time.deltaTime;
            if(waittime>=0.3f)
            {
                waittime=0;
                mode=2;
                int HOWi=18;
                // When rMaInfo(myN,3) is 5 or more, the second radius grows to 24 and the sprite
                // shrinks from 2 to 1.5.
                if(gs.rMaInfo(myN,3)>=5)
                {
                    HOWi+=6;
                    transform.localScale=new Vector3(1.5f,1.5f,1);
                }
                Vector2 enemyPos=transform.position;
                for(int i=0;i<99;i++)
                {
                    // Slot 0 is read again, so enemies already brought to zero by the first hit
                    // are skipped.
                    if(gs.rEnInfo(i,0)>0)
                    {
                        if(Mathf.Abs((gs.rEnXY(i)-enemyPos).magnitude)<HOWi)
                        {
                            int dame=DAME;
                            // Unlike the first hit, this bonus does not depend on rSearch. With
                            // DAME 46 it gives 690/10 = 69.
                            if(gs.rEnInfo(i,2)==3)
                            {
                                dame=DAME*15/10;
                            }

                            gs.setEnInfo(gs.rEnInfo(i,0)-dame,i,0);
                            ds.setDame(dame,gs.rEnXY(i),2);
                        }
                    }
                }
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
