/*
 * Hover target for ZUI: its sprite stays fully transparent until the pointer enters and is opaque
 * while the pointer stays over it. A click passes the index from ZUI.Start to ZUI.PUT, with no
 * WAIT check.
 */
using UnityEngine;

public class Z : MonoBehaviour
{
    GameSystem gs;

    private SpriteRenderer mySR;

    private int myN;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();

        mySR = GetComponent<SpriteRenderer>();
        Color col = mySR.color;
        col.a = 0;
        mySR.color = col;
    }

    public void setN(int n)
    {
        myN = n;
    }

    private void OnMouseEnter()
    {
        Color col = mySR.color;
        col.a = 1;
        mySR.color = col;
    }

    private void OnMouseExit()
    {
        Color col = mySR.color;
        col.a = 0;
        mySR.color = col;
    }

    private void OnMouseDown()
    {
        transform.parent.gameObject.GetComponentInParent<ZUI>().PUT(myN);
    }
}
