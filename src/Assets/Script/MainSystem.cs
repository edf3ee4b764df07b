/*
 * Spawns enemy waves on a timer from a fixed table and advances to the next wave once the field is
 * clear. Start fills En, whose rows are spawn slots and columns are waves, and derives the spawn
 * interval from four rSearch checks. Update then alternates between two modes. Mode 0 spawns one
 * enemy per interval from the current wave's column until it reads a 0. Mode 1 polls GameSystem
 * every two seconds and, when no enemy entry is positive, bumps the wave number and shows the EF
 * effect. Everything pauses while rWAIT() is not 0.
 */
using UnityEngine;

public class MainSystem : MonoBehaviour
{
    /// <summary>
    /// Seconds between spawns in mode 0; starts at 1 and Start lowers it by 0.1 for each rSearch
    /// check that returns 1.
    /// </summary>
    float GoTime = 1f;
    /// <summary>
    /// Time accumulator shared by both modes; it is reset to 0 whenever its threshold is reached,
    /// so leftover time is dropped.
    /// </summary>
    float waittime;
    /// <summary>
    /// Index of the next spawn slot in the current wave's column; reset to 0 when a new wave
    /// starts.
    /// </summary>
    int GoN;
    /// <summary>
    /// 0 means spawning from the table, 1 means waiting for the field to empty before the next
    /// wave.
    /// </summary>
    int mode;
    GameSystem gs;
    /// <summary>
    /// Spawn table indexed [slot, wave]: 100 slots by 70 waves. A value of 0 ends the wave, and 1
    /// to 24 pick the enemy kind from the list below. Update reads En[GoN, rWAVE()], so the wave
    /// number must stay below 70 and every wave needs a 0 before slot 99.
    /// </summary>
    int[,] En = new int[100,70];
    /// <summary>
    /// Needs at least eight prefabs, because kind v spawns EnUnit[(v - 1) % 8]; for example kinds
    /// 1, 9 and 17 all use EnUnit[0].
    /// </summary>
    public GameObject[] EnUnit;
    /// <summary>
    /// Instantiated at the start of each new wave, and its WAVET component is handed the new wave
    /// number.
    /// </summary>
    public GameObject EF;
    /*1 はアマルガム
     2 はプラント
     3 はハンター
     4 モノリス
     5 はスコーカー(センター Aup Bdown)
     6 はフリブル
     7 はブロッソム
     8 コルトイド Aup Bdown
     9 はバウンサー
     10 はビーコン
     11 はギアギー
     12 はバーサーカー
     13 はジャガーノート
     14 はワインド
     15 はウィル-O-ウィスプ
     16 はハンドラー
     17 はタワー
     18 はスリー
     19 はスフィア
     20 はテトラー
     21 はダイアー
     22 はユニヴァース
     23 はヴォルテックス
     24 はニードル
     */

    // Start is called before the first frame update
    void Start()
    {
        // Requires a scene object named exactly "GameSystem" that carries a GameSystem component,
        // otherwise this lookup fails.
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        // Update does nothing unless rWAIT() returns 0.
        gs.setWAIT(0);
        int x;

        // Each line fills one wave column. Wave 0 is a single kind-1 enemy, and wave 3 (the third
        // line) is kinds 2, 1, 1, 2, 2 followed by the end marker.
        En[0, 0] = 1; En[1, 0] = 0;
        Put(1, 0, 3, 1); En[3, 1] = 0;
        En[0, 2] = 2; En[1, 2] = 1; En[2, 2] = 1; En[3, 2] = 0;
        En[0, 3] = 2; En[1, 3] = 1; En[2, 3] = 1; En[3, 3] = 2; En[4, 3] = 2; En[5, 3] = 0;
        Put(4, 0, 10, 1); En[10, 4] = 0;
        Put(5, 0, 10, 2); En[10, 5] = 0;
        // A Put followed by direct writes appends a tail after the repeated part: wave 6 is eight
        // kind-2 enemies in slots 0–7, then kind 3 in slots 8 and 9.
        Put(6, 0, 8, 2); En[8, 6] = 3; En[9, 6] = 3; En[10, 6] = 0;
        Put(7, 0, 8, 4); En[8, 7] = 3; En[9, 7] = 3; En[10, 7] = 0;
        // Two Put calls on one wave chain their ranges: wave 8 is six kind-5 enemies in slots 0–5,
        // then six kind-6 enemies in slots 6–11.
        Put(8, 0, 6, 5); Put(8, 6, 12, 6); En[12, 8] = 0;
        Put(9, 0, 12, 3); En[12, 9] = 0;
        Put(10, 0, 12, 4); En[12, 10] = 0;
        Put(11, 0, 12, 5); En[12, 11] = 0;
        Put(12, 0, 12, 6); En[12, 12] = 0;
        Put(13, 0, 8, 7); En[8, 13] = 0;
        Put(14, 0, 12, 2); Put(14, 12, 15, 8); En[15, 14] = 0;
        // Multi-value patterns repeat as a block: wave 15 alternates kinds 2 and 1 across slots
        // 0–13.
        Put(15, 0, 14, 2, 1); En[15, 15] = 0;
        Put(16, 0, 14, 3, 5); En[15, 16] = 0;
        Put(17, 0, 14, 6, 4); En[15, 17] = 0;
        Put(18, 0, 14, 2, 7); En[15, 18] = 0;
        Put(19, 0, 20, 2, 6, 4, 1); En[20, 19] = 9; En[21, 19] = 9; En[22, 19] = 0;
        // The first slots are written directly and Put starts at slot 2. Wave 20 is kind 8 twice,
        // then 5, 3, 4, 9 repeated five times over slots 2–21.
        En[0, 20] = 8; En[1, 20] = 8; Put(20, 2, 22, 5, 3, 4, 9); En[22, 20] = 0;
        En[0, 21] = 10; En[1, 21] = 10; Put(21, 2, 22, 7, 11, 3, 6); En[22, 21] = 0;
        Put(22, 0, 20, 8); En[20, 22] = 0;
        Put(23, 0, 25, 9); En[25, 23] = 0;
        En[0, 24] = 13; En[1, 24] = 14; Put(24, 2, 22, 12, 11, 7, 8); En[22, 24] = 0;
        Put(25, 0, 20, 10, 7); En[20, 25] = 0;
        Put(26, 0, 30, 6, 5); En[30, 26] = 0;
        Put(27, 0, 30, 13, 14); En[30, 27] = 0;
        Put(28, 0, 30, 11, 12); En[30, 28] = 0;
        Put(29, 0, 30, 9, 17); En[30, 29] = 0;
        Put(30, 0, 30, 15, 7); En[30, 30] = 0;
        En[0, 31] = 16; En[1, 31] = 16; Put(31, 2, 22, 5, 6, 7, 8); En[22, 31] = 0;
        Put(32, 0, 10, 16); En[10, 32] = 0;
        Put(33, 0, 30, 5, 6, 4, 3); En[30, 33] = 0;
        Put(34, 0, 30, 11, 13, 14, 12); En[30, 34] = 0;
        Put(35, 0, 40, 7, 8, 17, 10); En[40, 35] = 0;
        En[0, 36] = 15; En[1, 36] = 15; Put(36, 2, 42, 11, 13, 14, 12); En[42, 36] = 0;
        En[0, 37] = 16; En[1, 37] = 16; Put(37, 2, 42, 11, 13, 14, 12);
        En[0, 38] = 24; En[1, 38] = 24; Put(38, 2, 42, 10, 2, 2, 2); En[42, 38] = 0;
        En[0, 39] = 22; En[1, 39] = 22; Put(39, 2, 42, 14, 14, 14, 6); En[42, 39] = 0;
        En[0, 40] = 20; En[1, 40] = 20; Put(40, 2, 42, 12, 12, 12, 4); En[42, 40] = 0;
        En[0, 41] = 19; En[1, 41] = 19; Put(41, 2, 42, 11, 11, 11, 3); En[42, 41] = 0;
        En[0, 42] = 21; En[1, 42] = 21; Put(42, 2, 42, 13, 13, 13, 5); En[42, 42] = 0;
        En[0, 43] = 23; En[1, 43] = 23; Put(43, 2, 42, 7, 15, 15, 15); En[42, 43] = 0;
        Put(44, 0, 60, 5, 6, 4, 3); En[60, 44] = 0;
        En[0, 45] = 15; En[1, 45] = 15; Put(45, 2, 62, 11, 13, 14, 12); En[62, 45] = 0;
        Put(46, 0, 30, 16); En[30, 46] = 0;
        Put(47, 0, 40, 15); En[40, 47] = 0;
        En[0, 48] = 24; En[1, 48] = 24; Put(48, 2, 62, 10, 2, 2, 2); En[62, 48] = 0;
        Put(49, 0, 40, 23); En[40, 49] = 0;
        Put(50, 0, 40, 24); En[40, 50] = 0;
        En[0, 51] = 23; En[1, 51] = 23; Put(51, 2, 62, 11, 13, 14, 12); En[62, 51] = 0;
        Put(52, 0, 80, 7, 8, 17, 10); En[80, 52] = 0;
        En[0, 53] = 22; En[1, 53] = 22; Put(53, 2, 82, 14, 14, 14, 6); En[82, 53] = 0;
        En[0, 54] = 20; En[1, 54] = 20; Put(54, 2, 82, 12, 12, 12, 4); En[82, 54] = 0;
        En[0, 55] = 19; En[1, 55] = 19; Put(55, 2, 82, 11, 11, 11, 3); En[82, 55] = 0;
        En[0, 56] = 21; En[1, 56] = 21; Put(56, 2, 82, 13, 13, 13, 5); En[82, 56] = 0;
        Put(57, 0, 80, 23); En[80, 57] = 0;
        Put(58, 0, 80, 24); En[80, 58] = 0;

        gs.FIN();
        // x counts how many of the checks for 26 to 29 return 1, and each one shortens the
        // interval by 0.1 s. For example, two matches give 0.8 s, and none leaves the default of 1
        // s.
        x = 0;
        if (gs.rSearch (29) == 1) x++;
        if (gs.rSearch (28) == 1) x++;
        if (gs.rSearch (27) == 1) x++;
        if (gs.rSearch (26) == 1) x++;
        if (x == 1) GoTime = 0.9f;
        if (x == 2) GoTime = 0.8f;
        if (x == 3) GoTime = 0.7f;
        if (x == 4) GoTime = 0.6f;
    }

    // fills slots from..to of a wave by repeating the given enemy pattern
    void Put(int wave, int from, int to, params int[] pattern)
    {
        // Writes the pattern as whole blocks starting at `from`, stepping by the pattern length
        // while the block start is below `to`. If (to − from) is not a multiple of the length, the
        // last block still runs past `to`. Put(15, 0, 14, 2, 1) writes block starts 0, 2, …, 12
        // and so fills slots 0–13. Any slots it does not touch keep their current value.
        for (int i = from; i < to; i += pattern.Length) {
            for (int k = 0; k < pattern.Length; k++) {
                En[i + k, wave] = pattern[k];
            }
        }
    }

    // Update is called once per frame
    /*1 はアマルガム
     2 はプラント
     3 はハンター
     4 モノリス
     5 はスコーカー(センター Aup Bdown)
     6 はフリブル
     7 はブロッソム
     8 コルトイド Aup Bdown
     9 はバウンサー
     10 はビーコン
     11 はギアギー
     12 はバーサーカー
     13 はジャガーノート
     14 はワインド
     15 はウィル-O-ウィスプ
     16 はハンドラー
     17 はタワー
     18 はスリー
     19 はスフィア
     20 はテトラー
     21 はダイアー
     22 はユニヴァース
     23 はヴォルテックス
     24 はニードル
     */

    void Update()
    {
        // Both modes are frozen while rWAIT() is nonzero; the timers do not advance during that
        // time.
        if (gs.rWAIT () == 0) {
            if (mode == 0) {
                waittime += Time.deltaTime;

                if (waittime >= GoTime) {
                    waittime = 0;
                    // For table value v in 1..24, this chain spawns EnUnit[(v - 1) % 8] and calls
                    // setN(GoN, v - 1). For example, 13 gives EnUnit[4] with setN(GoN, 12). Any
                    // other value spawns nothing, but GoN still advances.
                    if (En[GoN, gs.rWAVE ()] == 1) {
                        // The integer Random.Range excludes its upper bound, so x is between -120
                        // and -22, while y and z are fixed at 113 and 413.
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[0]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 0);
                    } else if (En[GoN, gs.rWAVE ()] == 2) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[1]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 1);
                    } else if (En[GoN, gs.rWAVE ()] == 3) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[2]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 2);
                    } else if (En[GoN, gs.rWAVE ()] == 4) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[3]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 3);
                    } else if (En[GoN, gs.rWAVE ()] == 5) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[4]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 4);
                    } else if (En[GoN, gs.rWAVE ()] == 6) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[5]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 5);
                    } else if (En[GoN, gs.rWAVE ()] == 7) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[6]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 6);
                    } else if (En[GoN, gs.rWAVE ()] == 8) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[7]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 7);
                    } else if (En[GoN, gs.rWAVE ()] == 9) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[0]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 8);
                    } else if (En[GoN, gs.rWAVE ()] == 10) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[1]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 9);
                    } else if (En[GoN, gs.rWAVE ()] == 11) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[2]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 10);
                    } else if (En[GoN, gs.rWAVE ()] == 12) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[3]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 11);
                    } else if (En[GoN, gs.rWAVE ()] == 13) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[4]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 12);
                    } else if (En[GoN, gs.rWAVE ()] == 14) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[5]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 13);
                    } else if (En[GoN, gs.rWAVE ()] == 15) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[6]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 14);
                    } else if (En[GoN, gs.rWAVE ()] == 16) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[7]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 15);
                    } else if (En[GoN, gs.rWAVE ()] == 17) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[0]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 16);
                    } else if (En[GoN, gs.rWAVE ()] == 18) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[1]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 17);
                    } else if (En[GoN, gs.rWAVE ()] == 19) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[2]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 18);
                    } else if (En[GoN, gs.rWAVE ()] == 20) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[3]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 19);
                    } else if (En[GoN, gs.rWAVE ()] == 21) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[4]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 20);
                    } else if (En[GoN, gs.rWAVE ()] == 22) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[5]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 21);
                    } else if (En[GoN, gs.rWAVE ()] == 23) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[6]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 22);
                    } else if (En[GoN, gs.rWAVE ()] == 24) {
                        int x = Random.Range(-120, -21);
                        GameObject EN = Instantiate(EnUnit[7]);
                        EN.transform.position = new Vector3(x, 113, 413);
                        EN.GetComponent<EnA>().setN(GoN, 23);
                    }
                    // After a spawn, a 0 in the next slot switches to mode 1. That 0 is tested
                    // only after slot GoN has been used, so slot 0 of a wave is read even if it
                    // holds 0.
                    GoN++;
                    if (En [GoN, gs.rWAVE ()] == 0) {
                        mode = 1;
                    }
                }
            } else if (mode == 1) {
                // Mode 1 checks only once every two seconds rather than every frame.
                waittime += Time.deltaTime;
                if (waittime >= 2f) {
                    waittime = 0;
                    int y = 0;
                    // Scans rEnInfo(i, 0) for i from 0 to 98; any positive entry keeps the wave
                    // from advancing.
                    for (int i = 0; i <= 98; i++) {
                        if (gs.rEnInfo (i, 0) > 0) y = 1;

                    }
                    // GoN and mode are reset and the wave number is incremented before EF is
                    // created, so WAVET receives the new wave number rather than the finished one.
                    if (y == 0) {
                        mode = 0;
                        GoN = 0;
                        gs.setWAVE (gs.rWAVE () + 1);
                        Instantiate(EF).GetComponent<WAVET>().setN(gs.rWAVE ());
                    }
                }

            }
        }
    }
}
