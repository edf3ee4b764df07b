/*
 * Runs a grid of 14 slot sprites, MB0 to MB13, whose state lives in gs MaInfo, and also runs a
 * level-up prompt. Every 0.5 s while gs WAIT is 0, each slot from 1 to 13 with a nonzero type in
 * field 0 moves its counter in field 1 toward the limit in field 2. When the counter reaches the
 * limit, it resets and the effect prefab for that type spawns at the slot. Separately, when Info
 * reaches InfoMAX, the apd object is spawned and WAIT stays at 1 until gs OPTOK turns 1; the slot
 * sprites are then redrawn from the current types.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    GameSystem gs;

    /// <summary>
    /// Renderers for MB0 to MB13, indexed by slot number; slot 0 is never ticked below, only
    /// redrawn.
    /// </summary>
    SpriteRenderer[] SR = new SpriteRenderer[14];

    public GameObject apd;

    private float waittime;

    /// <summary>
    /// Slot artwork: st[0] to st[2] for slot 0 types 0 to 2, st[type + 1] for the other slots and
    /// st[17] for an empty slot, so at least 18 entries are needed.
    /// </summary>
    public Sprite[] st;

    /// <summary>
    /// Effect prefabs: EF[type - 2] is spawned for types 2 to 15.
    /// </summary>
    public GameObject[] EF;

    /// <summary>
    /// 0 watches Info; 1 waits for OPTOK after apd has been spawned.
    /// </summary>
    private int mode;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        SR[0] = transform.Find("MB0").gameObject.GetComponent<SpriteRenderer>();
        transform.Find("MB0").gameObject.GetComponent<MBS>().setN(0);
        for (int i = 1; i < 14; i++)
        {
            SR[i] = transform.Find("MB" + i).gameObject.GetComponent<SpriteRenderer>();
            transform.Find("MB" + i).gameObject.GetComponent<MBS>().setN(i);
            // Slots 1 to 13 start fully transparent; their alpha is rebuilt on each tick from the
            // counter.
            Color col = SR[i].color;
            col.a = 0;
            SR[i].color = col;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While WAIT is 1, as mode 1 below sets it, both the timer and all slot counters are
        // frozen.
        if (gs.rWAIT() == 0)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.5f)
            {
                waittime = 0;
                for (int n = 1; n < 14; n++)
                {
                    if (gs.rMaInfo(n, 0) > 0)
                    {
                        // Field 1 counts ticks and field 2 is the limit; the clamp pulls a counter
                        // above the limit back down to it, so the equality check below still
                        // fires.
                        gs.setMaInfo(gs.rMaInfo(n, 1) + 1, n, 1);
                        if (gs.rMaInfo(n, 1) > gs.rMaInfo(n, 2)) gs.setMaInfo(gs.rMaInfo(n, 2), n, 1);
                        if (gs.rMaInfo(n, 1) == gs.rMaInfo(n, 2))
                        {
                            gs.setMaInfo(0, n, 1);
                            // Slots 1 to 6 sit at x = -195.5, y = 99 - 33n; slots 7 to 13 sit at x
                            // = -162.5, y = 99 - 33(n - 7). Example: n = 3 gives (-195.5, 0) and n
                            // = 8 gives (-162.5, 66).
                            float sx = -195.5f;
                            if (n > 6) sx += 33;
                            float sy = 99;
                            if (n <= 6) sy -= n * 33;
                            else sy -= (n - 7) * 33;
                            // Types 0 and 1 spawn nothing; each spawned effect is told its slot
                            // index through setN.
                            switch (gs.rMaInfo(n, 0))
                            {
                                case 2:
                                    GameObject s = Instantiate(EF[0]);
                                    s.transform.position = new Vector3(sx, sy, 0);
                                    s.GetComponent<MADAN>().setN(n);
                                    break;
                                case 3:
                                    GameObject s1 = Instantiate(EF[1]);
                                    s1.transform.position = new Vector3(sx, sy, 0);
                                    s1.GetComponent<Fire>().setN(n);
                                    break;
                                case 4:
                                    GameObject s2 = Instantiate(EF[2]);
                                    s2.transform.position = new Vector3(sx, sy, 0);
                                    s2.GetComponent<SANDA>().setN(n);
                                    break;
                                case 5:
                                    GameObject s3 = Instantiate(EF[3]);
                                    s3.transform.position = new Vector3(sx, sy, 0);
                                    s3.GetComponent<HURIZU>().setN(n);
                                    break;
                                case 6:
                                    GameObject s4 = Instantiate(EF[4]);
                                    s4.transform.position = new Vector3(sx, sy, 0);
                                    s4.GetComponent<KMADAN>().setN(n);
                                    break;
                                case 7:
                                    GameObject s5 = Instantiate(EF[5]);
                                    s5.transform.position = new Vector3(sx, sy, 0);
                                    s5.GetComponent<HOHASIRA>().setN(n);
                                    break;
                                case 8:
                                    GameObject s6 = Instantiate(EF[6]);
                                    s6.transform.position = new Vector3(sx, sy, 0);
                                    s6.GetComponent<SANDAB>().setN(n);
                                    break;
                                case 9:
                                    GameObject s7 = Instantiate(EF[7]);
                                    s7.transform.position = new Vector3(sx, sy, 0);
                                    s7.GetComponent<BURIZA>().setN(n);
                                    break;
                                case 10:
                                    GameObject s8 = Instantiate(EF[8]);
                                    s8.transform.position = new Vector3(sx, sy, 0);
                                    s8.GetComponent<MAUZU>().setN(n);
                                    break;
                                case 11:
                                    GameObject s9 = Instantiate(EF[9]);
                                    s9.transform.position = new Vector3(sx, sy, 0);
                                    s9.GetComponent<KUROKAMI>().setN(n);
                                    break;
                                case 12:
                                    GameObject s10 = Instantiate(EF[10]);
                                    s10.transform.position = new Vector3(sx, sy, 0);
                                    s10.GetComponent<KOUSOKU>().setN(n);
                                    break;
                                case 13:
                                    GameObject s11 = Instantiate(EF[11]);
                                    s11.transform.position = new Vector3(sx, sy, 0);
                                    s11.GetComponent<SINOYA>().setN(n);
                                    break;
                                case 14:
                                    // Type 14 sets no position, so the copy keeps the prefab's
                                    // own.
                                    GameObject s12 = Instantiate(EF[12]);
                                    s12.GetComponent<HELL>().setN(n);
                                    break;
                                case 15:
                                    GameObject s13 = Instantiate(EF[13]);
                                    s13.transform.position = new Vector3(sx, sy, 0);
                                    s13.GetComponent<GUNGUNI>().setN(n);
                                    break;                                   
                            }
                        }
                        Color col = SR[n].color;
                        // Alpha is (counter + 1) / limit, cast to float to avoid integer division;
                        // with a limit of 4 it steps through 0.25, 0.5, 0.75 and 1, then drops
                        // back to 0.25 right after a spawn.
                        col.a = (float)(gs.rMaInfo(n, 1) + 1) / gs.rMaInfo(n, 2);
                        SR[n].color = col;
                    }
                }
            }
        }

        if (mode == 0)
        {
            // Crossing the threshold pauses the slots and opens apd at (-320, 0).
            if (gs.rInfo() >= gs.rInfoMAX())
            {
                mode = 1;
                gs.setWAIT(1);
                Instantiate(apd).transform.position = new Vector3(-320, 0, 0);
            }
        }
        else if (mode == 1)
        {
            // OPTOK is reset at once so the same signal is handled only one time.
            if (gs.rOPTOK() == 1)
            {
                gs.setOPTOK(0);
                // The excess carries over and the threshold grows by one: Info 7 with InfoMAX 5
                // becomes Info 2 with InfoMAX 6. If Info still reaches the new threshold, mode 0
                // opens another apd on the next frame.
                gs.setInfo(gs.rInfo() - gs.rInfoMAX());
                gs.setInfoMAX(gs.rInfoMAX() + 1);
                gs.setWAIT(0);
                mode = 0;

                // Sprites are redrawn only here; a slot 0 type outside 0 to 2 keeps its old
                // sprite.
                if (gs.rMaInfo(0, 0) == 0) SR[0].sprite = st[0];
                else if (gs.rMaInfo(0, 0) == 1) SR[0].sprite = st[1];
                else if (gs.rMaInfo(0, 0) == 2) SR[0].sprite = st[2];

                for (int n = 1; n < 14; n++)
                {
                    // Type 2 maps to st[3] and type 15 to st[16].
                    if (gs.rMaInfo(n, 0) == 0) SR[n].sprite = st[17];
                    else SR[n].sprite = st[gs.rMaInfo(n, 0) + 1];
                }
            }
        }
    }
}
