using UnityEngine;

public class GUI : MonoBehaviour
{
    GameSystem gs;
    /// <summary>
    /// This runs in Awake, not Start, so the buttons have their indices before their own Start
    /// reads myN.
    /// </summary>
    private void Awake()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        for (int i = 0; i < 6; i++)
        {
            transform.Find("GBo" + (i + 1)).gameObject.GetComponent<GBU>().setN(i);
        }
        transform.Find("GB0").gameObject.GetComponent<GBUud>().setN(0);
        transform.Find("GB1").gameObject.GetComponent<GBUud>().setN(1);
        transform.Find("BACK").gameObject.GetComponent<GBUud>().setN(2);
    }

    /// <summary>
    /// Repeats GBU's rGunlook check, then switches HO to variant a and dims every other selector.
    /// </summary>
    public void PUT(int a)
    {
        if (gs.rGunlook() >= a)
        {
            transform.Find("HO").gameObject.GetComponent<HO>().cha(a);
            for (int i = 0; i < 6; i++)
            {
                if (a != i)
                {
                    transform.Find("GBo" + (i + 1)).gameObject.GetComponent<GBU>().setEND();
                }
            }
        }
    }
    public void PUTud(int a)
    {
        // 0 advances HO one stage, 1 steps it back, and 2 calls gs.setTTr(1).
        if(a == 0)
        {
            transform.Find("HO").gameObject.GetComponent<HO>().next();
        }else if(a == 1)
        {
            transform.Find("HO").gameObject.GetComponent<HO>().ba();
        }else if(a == 2)
        {
            gs.setTTr(1);
        }
    }
}
