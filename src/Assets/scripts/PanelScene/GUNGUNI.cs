/*
 * Strikes one living enemy, the highest index found, once after half a second and then removes
 * itself. Damage grows with rMaInfo(myN,3), but it becomes 9999 when the target's slot 3 is
 * positive. BURIZA and KOUSOKU in this document raise that slot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GUNGUNI : MonoBehaviour
{
    int DAME=100;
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

        // With a value of 3, this gives 3*100/10+100 = 130.
        DAME=gs.rMaInfo(myN,3)*DAME/10+DAME;

        // Scans downward from index 99. If no slot 0 is positive, TAGE stays 0.
        for(int i=99;i>=0;i--)
        {
            if(gs.rEnInfo(i,0)>0)
            {
                TAGE=i;
                break;
            }
        }
        if(gs.rEnInfo(TAGE,3)>0)
        {
            DAME=9999;
        }
        this.transform.position=new Vector3(gs.rEnXY(TAGE).x,gs.rEnXY(TAGE).y+26,0);
    }

    public void setN(int a){myN=a;}

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
         // If the target's slot 0 drops to zero or less before or after the strike, the else
         // branch removes the object after waittime reaches 0.5, continuing from whatever time has
         // already built up.
         if(gs.rEnInfo(TAGE,0)>0)
         {
           if(mode==0)
           {
                waittime+=Time.deltaTime;
                if(waittime>=0.5f)
                {
                    waittime=0;
                    mode=1;

                    gs.setEnInfo(gs.rEnInfo(TAGE,0)-DAME,TAGE,0);
                    ds.setDame(DAME,gs.rEnXY(TAGE),1);
                    gs.playSE(17);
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
