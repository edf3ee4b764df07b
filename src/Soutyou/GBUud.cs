using UnityEngine;

public class GBUud : MonoBehaviour
{
    GameSystem gs;
    GameObject waku;
    int myN;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("WAKU").gameObject;
        waku.SetActive(false);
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
        // GetComponentInParent searches upward from the parent, so the GUI must sit on the parent
        // or on one of its ancestors.
        transform.parent.gameObject.GetComponentInParent<GUI>().PUTud(myN);
    }
}
