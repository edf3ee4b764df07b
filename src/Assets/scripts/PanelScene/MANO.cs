/*
 * Damages every living enemy within a radius of the object's own position 0.1 seconds after
 * spawning, then removes itself 0.4 seconds later. Damage comes from rMaInfo index 0 rather than a
 * set number, and up to three rSearch checks multiply damage or widen the area.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MANO : MonoBehaviour
{
    int DAME=25;
    GameSystem gs;
    DameSystem ds;
    float waittime;
    /// <summary>
    /// This starts at 1, so the first branch below is the hit step and any other value is the
    /// removal step.
    /// </summary>
    int mode=1;
    
    // Start is called before the first frame update
    void Start()
    {
        gs=GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds=GameObject.Find("MainSystem").GetComponent<DameSystem>();
        // For example, a value of 1 gives 1*30+10 = 40.
        DAME=gs.rMaInfo(0,3)*30+10;
        if(gs.rSearch(12)==1)
        {
            DAME*=3;
        }
        // Random.Range(0,5) yields 0 to 4, which gives a one-in-five chance. With both checks
        // true, damage is nine times the base, so 40 becomes 360.
        if(gs.rSearch(22)==1)
        {
            if(Random.Range(0,5)==0)
            {
                DAME*=3;
            }
        }
        if(gs.rSearch(2)==1)
        {
            this.transform.localScale=new Vector3(3,3,1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
        if(mode==1)
        {
            waittime+=Time.deltaTime;
            if(waittime>=0.1f)
            {
                waittime=0;
                mode=2;
                int HOWi=30;
                // The same rSearch(2) that set scale 3 in Start widens the radius from 30 to 36.
                if(gs.rSearch(2)==1)
                {
                    HOWi+=6;
                }
                Vector2 enemyPos=transform.position;
                for(int i=0;i<99;i++)
                {
                    if(gs.rEnInfo(i,0)>0)
                    {
                        if(Mathf.Abs((gs.rEnXY(i)-enemyPos).magnitude)<HOWi)
                        {
                            gs.setEnInfo(gs.rEnInfo(i,0)-DAME,i,0);
                            ds.setDame(DAME,gs.rEnXY(i),4);
                        }
                    }
                }
                gs.playSE(18);
            }
        }
        else
        {
            waittime+=Time.deltaTime;
            if(waittime>=0.4f)
            {
                waittime=0;
                Destroy(this.gameObject);
            }
        }
       }
    }
}
