/*
 * Shows a CanvasGroup element that fades in while rising, holds for two seconds, then fades out
 * while still rising and destroys itself. Time advances only on frames where the GameSystem's
 * rWAIT() returns 0. Whenever rTTr() returns 1 the object is removed at once, paused or not.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SABASE : MonoBehaviour
{
    GameSystem gs;
    CanvasGroup myCG;
    float waittime;
    /// <summary>
    /// mode runs 0 fade-in, 1 hold, 2 fade-out, and waittime restarts at 0 for each step.
    /// </summary>
    int mode;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        myCG = this.GetComponent<CanvasGroup>();
        // Starts invisible, so nothing shows before the first fade-in frame.
        myCG.alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(gs.rWAIT()==0)
        {
            if(mode==0)
            {
                // Doubling deltaTime makes the fade last half a second, and the clamp keeps alpha
                // from passing 1.
                waittime+=Time.deltaTime*2;
                if(waittime>1){waittime=1;}
                myCG.alpha=waittime;
                // The rise each frame scales with the fade value, so at waittime 0.5 the element
                // moves 1/60 unit that frame.
                this.transform.Translate(0,waittime/30,0);
                if(waittime>=1)
                {
                    waittime=0;
                    mode=1;
                }
            }
            else if(mode==1)
            {
                waittime+=Time.deltaTime;
                if(waittime>=2)
                {
                    waittime=0;
                    mode=2;
                }
            }
            else if(mode==2)
            {
                waittime+=Time.deltaTime*2;
                if(waittime>1){waittime=1;}
                myCG.alpha=1-waittime;
                this.transform.Translate(0,waittime/30,0);
                if (waittime >= 1) 
                { 
                    waittime = 0; 
                    mode = 0; 
                    Destroy(this.gameObject); 
                }
            }
        }
        if (gs.rTTr() == 1) { Destroy(this.gameObject); }
    }
}
