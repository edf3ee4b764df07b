using UnityEngine;

public class EFhoshi : MonoBehaviour
{
    SpriteRenderer mySR;
    float waittime=0;
    // Start is called before the first frame update
    void Start()
    {
        mySR = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        waittime += Time.deltaTime;
        // The check comes before the fade, so alpha 1-2t stops at 0 and never goes negative. Scale
        // grows to at most 1.5 over the 0.5 s lifetime.
        if (waittime >= 0.5f) { waittime=0;Destroy(this.gameObject); return; }
        Color set = mySR.color;
        set.a = 1f-waittime*2;
        mySR.color = set;
        this.transform.localScale = new Vector3(1f + waittime, 1f + waittime,1f);
    }
}
