/*
 * Highlights a slot on hover. For slot 0, or any slot whose type code from gs.rMaInfo is above 0,
 * it also spawns the ME tooltip beside the slot; leaving destroys it.
 */
using UnityEngine;

public class MBS : MonoBehaviour
{

    GameSystem gs;

    GameObject waku;

    GameObject set;

    /// <summary>
    /// Set to 1 only while a tooltip exists, so OnMouseExit destroys only what OnMouseEnter
    /// created.
    /// </summary>
    int memo = 0;

    int myN=1;
    public GameObject ME;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("waku").gameObject;
        waku.SetActive(false);
    }

    public void setN(int a)
    {
        myN = a;
    }

    private void OnMouseEnter()
    {
        waku.SetActive(true);
        if (gs.rMaInfo(myN, 0) > 0 || myN == 0)
        {
            set = Instantiate(ME);
            set.transform.position = new Vector3(transform.position.x + 50, transform.position.y - 30, 0);
            if (myN == 6 || myN == 13) { set.transform.position = new Vector3(transform.position.x + 50, transform.position.y, 0); }
            // Called before the tooltip's Start runs, so BMEMO builds its text for this slot.
            set.GetComponent<BMEMO>().setN(myN);
            memo = 1;
        }
    }

    private void OnMouseExit()
    {
        waku.SetActive(false);
        if (memo == 1)
        {
            memo = 0;
            Destroy(set.gameObject);
        }
    }
}
