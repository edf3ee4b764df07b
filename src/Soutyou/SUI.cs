/*
 * Runs the search screen. Start gives the buttons BU0 to BU29 the slots 0 to 29, and RESET, GET
 * and BACK the values 30, 31 and 32; every one of them reports clicks through PUT. Picking a slot
 * stores it in NowOpt, shows its text, and shows GET only while the slot is unowned. GET buys the
 * slot, RESET refunds everything, and BACK saves and calls setTTr(1).
 */
using UnityEngine;



public class SUI : MonoBehaviour
{
    GameSystem gs;
    SText ts;
    /// <summary>
    /// -1 means no slot has been picked yet. The GET and RESET branches check this before using
    /// NowOpt.
    /// </summary>
    int NowOpt = -1;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ts = transform.Find("Canvas").gameObject.GetComponent<SText>();
        for (int i = 0; i < 30; i++)
        {
            transform.Find("BU" + i).gameObject.GetComponent<SBU>().setN(i);
        }
        transform.Find("RESET").gameObject.GetComponent<SUIsoB>().setN(30);
        transform.Find("GET").gameObject.GetComponent<SUIsoB>().setN(31);
        transform.Find("BACK").gameObject.GetComponent<SUIsoB>().setN(32);
        // GET stays hidden until a slot is picked.
        transform.Find("GET").gameObject.SetActive(false);
    }
    public void PUT(int a)
    {
        if(a < 30)
        {
            NowOpt = a;
            ts.setText(a);

            if (gs.rSearch(NowOpt) == 0)
            {
                transform.Find("GET").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("GET").gameObject.SetActive(false);
            }
        }
        else
        {
            if(a == 30)
            {
                // Reset restores points to the maximum, sets the price back to 10 and clears all
                // 30 flags. GET is then shown even with no slot picked, and pressing it in that
                // state does nothing.
                gs.setSPoint(gs.rSPointMAX());
                gs.setNowSCost(10);
                for (int i = 0; i < 30; i++) {
                    gs.setSearch(0, i);
                }
                if (NowOpt > -1)
                {
                    ts.setText(NowOpt);
                }
                transform.Find("GET").gameObject.SetActive(true);
                gs.playSE(9);
            }
            else if(a == 31)
            {
                if(NowOpt >= 0)
                {
                    if (gs.rSearch(NowOpt) == 0)
                    {
                        // Example: with 25 points and a price of 20, the purchase leaves 5 points
                        // and raises the price to 30. With a price of 30 and 25 points, the click
                        // is silently ignored.
                        if(gs.rNowSCost() <= gs.rSPoint())
                        {
                            gs.setSPoint(gs.rSPoint() - gs.rNowSCost());
                            gs.setNowSCost(gs.rNowSCost() + 10);
                            gs.setSearch(1, NowOpt);
                            transform.Find("GET").gameObject.SetActive(false);
                            ts.setText(NowOpt);
                            gs.playSE(9);
                        }
                    }
                }
            }
            else if(a == 32)
            {
                gs.save();
                gs.setTTr(1);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
