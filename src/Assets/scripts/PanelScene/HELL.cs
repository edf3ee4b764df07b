/*
 * Deals two hits to every living enemy at any distance: one after two seconds and another 0.2
 * seconds later. Each hit has its own bonus rule and its own setDame kind. The object then waits
 * half a second before removing itself, and it spins while not paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HELL : MonoBehaviour
{
    int DAME=5;
    int myN=1;
    
    GameSystem gs;
    DameSystem ds;
    int mode;
    float waittime;

    // Start is called before the first frame update
    void Start()
    {
        gs=GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds=GameObject.Find("MainSystem").GetComponent<DameSystem>();

        DAME=gs.rMaInfo(myN,3)*4+16;
        // Integer division drops the remainder. For example, a value of 2 and a rManaMAX() of 21
        // give 24+10 = 34.
        DAME+=gs.rManaMAX()/2;
        Color color=GetComponent<SpriteRenderer>().color;
        color.a=0.5f;
        GetComponent<SpriteRenderer>().color=color;
    }

    public void setN(int a){myN=a;}

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
        // Rotation is 20 degrees per second and stops while rWAIT() is nonzero, together with the
        // timers.
        transform.Rotate(0f,0f,Time.deltaTime*20);

        if(mode==0)
        {
            waittime+=Time.deltaTime;
            if(waittime>=2f)
            {
                waittime=0;
                mode=1;
                for(int i=0;i<99;i++)
                {
                    if(gs.rEnInfo(i,0)>0)
                    {
                        int dame=DAME;
                        // The first hit multiplies damage when slot 2 is 3. The second hit uses
                        // slot 2 equal to 5 and a different rSearch index.
                        if(gs.rEnInfo(i,2)==3)
                        {
                            if(gs.rSearch(7)==1)
                            {
                                dame=DAME*20/10;
                            }
                            else
                            {
                                dame=DAME*15/10;
                            }
                        }

                        gs.setEnInfo(gs.rEnInfo(i,0)-dame,i,0);
                        ds.setDame(dame,gs.rEnXY(i),2);
                    }
                }
            }
        }
        else if(mode==1)
        {
            waittime+=Time.deltaTime;
            if(waittime>=0.2f)
            {
                waittime=0;
                mode=2;
                for(int i=0;i<99;i++)
                {
                    // Slot 0 is checked again here, so enemies brought to zero by the first hit
                    // are skipped.
                    if(gs.rEnInfo(i,0)>0)
                    {
                        int dame=DAME;
                        if(gs.rEnInfo(i,2)==5)
                        {
                            if(gs.rSearch(9)==1)
                            {
                                dame=DAME*20/10;
                            }
                            else
                            {
                                dame=DAME*15/10;
                            }
                        }

                        gs.setEnInfo(gs.rEnInfo(i,0)-dame,i,0);
                        ds.setDame(dame,gs.rEnXY(i),1);
                    }
                }
            }
        }
        else if(mode==2)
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
