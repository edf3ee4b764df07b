using UnityEngine;

public class TSystem : MonoBehaviour
{
    GameSystem gs;
    SpriteRenderer mySR;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        mySR = GetComponent<SpriteRenderer>();
        Color c = mySR.color;
        c.a = 0f; 
        mySR.color = c;
    }

    int mode;
    float waittime;
    public void FOUT()
    {
        // Calling FOUT or FIN mid-fade restarts the ramp from its start, so the alpha can jump.
        mode = 1;
        waittime = 0f;
    }
    public void FIN()
    {
        mode = 2;
        waittime = 0f;
    }
    // Update is called once per frame
    void Update()
    {
        if(mode == 1)
        {
            Color c = mySR.color;
            // Doubling deltaTime makes the ramp from 0 to 1 take 0.5 seconds. Clamping keeps alpha
            // within 0 to 1.
            waittime += Time.deltaTime * 2f;
            if(waittime >= 1f)
            {
                waittime = 1f;
            }
            c.a = waittime;
            mySR.color = c;
            if (waittime >= 1f)
            {
                mode = 0;
            }
        }else if (mode == 2)
        {
            Color c = mySR.color;
            waittime += Time.deltaTime * 2f;
            if (waittime >= 1f)
            {
                waittime = 1f;
            }
            c.a = 1f - waittime;
            mySR.color = c;
            if (waittime >= 1f)
            {
                c = mySR.color;
                c.a = 0f;
                mySR.color = c;
                mode = 0;
            }

        }
    }
}
