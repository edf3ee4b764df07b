/*
 * Menu button that shows its WAKU frame while hovered and, on click, passes the index from
 * TTTT.Start to TTTT.PUT, but only while gs.rWAIT() is 0.
 */
using UnityEngine;

public class TTTTmb : MonoBehaviour
{
    GameSystem gs;

    GameObject waku;

    private int myN;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("WAKU").gameObject;
        waku.SetActive(false);
    }

    public void setN(int n)
    {
        myN = n;
    }

    private void OnMouseEnter()
    {
        waku.SetActive(true);
    }

    private void OnMouseExit()
    {
        waku.SetActive(false);
    }

    private void OnMouseDown()
    {
        if (gs.rWAIT() == 0) transform.parent.gameObject.GetComponentInParent<TTTT>().PUT(myN);
    }
}
