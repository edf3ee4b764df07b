using UnityEngine;

public class GBU : MonoBehaviour
{
    GameSystem gs;
    GameObject waku;
    SpriteRenderer mySR;
    int myN;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("WAKU").gameObject;
        mySR = GetComponent<SpriteRenderer>();
        waku.SetActive(false);
        // GUI.Awake calls setN before this Start runs, so myN is already set here.
        if (myN > 0)
        {
            Color c = mySR.color;
            c.a = 0.6f;
            mySR.color = c;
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
        waku.SetActive(false);
    }
    private void OnMouseDown()
    {
        if(gs.rGunlook() >= myN)
        {
            transform.parent.gameObject.GetComponentInParent<GUI>().PUT(myN);
            Color c = mySR.color;
            c.a = 1f;
            mySR.color = c;
        }
    }
    public void setEND()
    {
        Color c = mySR.color;
        c.a = 0.6f;
        mySR.color = c;
    }
}
