/*
 * A hover-framed button for RESET, GET or BACK that sends its index to the SUI above its parent
 * when clicked while gs.rWAIT() is 0.
 */
using UnityEngine;

public class SUIsoB : MonoBehaviour
{
    GameSystem gs;
    GameObject waku;
    int myN, S;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("WAKU").gameObject;
        waku.SetActive(false);
        S = 1;
    }

    public void setN(int a)
    {
        myN = a;
    }
    private void OnEnable()
    {
        // S is set only in Start. The first OnEnable runs before Start, when waku is still unset,
        // so the frame is cleared only on later re-enables, such as SUI showing GET again.
        if(S == 1)
        {
            waku.SetActive(false);
        }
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
        if (gs.rWAIT() == 0)
        {
            transform.parent.gameObject.GetComponentInParent<SUI>().PUT(myN);
        }
    }
}
