/*
 * Spawns effect prefabs from EF on fixed timers, but only while gs.rWAIT() returns 0. Each timer
 * belongs to one search slot and only runs while gs.rSearch reports that slot as 1. When a timer
 * passes its threshold it resets to zero and spawns its prefab. Slots 3, 13 and 23 share prefab
 * EF[4] but keep separate timers, so owning several of them makes them fire independently.
 */
using UnityEngine;

public class PMagic : MonoBehaviour
{
    GameSystem gs;
    public GameObject[] EF;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
    }

    /// <summary>
    /// Elapsed seconds per slot. They keep their value while the game waits or the slot is 0, so a
    /// timer resumes where it stopped instead of restarting.
    /// </summary>
    float waittimeM, waittimeK, waittimeE, waittimeI, waittimeMA1, waittimeMA2, waittimeMA3;
    int Kcount;
    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
            if (gs.rSearch(15) == 1)
            {
                waittimeM += Time.deltaTime;
                if (waittimeM >= 5f)
                {
                    // Setting the timer to zero instead of subtracting 5 drops the last frame's
                    // overshoot, so each interval runs slightly past 5 seconds.
                    waittimeM = 0f;
                    Instantiate(EF[0]);
                }
            }
            if (gs.rSearch(16) == 1)
            {
                waittimeK += Time.deltaTime;
                if (waittimeK >= 20f)
                {
                    waittimeK = 0f;
                    Instantiate(EF[1]);
                }
            }
            if (gs.rSearch(17) == 1)
            {
                waittimeE += Time.deltaTime;
                if (waittimeE >= 15f)
                {
                    waittimeE = 0f;
                    // Kcount is never reset, so setN receives 5 on the first spawn, then 10, 15
                    // and so on, growing by 5 each time.
                    Kcount++;
                    var G = Instantiate(EF[2]);
                    // The spawn point is fixed in world space, not placed relative to this object.
                    G.transform.position = new Vector3(-68f, -110f, 0f);
                    G.GetComponent<KAENDAN>().setN(Kcount * 5);
                }
            }
            if (gs.rSearch(18) == 1)
            {
                waittimeI += Time.deltaTime;
                if (waittimeI >= 30f)
                {
                    waittimeI = 0f;
                    Instantiate(EF[3]);
                }
            }

            if (gs.rSearch(3) == 1)
            {
                waittimeMA1 += Time.deltaTime;
                if (waittimeMA1 >= 10f)
                {
                    waittimeMA1 = 0f;
                    Instantiate(EF[4]);
                }
            }
            if (gs.rSearch(13) == 1)
            {
                waittimeMA2 += Time.deltaTime;
                if (waittimeMA2 >= 10f)
                {
                    waittimeMA2 = 0f;
                    Instantiate(EF[4]);
                }
            }
            if (gs.rSearch(23) == 1)
            {
                waittimeMA3 += Time.deltaTime;
                if (waittimeMA3 >= 10f)
                {
                    waittimeMA3 = 0f;
                    Instantiate(EF[4]);
                }
            }
        }
    }
}
