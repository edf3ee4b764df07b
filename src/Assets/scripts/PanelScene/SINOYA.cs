/*
 * Homes in on the living enemy with the lowest slot 0 value, re-reading its position each frame,
 * and hits only that enemy on contact before removing itself. If the target stops being alive
 * first, the object is removed at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SINOYA : MonoBehaviour
{
    int DAME=16;
    int SPEED=400;
    int myN=1;
    
    int TAGE;
    GameSystem gs;
    DameSystem ds;

    // Start is called before the first frame update
    void Start()
    {
        gs=GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds=GameObject.Find("MainSystem").GetComponent<DameSystem>();
        
        // For example, a value of 2 gives 2*15+13 = 43.
        DAME=gs.rMaInfo(myN,3)*15+13;

        // Only slot 0 values above 0 and below 100000 qualify. The strict less-than keeps the
        // lower index on a tie. If none qualify, TAGE stays 0.
        int minHP=100000;
        for(int i=0;i<99;i++)
        {
            if(gs.rEnInfo(i,0)>0 && gs.rEnInfo(i,0)<minHP)
            {
                minHP=gs.rEnInfo(i,0);
                TAGE=i;
            }
        }
    }

    public void setN(int a){myN=a;}

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
         if(gs.rEnInfo(TAGE,0)>0)
         {
            float dx=gs.rEnXY(TAGE).x-this.transform.position.x;
            float dy=gs.rEnXY(TAGE).y-this.transform.position.y;
            Vector2 dir=new Vector2(dx,dy);
            this.transform.Translate(dir.normalized*SPEED*Time.deltaTime);
            // Contact means being within 5 units of the target's current position on both axes. No
            // per-enemy bonus applies.
            if(gs.rEnXY(TAGE).x+5>=this.transform.position.x && gs.rEnXY(TAGE).x-5<=this.transform.position.x && gs.rEnXY(TAGE).y+5 >=this.transform.position.y && gs.rEnXY(TAGE).y-5<=this.transform.position.y)
            {
                gs.setEnInfo(gs.rEnInfo(TAGE,0)-DAME,TAGE,0);
                ds.setDame(DAME,gs.rEnXY(TAGE),4);
                gs.playSE(3);
                Destroy(this.gameObject); 
            }
         }
         else
         {
            Destroy(this.gameObject); 
         }
        }
    }
}
