/*
 * Highlights its WAKU child on hover. A click spawns EF at x 0 on this object's height and passes
 * the slot number from setN, through ONB, to the APD found from the parent upward.
 */
using UnityEngine;

public class OPT : MonoBehaviour
{

    GameSystem gs;

    GameObject waku;

    int myN = 1;

    APD apd;

    public GameObject EF;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("WAKU").gameObject;
        waku.SetActive(false);

        apd = transform.parent.gameObject.GetComponentInParent<APD>();
    }

    public void setN(int a) { 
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
        Instantiate(EF).transform.position = new Vector3(0, transform.position.y, 0);
        apd.ONB(myN);
    }
}
