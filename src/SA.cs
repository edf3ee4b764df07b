/*
 * Pops up a sprite that fades in while rising, stays for 2 seconds, fades out while still rising,
 * then destroys itself; it freezes whenever gs.rWAIT() is not 0.
 */
using UnityEngine;

public class SA : MonoBehaviour
{
    GameSystem gs;

    SpriteRenderer mySR; //自分のSG

    float waittime;

    int mode; //0上個. 1出してる 2下げる

    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        mySR = this.GetComponent<SpriteRenderer>();

        // The sprite starts invisible, so the first frame doesn't show it at full alpha before
        // mode 0 fades it in.
        Color a = mySR.color;
        a.a = 0;
        mySR.color = a;
    }

    void Update()
    {
        if (gs.rWAIT() == 0)
        {
            if (mode == 0)
            {
                // Doubling the elapsed time makes each fade take 0.5 seconds, and waittime is used
                // directly as the alpha.
                waittime += Time.deltaTime * 2.0f;
                if (waittime > 1.0f)
                {
                    waittime = 1.0f;
                }
                Color a = mySR.color;
                a.a = waittime;
                mySR.color = a;
                // The step grows with waittime and is applied per frame, so the rise speeds up
                // through the fade and its distance depends on the frame rate.
                this.transform.Translate(0.0f, waittime / 10, 0.0f);

                if (waittime >= 1.0f)
                {
                    waittime = 0;
                    mode = 1;
                }
            }
            else if (mode == 1)
            {
                waittime += Time.deltaTime;

                if (waittime >= 2.0f)
                {
                    waittime = 0;
                    mode = 2;
                }
            }
            else if (mode == 2)
            {
                waittime += Time.deltaTime * 2.0f;
                if (waittime > 1.0f)
                {
                    waittime = 1.0f;
                }
                Color a = mySR.color;
                a.a = 1 - waittime;
                mySR.color = a;
                // The fade-out also rises, using the same growing per-frame step.
                this.transform.Translate(0.0f, waittime / 10, 0.0f);

                if (waittime >= 1.0f)
                {
                    waittime = 0;
                    mode = 1;
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
