/*
 * Button that shows its WAKU frame on hover and, on click, calls ZUI.PUTud, which sets gs TTr to 1
 * so that TTTT brings its own panel back.
 */
using UnityEngine;

public class ZBU : MonoBehaviour
{
    GameSystem gs;

    GameObject waku;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();

        waku = transform.Find("WAKU").gameObject;
        waku.SetActive(false);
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
        transform.parent.gameObject.GetComponentInParent<ZUI>().PUTud();
    }
}
