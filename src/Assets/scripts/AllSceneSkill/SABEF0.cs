/*
 * Launches a Rigidbody2D object from one of two spawn points with a random sideways push and a
 * fixed upward push, and destroys it after one second of unpaused time. While the GameSystem's
 * rWAIT() is nonzero it turns off Physics2D.autoSimulation, which is a global setting for all 2D
 * physics, and it turns it back on when waiting ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SABEF0 : MonoBehaviour
{
    GameSystem gs;
    CanvasGroup myCG;
    float waittime;
    /// <summary>
    /// memo is 1 while this object has turned simulation off, so the global flag is written only on
    /// transitions and not every frame.
    /// </summary>
    int memo;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        myCG = this.GetComponent<CanvasGroup>();
        if(Random.Range(0,2)==0)
        {
            // The integer Random.Range excludes its upper bound, so y is 0 to 40, and the sideways
            // force is 1000 to 2999 here or -3000 to -1001 on the other branch.
            this.transform.position=new Vector3(140,Random.Range(0,41),0);
            GetComponent<Rigidbody2D>().AddForce(transform.right*Random.Range(1000,3000)+transform.up*5000);
        }
        else
        {
            this.transform.position=new Vector3(100,Random.Range(0,41),0);
            GetComponent<Rigidbody2D>().AddForce(transform.right*Random.Range(-3000,-1000)+transform.up*5000);
        }
        if(gs.rWAVE()==-1)
        {
            // When rWAVE() returns -1, both spawn points move 123 units left.
            this.transform.Translate(-123,0,0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
            waittime += Time.deltaTime;
            if (waittime >= 1) { waittime = 0; Destroy(this.gameObject); }

            if(memo==1)
            {
                memo=0;
                Physics2D.autoSimulation=true;
            }
        }
        else
        {            
            if(memo==0)
            {
                memo=1;
                Physics2D.autoSimulation=false;
            }
        }

        if (gs.rTTr() == 1) { Destroy(this.gameObject); }
    }
}
