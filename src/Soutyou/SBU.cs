/*
 * A button for one search slot. Its opt child is shown while gs.rSearch(myN) is non-zero. WAKU
 * lights on hover and, after a click, stays lit while gs.rSUIput() still equals myN. A click made
 * while not waiting records myN with setSUIput and sends it to the SUI above the parent.
 */
using UnityEngine;

public class SBU : MonoBehaviour
{
    GameSystem gs;
    GameObject waku, opt;
    /// <summary>
    /// memoON starts at 100, which rSearch is compared against, so the first Update syncs opt
    /// unless Start has already hidden it and set memoON to 0.
    /// </summary>
    int myN, memo, memoON = 100;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("WAKU").gameObject;
        opt = transform.Find("opt").gameObject;
        waku.SetActive(false);
        if (gs.rSearch(myN) == 0)
        {
            opt.SetActive(false);
            memoON = 0;
        }
    }
    public void setN(int a)
    {
        myN = a;
    }
    private void OnMouseEnter()
    {
        waku.SetActive(true);
    }

    private void OnMouseExit()
    {
        // After a click, memo keeps the frame lit when the pointer leaves.
        if (memo == 0)
        {
            waku.SetActive(false);
        }
    }
    private void OnMouseDown()
    {
        if (gs.rWAIT() == 0)
        {
            memo = 1;
            gs.setSUIput(myN);
            transform.parent.gameObject.GetComponentInParent<SUI>().PUT(myN);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(gs.rSearch(myN) != memoON)
        {
            memoON = gs.rSearch(myN);
            if(memoON == 0)
            {
                opt.SetActive(false);
            }
            else
            {
                opt.SetActive(true);
            }
        }
        // When another button becomes the selection, this one drops its kept highlight.
        if (gs.rSUIput() != myN)
        {
            if (memo == 1)
            {
                memo = 0;
                waku.SetActive(false);
            }
        }
    }
}
