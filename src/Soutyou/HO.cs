/*
 * Drives an animated character. cha picks one of six variants by Animator trigger, next and ba
 * move the stage counter Hmemo within 0 to 9 with matching triggers and speeds, and Update makes
 * the sprite pulse in scale. A click within x -80 to 80 while gs.rGAIN() is 1, or a once-a-second
 * check while gs.rWAVE() is -1, raises Muti. The next frame without waiting consumes Muti: it
 * kicks the scale up, spawns a random reaction with a voice through setAN, and may spawn a
 * scripted line through setSERIHU, which then blocks further lines for NextWait seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class HO : MonoBehaviour
{
    GameSystem gs;
    Animator anime;
    Camera cam;
    Text te;
    /// <summary>
    /// Hmemo is the stage, 0 to 9, shown to the player as 1 to 10 in te. NowH is the variant set by
    /// cha. Muti is a pending-trigger flag. Kmode is the pulse direction, 0 growing and 1
    /// shrinking. SERIon is the line state: 0 ready, 1 requested, 2 cooling down.
    /// </summary>
    int Hmemo, NowH, Muti, Kmode, SERIon;
    float SIZE = 1f, NextWait = 5f;
    public GameObject[] SEb1, SEb2, SEb3, SEb4, SEb5, SEb6, SE1, SE2, SE3, SE4, SE5, SE6;

    /// <summary>
    /// Position within the current stage's cycle of lines. Stage changes through next and ba reset
    /// it, so a stage usually starts from its first line.
    /// </summary>
    int SERIHUmemo;
    float waittime, waittimeMMM;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        anime = GetComponent<Animator>();
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        // These objects are looked up by name, so the scene must contain Main Camera and HOHOT.
        te = GameObject.Find("HOHOT").GetComponent<Text>();
    }
    public void cha(int a)
    {
        if (a == 0)
        {
            anime.SetTrigger("HORYO0");
        }
        if (a == 1)
        {
            anime.SetTrigger("HORYO1");
        }
        if (a == 2)
        {
            anime.SetTrigger("HORYO2");
        }
        if (a == 3)
        {
            anime.SetTrigger("HORYO3");
        }
        if (a == 4)
        {
            anime.SetTrigger("HORYO4");
        }
        if (a == 5)
        {
            anime.SetTrigger("HORYO5");
        }
        // Switching variant restarts at stage 0 at normal speed. If a is outside 0 to 5, no
        // trigger fires, and the spawn switches later match no case.
        NowH = a;
        Hmemo = 0;
        anime.speed = 1f;
        te.text = (Hmemo + 1) + "";
    }
    public void next()
    {
        // Stage 9 is the ceiling: next at 9 clamps back to 9 without a trigger. Stages 3, 6 and 9
        // fire Next, with 6 at speed 1.5 and 9 back at 1. Stages 7 and 8 only raise the speed to 2
        // and 3. Stages 1, 2, 4 and 5 fire Next, keep the speed and keep the line counter.
        Hmemo++;
        if(Hmemo >= 10)
        {
            Hmemo = 9;
        }else if (Hmemo == 3)
        {
            anime.SetTrigger("Next");
            SERIHUmemo = 0; 
        }else if (Hmemo == 6)
        {
            anime.SetTrigger("Next");
            anime.speed = 1.5f;
            SERIHUmemo = 0;
        }else if (Hmemo == 7)
        {
            anime.speed = 2f;
            SERIHUmemo = 0;
        }else if (Hmemo == 8)
        {
            anime.speed = 3f;
            SERIHUmemo = 0;
        }else if (Hmemo == 9)
        {
            anime.SetTrigger("Next");
            anime.speed = 1f;
            SERIHUmemo = 0;
        }else
        {
            anime.SetTrigger("Next");
        }
        te.text = (Hmemo + 1) + "";
    }
    public void ba()
    {
        // Mirrors next. Stepping from 9 to 8 fires BA at speed 3. Stepping from 8 to 7 or from 7
        // to 6 only lowers the speed. Any other step fires BA at speed 1. Stepping below 0 clamps
        // without a trigger.
        Hmemo--;
        if (Hmemo < 0)
        {
            Hmemo = 0;
        }else if (Hmemo == 8)
        {
            anime.SetTrigger("BA");
            anime.speed = 3f;
            SERIHUmemo = 0;
        }else if (Hmemo == 7)
        {
            anime.speed = 2f;
            SERIHUmemo = 0;
        }else if (Hmemo == 6)
        {
            anime.speed = 1.5f;
            SERIHUmemo = 0;
        }else
        {
            anime.SetTrigger("BA");
            anime.speed = 1f;
            SERIHUmemo = 0;
        }
        te.text = (Hmemo + 1) + "";
    }
    public void MUTI()
    {
        // Sets the same pending flag that a qualifying click sets.
        Muti = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0)){
            if (gs.rGAIN() == 1)
            {
                // Converts the click to world space; only the band from -80 to 80 on x counts.
                // Muti set while waiting stays pending and fires once waiting ends.
                Vector2 pos = cam.ScreenToWorldPoint(Input.mousePosition);
                if (pos.x >= -80f && pos.x <= 80f)
                {
                    Muti = 1;
                }
            }
        }
        if (gs.rWAIT() == 0)
        {
            // After each second of non-waiting time, a gs.rWAVE() of -1 raises Muti just as a
            // click would.
            waittimeMMM += Time.deltaTime;
            if (waittimeMMM >= 1f)
            {
                waittimeMMM = 0f;
                if (gs.rWAVE() == -1)
                {
                    Muti = 1;
                }
            }
            if (Muti == 1)
            {
                Muti = 0;
                Kmode = 1;
                // Jumping to 1.04 with Kmode 1 makes the pulse shrink from above its usual peak.
                // At 1/40 per second, the drop of 0.04 back to 1 takes 1.6 s.
                SIZE = 1.04f;
                // A line is requested only when none is pending or cooling down.
                if (SERIon == 0)
                {
                    SERIon = 1;
                }
                setAN();
            }
            if (Kmode == 0)
            {
                // Idle pulse: scale grows from 1 to 1.03 in 1.2 seconds (0.03 × 40), then shrinks
                // back at the same rate.
                SIZE += Time.deltaTime / 40f;
                if (SIZE >= 1.03f)
                {
                    Kmode = 1;
                }
            }
            else
            {
                SIZE -= Time.deltaTime / 40f;
                if (SIZE <= 1f)
                {
                    Kmode = 0;
                }
            }
            transform.localScale = new Vector3(SIZE, SIZE, 1f);
            // The request is consumed even when rWAVE() is not -1, so the cooldown still runs,
            // just without a line.
            if (SERIon == 1)
            {
                if (gs.rWAVE() == -1)
                {
                    setSERIHU();
                }
                SERIon = 2;
                waittime = 0f;
            }
            else if (SERIon == 2)
            {
                waittime += Time.deltaTime;
                // The cooldown lasts 5 seconds until setSERIHU first runs. After that, every
                // branch there leaves NextWait at 3.
                if (waittime >= NextWait)
                {
                    waittime = 0f;
                    SERIon = 0;
                }
            }
        }
    }
    private void setSERIHU()
    {
        int Anime = 0;
        if (Hmemo <= 2)
        {
            NextWait = 3f;
            if (SERIHUmemo == 0)
            {
                Anime = 0;
            }
            else if (SERIHUmemo == 1)
            {
                Anime = 1;
            }else if (SERIHUmemo == 2)
            {
                Anime = 2;
            }else if (SERIHUmemo == 3)
            {
                Anime = 3;
            }
            SERIHUmemo++;
            if (SERIHUmemo >= 4)
            {
                SERIHUmemo = 0;
            }
        }
        else if (Hmemo >= 3 && Hmemo <= 5)
        {
            NextWait = 3f;
            if (SERIHUmemo == 0)
            {
                Anime = 4;
            }
            else if (SERIHUmemo == 1)
            {
                Anime = 5;
            }
            else if (SERIHUmemo == 2)
            {
                Anime = 6;
            }
            else if (SERIHUmemo == 3)
            {
                Anime = 7;
            }
            SERIHUmemo++;
            if (SERIHUmemo >= 4)
            {
                SERIHUmemo = 0;
            }
        }
        else if (Hmemo == 6)
        {
            NextWait = 3f;
            if (SERIHUmemo == 0)
            {
                Anime = 8;
            }
            else if (SERIHUmemo == 1)
            {
                Anime = 9;
            } 
            SERIHUmemo++;
            // Every entry into stages 6 to 9 through next or ba resets the counter, so here it is
            // 0 or 1.
            if (SERIHUmemo >= 2)
            {
                SERIHUmemo = 0;
            }
        }
        else if (Hmemo == 7)
        {
            NextWait = 3f;
            if (SERIHUmemo == 0)
            {
                Anime = 10;
            }
            else if (SERIHUmemo == 1)
            {
                Anime = 11;
            }
            SERIHUmemo++;
            if (SERIHUmemo >= 2)
            {
                SERIHUmemo = 0;
            }
        }
        else if (Hmemo == 8)
        {
            NextWait = 3f;
            if (SERIHUmemo == 0)
            {
                Anime = 12;
            }
            else if (SERIHUmemo == 1)
            {
                Anime = 13;
            }
            SERIHUmemo++;
            if (SERIHUmemo >= 2)
            {
                SERIHUmemo = 0;
            }
        }
        else if (Hmemo == 9)
        {
            NextWait = 3f;
            if (SERIHUmemo == 0)
            {
                Anime = 14;
            }
            else if (SERIHUmemo == 1)
            {
                Anime = 15;
            }
            SERIHUmemo++;
            if (SERIHUmemo >= 2)
            {
                SERIHUmemo = 0;
            }
        }
        // A NowH outside 0 to 5 matches no case and spawns nothing.
        switch (NowH)
        {
            case 0:
                Instantiate(SE1[Anime]).transform.Translate(-123f, 0f, 0f);
                break;
            case 1:
                Instantiate(SE2[Anime]).transform.Translate(-123f, 0f, 0f);
                break;
            case 2:
                Instantiate(SE3[Anime]).transform.Translate(-123f, 0f, 0f);
                break;
            case 3:
                Instantiate(SE4[Anime]).transform.Translate(-123f, 0f, 0f);
                break;
            case 4:
                Instantiate(SE5[Anime]).transform.Translate(-123f, 0f, 0f);
                break;
            case 5:
                Instantiate(SE6[Anime]).transform.Translate(-123f, 0f, 0f);
                break;

        }
    }
    /// <summary>
    /// Spawns one of three random reaction effects for the stage from variant NowH's SEb array and
    /// plays a random voice. Random.Range on ints excludes its upper bound, so Range(3, 6) gives 3,
    /// 4 or 5, and the effect indices stay within 0 to 14.
    /// </summary>
    private void setAN()
    {
        int Anime = 0;
        Anime = Random.Range(0, 3);
        if (Hmemo <= 2)
        {
            Anime = Random.Range(0, 3);
        }
        else if (Hmemo >= 3 && Hmemo <= 5)
        {
            Anime = Random.Range(3, 6);
        }
        else if (Hmemo == 6)
        {
            Anime = Random.Range(6, 9);
        }
        else if (Hmemo == 7)
        {
            Anime = Random.Range(9, 12);
        }
        else if (Hmemo == 8)
        {
            Anime = Random.Range(12, 15);
        }
        // Stage 9 spawns no reaction and plays no voice.
        if (Hmemo != 9)
        {
            switch (NowH)
            {
                case 0:
                    Instantiate(SEb1[Anime]);
                    if (Hmemo <= 5)
                    {
                        // Each variant draws from one voice pair up to stage 5 and another from
                        // stage 6 on. For example, variant 2 draws 8 or 9 first, then 10 or 11.
                        gs.playVOICE(Random.Range(0, 2));
                    }
                    else
                    {
                        gs.playVOICE(Random.Range(2, 4));
                    }
                    break;
                case 1:
                    Instantiate(SEb2[Anime]);
                    if (Hmemo <= 5)
                    {
                        gs.playVOICE(Random.Range(4, 6));
                    }
                    else
                    {
                        gs.playVOICE(Random.Range(6, 8));
                    }
                    break;
                case 2:
                    Instantiate(SEb3[Anime]);
                    if (Hmemo <= 5)
                    {
                        gs.playVOICE(Random.Range(8, 10));
                    }
                    else
                    {
                        gs.playVOICE(Random.Range(10, 12));
                    }
                    break;
                case 3:
                    Instantiate(SEb4[Anime]);
                    if (Hmemo <= 5)
                    {
                        gs.playVOICE(Random.Range(12, 14));
                    }
                    else
                    {
                        gs.playVOICE(Random.Range(14, 16));
                    }
                    break;
                case 4:
                    Instantiate(SEb5[Anime]);
                    if (Hmemo <= 5)
                    {
                        gs.playVOICE(Random.Range(16, 18));
                    }
                    else
                    {
                        gs.playVOICE(Random.Range(18, 20));
                    }
                    break;
                case 5:
                    Instantiate(SEb6[Anime]);
                    if (Hmemo <= 5)
                    {
                        gs.playVOICE(Random.Range(0, 2));
                    }
                    else
                    {
                        gs.playVOICE(Random.Range(2, 4));
                    }
                    break;

            }
        }
    }
}
