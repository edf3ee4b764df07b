/*
 * Drives a five-button menu and the panel switches it starts, as a frame-by-frame state machine
 * held in mode and waittime. Start numbers the child buttons TB0 to TB4, whose clicks reach PUT.
 * PUT acts only while gs.rTTr() is 0 and picks a starting mode. Update then steps through that
 * mode: call gs.FOUT, wait 0.5 s, move panels by putting one at the origin and the others at x =
 * 500, call gs.FIN, wait another 0.5 s, and clear gs WAIT. When gs.rTTr() turns 1, the same steps
 * bring this panel back, while button 0 instead resets game values in gs and reloads SampleScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TTTT : MonoBehaviour
{
    GameSystem gs;
    GameObject sui;
    GameObject gui;
    GameObject zui;

    /// <summary>
    /// 0 means idle; 1-3, 5-6, 7-8, 10-12 and 20-22 are the steps of the sequences Update walks
    /// through.
    /// </summary>
    private int mode;
    /// <summary>
    /// Seconds spent in the current waiting step; each step that finishes its wait sets it back to
    /// 0 so the next wait starts fresh.
    /// </summary>
    private float waittime;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        sui = GameObject.Find("SUI");
        gui = GameObject.Find("GUI");
        zui = GameObject.Find("ZUI");
        // Each button learns its index here and later passes it back to PUT; the loop expects
        // children named TB0 to TB4.
        for (int i = 0; i < 5; i++) transform.Find("TB" + i).gameObject.GetComponent<TTTTmb>().setN(i);

        gs.playBGM(0);
    }

    public void PUT(int n)
    {
        // Clicks are ignored while a return to this panel is pending (rTTr 1), so a new sequence
        // can't start on top of it.
        if (gs.rTTr() == 0)
        {
            gs.playSE(9);
            if (n == 0)
            {
                // Unlike the other sequences, mode 7 waits 2 s rather than 0.5 s before acting in
                // Update.
                mode = 7;
                gs.outBGM();
            }else if (n == 1)
            {
                mode = 1;
                waittime = 0;
                // WAIT 1 makes TTTTmb ignore further clicks until the sequence finishes and clears
                // it.
                gs.setWAIT(1);
            }else if (n == 2)
            {
                mode = 10;
                waittime = 0;
                gs.setWAIT(1);
                // Mode 10 also sets WAVE to -1 and GAIN to 1; the return sequence in Update sets
                // WAVE back to 0 and GAIN to 0.
                gs.setWAVE(-1);
                gs.setGAIN(1);
            }else if (n == 3)
            {
                mode = 20;
                waittime = 0;
                gs.setWAIT(1);
            }else if (n == 4)
            {
                Application.Quit();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each sequence has its own if-chain and their mode numbers don't overlap, so only one
        // chain acts per frame, apart from the return chain below, which starts from mode 0.
        if (mode == 1)
        {
            // The first step of a sequence lasts one frame: FOUT is called once and the mode moves
            // on.
            gs.FOUT();
            mode = 2;
        }else if (mode == 2)
        {
            waittime += Time.deltaTime;
            // Example: at 60 frames per second deltaTime is about 0.017, so this wait ends after
            // about 30 frames.
            if (waittime >= 0.5f)
            {
                waittime = 0;
                mode = 3;
                // x = 500 moves a panel aside and x = 0 brings it in; here SUI comes in while this
                // menu and GUI move aside.
                sui.transform.position = new Vector3(0, 0, 0);
                transform.position = new Vector3(500, 0, 0);
                gui.transform.position = new Vector3(500, 0, 0);
                gs.FIN();
            }
        }else if (mode == 3)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.5f)
            {
                waittime = 0;
                mode = 0;
                // Clearing WAIT re-enables the menu buttons and lets UI, which checks rWAIT,
                // resume its timer.
                gs.setWAIT(0);
            }
        }

        if (mode == 10)
        {
            gs.FOUT();
            mode = 11;
        }
        else if (mode == 11)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.5f)
            {
                waittime = 0;
                mode = 12;
                // Only GUI and this menu move; SUI and ZUI keep their positions.
                gui.transform.position = new Vector3(0, 0, 0);
                transform.position = new Vector3(500, 0, 0);
                gs.FIN();
            }
        }
        else if (mode == 12)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.5f)
            {
                waittime = 0;
                mode = 0;
                gs.setWAIT(0);
            }
        }

        if (mode == 20)
        {
            gs.FOUT();
            mode = 21;
        }
        else if (mode == 21)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.5f)
            {
                waittime = 0;
                mode = 22;
                zui.transform.position = new Vector3(0, 0, 0);
                transform.position = new Vector3(500, 0, 0);
                gui.transform.position = new Vector3(500, 0, 0);
                gs.FIN();
            }
        }
        else if (mode == 22)
        {
            waittime += Time.deltaTime;
            if (waittime >= 0.5f)
            {
                waittime = 0;
                mode = 0;
                gs.setWAIT(0);
            }
        }

        // gs TTr is set to 1 by ZUI.PUTud; this chain starts only from mode 0, so any sequence
        // still running finishes first.
        if (gs.rTTr() == 1)
        {
            if (mode == 0)
            {
                gs.FOUT();
                mode = 5;
            }else if (mode == 5)
            {
                waittime += Time.deltaTime;
                if (waittime >= 0.5f)
                {
                    waittime = 0;
                    mode = 6;
                    // All three other panels move aside and this menu returns to the origin.
                    sui.transform.position = new Vector3(500, 0, 0);
                    gui.transform.position = new Vector3(500, 0, 0);
                    zui.transform.position = new Vector3(500, 0, 0);
                    transform.position = new Vector3(0, 0, 0);
                    gs.FIN();
                    gs.setWAVE(0);
                }
            }else if (mode == 6)
            {
                waittime += Time.deltaTime;
                if (waittime >= 0.5f)
                {
                    waittime = 0;
                    mode = 0;
                    gs.setWAIT(0);
                    // Resetting TTr to 0 ends this chain and lets PUT accept clicks again.
                    gs.setTTr(0);
                    gs.setGAIN(0);
                }
            }
        }

        if (mode == 7)
        {
            gs.FOUT();
            mode = 8;
        }
        else if (mode == 8)
        {
            waittime += Time.deltaTime;
            // The wait here is 2 s, not the 0.5 s used by the other sequences.
            if (waittime >= 2)
            {
                waittime = 0;
                mode = 0;
                // The Mana cap starts at 30 and gains 40 for each of searches 4, 14 and 24 that
                // reads 1; two of the three give 30 + 80 = 110, and Mana then starts full.
                gs.setManaMAX(30);
                if (gs.rSearch(4) == 1) gs.setManaMAX(gs.rManaMAX() + 40);
                if (gs.rSearch(14) == 1) gs.setManaMAX(gs.rManaMAX() + 40);
                if (gs.rSearch(24) == 1) gs.setManaMAX(gs.rManaMAX() + 40);
                gs.setMana(gs.rManaMAX());
                gs.setManaK(1);
                gs.setInfoMAX(5);
                gs.setInfo(0);
                gs.setMutiLv(1);
                // MutiLv is 1 plus 2 for each set search among 1, 11 and 21, so it ranges from 1
                // to 7.
                if (gs.rSearch(1) == 1) gs.setMutiLv(gs.rMutiLv() + 2);
                if (gs.rSearch(11) == 1) gs.setMutiLv(gs.rMutiLv() + 2);
                if (gs.rSearch(21) == 1) gs.setMutiLv(gs.rMutiLv() + 2);
                gs.setKHP(5);
                // KHP is 5 plus 15 for each set search among 0, 10 and 20, so it ranges from 5 to
                // 50.
                if (gs.rSearch(0) == 1) gs.setKHP(gs.rKHP() + 15);
                if (gs.rSearch(10) == 1) gs.setKHP(gs.rKHP() + 15);
                if (gs.rSearch(20) == 1) gs.setKHP(gs.rKHP() + 15);
                gs.setHHP(100);
                gs.setMAuto(0);
                gs.setNowH(0);
                gs.setEnTAO(0);
                // setMaInfo takes the value first, then the slot, then the field; slot 0 gets
                // fields 0 to 3 as 0, 0, 4, 1, and slots 1 to 13 are cleared below.
                gs.setMaInfo(0, 0, 0);
                gs.setMaInfo(0, 0, 1);
                gs.setMaInfo(4, 0, 2);
                gs.setMaInfo(1, 0, 3);
                for (int i = 1; i < 14; i++)
                {
                    gs.setMaInfo(0, i, 0);
                    gs.setMaInfo(0, i, 1);
                    gs.setMaInfo(0, i, 2);
                    gs.setMaInfo(0, i, 3);
                }
                gs.setWAVE(0);
                // Clears all four fields of EnInfo entries 0 to 99.
                for (int i = 0; i < 100; i++)
                {
                    gs.setEnInfo(0, i, 0);
                    gs.setEnInfo(0, i, 1);
                    gs.setEnInfo(0, i, 2);
                    gs.setEnInfo(0, i, 3);
                }
                // The scene reloads only after every value above is written; mode is already 0, so
                // no step is left pending.
                SceneManager.LoadScene("SampleScene");
            }
        }
    }
}
