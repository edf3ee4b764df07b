/*
 * Shows gs.rSPoint() as four digit sprites, t0 to t3, and rebuilds them only when the value
 * changes. Values above 9999 show as 9999.
 */
using UnityEngine;

public class SUIN : MonoBehaviour
{
    GameSystem gs;
    SpriteRenderer[] g = new SpriteRenderer[4];
    int memoG;
    public Sprite[] st;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        for(int i = 0; i < 4; i++)
        {
            g[i] = transform.Find("t" + i).gameObject.GetComponent<SpriteRenderer>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // memoG starts at 0, so a total of 0 at start leaves the sprites as placed in the scene
        // until the value changes.
        if(memoG != gs.rSPoint())
        {
            memoG = gs.rSPoint();
            int a = memoG;
            if(a > 9999)
            {
                a = 9999;
            }
            // Example: 4072 gives 4, then 0, 7 and 2. st must hold the sprites for digits 0 to 9.
            int m = a / 1000;
            g[0].sprite = st[m];
            a -= m * 1000;
            m = a / 100;
            g[1].sprite = st[m];
            a -= m * 100;
            m = a / 10;
            g[2].sprite = st[m];
            m = a - m * 10;
            g[3].sprite = st[m];
        }
    }
}
