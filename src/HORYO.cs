/*
 * Drives a character whose animation moves through ten stages per round over up to six rounds,
 * with a slow breathing scale, spoken-line prefabs and reaction sounds. NextH advances the stage
 * in Hmemo, and after the tenth call it moves to the next round in NowH. MUTI only raises a flag,
 * which Update handles on the next frame where gs.rWAIT() is 0. The stage chooses which slice of
 * each prefab array is used, and the round chooses which of the six arrays. Stages change only
 * through NextH.
 */
using UnityEngine;

public class HORYO : MonoBehaviour
{
    GameSystem gs;
    Animator anime;

    /// <summary>
    /// Stage within the current round, 0 to 9; NextH wraps it from 10 back to 0.
    /// </summary>
    int Hmemo;
    /// <summary>
    /// Round number. It picks among SE1 to SE6 and SEb1 to SEb6 and has no upper bound here, so
    /// from round 6 on no prefab is spawned and no voice plays.
    /// </summary>
    int NowH;

    /// <summary>
    /// Set by MUTI and cleared by Update, so several MUTI calls in one frame count as one.
    /// </summary>
    int Muti;

    float SIZE = 1f;
    /// <summary>
    /// 0 while the breathing scale grows, 1 while it shrinks.
    /// </summary>
    int Kmode;
    /// <summary>
    /// Line state: 0 idle, 1 a line is due this frame, 2 waiting NextWait seconds before another
    /// line may start.
    /// </summary>
    int SERIon;
    float NextWait = 5.0f;

    float waittime;

    /// <summary>
    /// Position in the current stage's cycle of spoken lines; NextH resets it when entering stages
    /// 3, 6, 7, 8 and 9.
    /// </summary>
    int SERIHUmemo;

    /// <summary>
    /// Reaction prefabs per round; setAN indexes them from 0 to 14, so each needs 15 entries.
    /// </summary>
    public GameObject[] SEb1;
    public GameObject[] SEb2;
    public GameObject[] SEb3;
    public GameObject[] SEb4;
    public GameObject[] SEb5;
    public GameObject[] SEb6;

    /// <summary>
    /// Spoken-line prefabs per round; setSERIHU indexes them from 0 to 15, so each needs 16
    /// entries.
    /// </summary>
    public GameObject[] SE1;
    public GameObject[] SE2;
    public GameObject[] SE3;
    public GameObject[] SE4;
    public GameObject[] SE5;
    public GameObject[] SE6;

    // Use this for initialization
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        anime = GetComponent<Animator>();
    }

    /// <summary>
    /// Stages 7 and 8 only speed up the animator without firing Next; every other step fires Next.
    /// Example: the tenth call fires Next with Hmemo at 10, then wraps to stage 0 of the next round
    /// without resetting SERIHUmemo.
    /// </summary>
    public void NextH()
    {
        Hmemo++;

        if (Hmemo == 3)
        {
            anime.SetTrigger("Next");
            SERIHUmemo = 0;
        }
        else if (Hmemo == 6)
        {
            anime.SetTrigger("Next");
            anime.speed = 1.5f;
            SERIHUmemo = 0;
        }
        else if (Hmemo == 7)
        {
            anime.speed = 2f;
            SERIHUmemo = 0;
        }
        else if (Hmemo == 8)
        {
            anime.speed = 3f;
            SERIHUmemo = 0;
        }
        else if (Hmemo == 9)
        {
            anime.SetTrigger("Next");
            anime.speed = 1f;
            SERIHUmemo = 0;
        }
        else
        {
            anime.SetTrigger("Next");
        }

        if (Hmemo == 10)
        {
            Hmemo = 0;
            NowH++;
        }
    }

    public void MUTI()
    {
        Muti = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
            // The jolt to 1.04 with Kmode 1 restarts the breathing from above its top; shrinking
            // at 1/40 per second, it takes 1.6 seconds to get back to 1.0.
            if (Muti == 1)
            {
                Muti = 0;
                Kmode = 1;


                SIZE = 1.04f;
                // A reaction starts a spoken line only when none is running, so lines come at most
                // once per wait period.
                if (SERIon == 0)
                {
                    SERIon = 1;
                }
                setAN();
            }


            // The scale drifts between 1.0 and 1.03 at 1/40 per second, 1.2 seconds each way.
            if (Kmode == 0)
            {
                SIZE = SIZE + Time.deltaTime / 40;
                if (SIZE >= 1.03f)
                {
                    Kmode = 1;
                }
            }
            else
            {
                SIZE = SIZE - Time.deltaTime / 40;
                if (SIZE <= 1.000f)
                {
                    Kmode = 0;
                }
            }

            transform.localScale = new Vector3(SIZE, SIZE, 1);

            // Order matters: setSERIHU sets NextWait before waittime is reset, and every stage
            // branch sets it to 3 seconds.
            if (SERIon == 1)
            {
                setSERIHU();
                SERIon = 2;
                waittime = 0;
            }
            else if (SERIon == 2)
            {
                waittime += Time.deltaTime;
                if (waittime >= NextWait)
                {
                    waittime = 0f;
                    SERIon = 0;
                }
            }
        }
    }


    void setSERIHU()
    {
        int a = 0;

        if (Hmemo <= 2)
        {
            NextWait = 3.0f;
            if (SERIHUmemo == 0) { a = 0; }
            else if (SERIHUmemo == 1) { a = 1; }
            else if (SERIHUmemo == 2) { a = 2; }
            else if (SERIHUmemo == 3) { a = 3; }
                SERIHUmemo++;
            if (SERIHUmemo >= 4) { SERIHUmemo = 0; }
        }
        else if (Hmemo >= 3 && Hmemo <= 5)
        {
            NextWait = 3.0f;
            if (SERIHUmemo == 0) { a = 4; }
            else if (SERIHUmemo == 1) { a = 5; }
            else if (SERIHUmemo == 2) { a = 6; }
            else if (SERIHUmemo == 3) { a = 7; }
                SERIHUmemo++;
            if (SERIHUmemo >= 4) { SERIHUmemo = 0; }
        }
        else if (Hmemo == 6)
        {
            NextWait = 3.0f;
            if (SERIHUmemo == 0) { a = 8; }
            else if (SERIHUmemo == 1) { a = 9; }
            SERIHUmemo++;
            if (SERIHUmemo >= 2) { SERIHUmemo = 0; }
        }
        else if (Hmemo == 7)
        {
            NextWait = 3.0f;
            if (SERIHUmemo == 0) { a = 10; }
            else if (SERIHUmemo == 1) { a = 11; }
            SERIHUmemo++;
            if (SERIHUmemo >= 2) { SERIHUmemo = 0; }
        }
        else if (Hmemo == 8)
        {
            NextWait = 3.0f;
            if (SERIHUmemo == 0) { a = 12; }
            else if (SERIHUmemo == 1) { a = 13; }
            SERIHUmemo++;
            if (SERIHUmemo >= 2) { SERIHUmemo = 0; }
        }
        else if (Hmemo == 9)
        {
            NextWait = 3.0f;
            if (SERIHUmemo == 0) { a = 14; }
            else if (SERIHUmemo == 1) { a = 15; }
            SERIHUmemo++;
            if (SERIHUmemo >= 2) { SERIHUmemo = 0; }
        }

        switch (NowH)
        {
            case 0:
                    Instantiate(SE1[a]);
                break;
            case 1:
                Instantiate(SE2[a]);
                break;
            case 2:
                Instantiate(SE3[a]);
                break;
            case 3:
                Instantiate(SE4[a]);
                break;
            case 4:
                Instantiate(SE5[a]);
                break;
            case 5:
                Instantiate(SE6[a]);
                break;
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the maximum, so each stage group gets three prefab indices;
    /// for example, stage 7 picks 9, 10 or 11. Stage 9 spawns nothing and plays no voice.
    /// </summary>
    void setAN()
    {
        int a;
        a = Random.Range(0, 3);

        if (Hmemo <= 2)
        {
            a = Random.Range(0, 3);
        }
        else if (Hmemo >= 3 && Hmemo <= 5)
        {
            a = Random.Range(3, 6);
        }
        else if (Hmemo == 6)
        {
            a = Random.Range(6, 9);
        }
        else if (Hmemo == 7)
        {
            a = Random.Range(9, 12);
        }
        else if (Hmemo == 8)
        {
            a = Random.Range(12, 15);
        }

        if (Hmemo !=9)
        {
            // Round k plays voice 4k or 4k+1 up to stage 5 and 4k+2 or 4k+3 after it; round 5
            // reuses round 0's voices 0 to 3.
            switch (NowH)
            {
                case 0:
                    Instantiate(SEb1[a]);
                    if (Hmemo <= 5)
                    {
                        gs.playVOICE(Random.Range(0, 2));
                    }
                    else
                    {
                        gs.playVOICE(Random.Range(2, 4));
                    }
                    break;
                case 1:
                    Instantiate(SEb2[a]);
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
                    Instantiate(SEb3[a]);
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
                    Instantiate(SEb4[a]);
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
                    Instantiate(SEb5[a]);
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
                    Instantiate(SEb6[a]);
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
