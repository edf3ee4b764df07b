/*
 * Shows the end-of-run result screen, awards score points once in Start, and then waits for a
 * click to leave. Start picks a defeat or clear layout from gs.rKHP(), adds gs.rWAVE() to the
 * points, credits them to both the maximum and current totals and saves. Update runs a two-phase
 * timer: two seconds in, a left click starts the fade-out. Two seconds after that, the scene TTTT
 * is loaded and the wait and end flags are reset to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GEND : MonoBehaviour
{
    GameSystem gs;
    Text te;

    float waittime = 0;

    int mode = 0;

    float waittimeA=0;
    int memo = 0;

    public GameObject[] SUTA;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();

        te = transform.Find("CCCC").transform.Find("T1").GetComponent<Text>();

        int SP = 0;


        // A zero or negative rKHP() counts as defeat; any positive value takes the clear branch.
        if (gs.rKHP() <= 0)
        {
            transform.Find("CCCC").transform.Find("T1").GetComponent<Text>().text = "捕虜を奪還された";
            transform.Find("CCCC").transform.Find("N2").GetComponent<Text>().text = gs.rNowH()+"人";

            SP = 0;
            // A count of one to five from rNowH() gives 10 points; 0 and any value without a case
            // keep 0. With rNowH() at 3 and rWAVE() at 7, the screen shows 17.
            switch (gs.rNowH())
            {
                case 0:SP = 0;break;
                case 1:SP = 10;break;
                case 2:SP = 10;break;
                case 3:SP = 10;break;
                case 4:SP = 10;break;
                case 5:SP = 10;break;
            }
        }
        else
        {
            transform.Find("CCCC").transform.Find("T1").GetComponent<Text>().text = "完全攻略達成";
            transform.Find("CCCC").transform.Find("N2").GetComponent<Text>().text = (gs.rNowH()+1) + "人";
            // A clear is worth 210 before the wave bonus, so rWAVE() at 7 gives 217.
            SP = 210;

            int Sa = 0;
            if (gs.rSearch(29) == 1) { Sa++; }
            if (gs.rSearch(28) == 1) { Sa++; }
            if (gs.rSearch(27) == 1) { Sa++; }
            if (gs.rSearch(26) == 1) { Sa++; }
        }
            
        SP += gs.rWAVE();
        transform.Find("CCCC").transform.Find("N3").GetComponent<Text>().text = gs.rEnTAO() + "人";
        transform.Find("CCCC").transform.Find("N4").GetComponent<Text>().text = (SP)+"";

        // The same SP is added to both totals, and gs.save() follows immediately.
        gs.setSPointMAX(gs.rSPointMAX() + SP);
        gs.setSPoint(gs.rSPoint() + SP);

        gs.save();

    }

    // Update is called once per frame
    void Update()
    {
        // Only on a clear, T1 is overwritten every half second, cycling through four colours and
        // replacing the heading Start wrote.
        if (gs.rKHP() > 0)
        {
            waittimeA += Time.deltaTime;
            if (waittimeA >= 0.5f)
            {
                waittimeA = 0;
                if (memo == 0) { te.text = "<color=#0000ff>体験版はここまでです</color>"; memo = 1; }else
                if (memo == 1) { te.text = "<color=#00ffff>体験版はここまでです</color>"; memo = 2; } else
                if (memo == 2) { te.text = "<color=#ffff00>体験版はここまでです</color>"; memo = 3; } else
                if (memo == 3) { te.text = "<color=#00ffff>体験版はここまでです</color>"; memo = 0; }
            }
        }

        if (mode == 0) {
            waittime+= Time.deltaTime;
            if(waittime>=2 &&Input.GetMouseButtonDown(0))
            {
                // Resetting here makes the second two-second wait count from the click.
                waittime = 0;
                mode = 1;
                gs.FOUT();
                gs.outBGM();
            }
        }
        else
        {
            waittime += Time.deltaTime;
            if (waittime >= 2) {
                SceneManager.LoadScene("TTTT");
                gs.setWAIT(0);
                gs.setGend(0);
                gs.FIN();
            }
        }


    }
}
