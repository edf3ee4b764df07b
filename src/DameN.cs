/*
 * Shows a damage number of up to four digits as sprites on four child renderers, briefly enlarges
 * it, then hides it again. setDame picks each digit's sprite and shows only the digits from the
 * first non-zero one onward. Update then grows the object and clears every digit after 0.2
 * seconds. Start must have run before setDame, because Start looks up the four renderers.
 */
using UnityEngine;

public class DameN : MonoBehaviour
{

    SpriteRenderer d1, d2, d3, d4;
    /// <summary>
    /// Sprites are read in groups of ten, one group per value of c in setDame, at index digit plus
    /// c times 10.
    /// </summary>
    public Sprite[] Sp = new Sprite[60];
    /// <summary>
    /// 1 while the popup is growing and waiting to hide; 0 when idle.
    /// </summary>
    int on = 0; //起動切り替え

    float waittime = 0;

    /// <summary>
    /// Count of digits shown so far, so zeros after the first shown digit stay visible; it is reset
    /// to 0 at the end of each setDame.
    /// </summary>
    int N1; //見せる

    float size = 1.0f;

    // Use this for initialization
    void Start()
    {

        d1 = this.transform.Find("d1").gameObject.GetComponent<SpriteRenderer>();
        d2 = this.transform.Find("d2").gameObject.GetComponent<SpriteRenderer>();
        d3 = this.transform.Find("d3").gameObject.GetComponent<SpriteRenderer>();
        d4 = this.transform.Find("d4").gameObject.GetComponent<SpriteRenderer>();

        Color C = d1.color;
        C.a = 0;
        d1.color = C;
        d2.color = C;
        d3.color = C;
        d4.color = C;
    }
    /// <summary>
    /// Example: D = 305 hides the thousands digit, then shows 3, 0 and 5, because once d2 is shown
    /// N1 carries visibility to the lower digits. D = 0 leaves every digit hidden.
    /// </summary>
    public void setDame(int D, Vector2 XY, int c)
    {
        on = 1;

        Color C1 = d1.color;
        C1.a = 0;
        d1.color = C1;
        d2.color = C1;
        d3.color = C1;
        d4.color = C1;
        // From here on C1 is the opaque form of d1's colour, used for each digit that is shown.
        C1.a = 1;
        waittime = 0f;

        if (D > 9999)
        {
            D = 9999;
        }
        int a = D / 1000;

        d1.sprite=Sp[a+c*10];

        if (a>0)
        {
            d1.color=C1;
            N1 = 1;
        }
            D -= a * 1000;
        a = D / 100;

        d2.sprite = Sp[a + c * 10];

        if (a>0 || N1==1)
        {
            d2.color = C1;
            N1 = 2;
        }

        D -= a * 100;

        a = D / 10;

        d3.sprite = Sp[a + c * 10];

        if (a > 0 || N1 == 2)
        {
            d3.color = C1;
            N1 = 3;
        }

        a = D - a * 10;

        d4.sprite = Sp[a + c * 10];

        if (a > 0 || N1 == 3)
        {
            d4.color = C1;
        }

        N1 = 0;


        // Growth restarts from full size, so a reused popup doesn't keep the scale of its last
        // use.
        size = 1.0f;

        transform.localScale = new Vector3(1, 1, 1);
        this.transform.position = new Vector3(XY.x, XY.y, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (on == 1)
        {
            // At 4 per second the scale passes 1.3 in about 0.075 seconds and then stops growing;
            // it holds until the next setDame.
            if (size < 1.3f)
            {
                size += Time.deltaTime * 4.0f;
            }

            transform.localScale = new Vector3(size, size, 1);

            waittime += Time.deltaTime;
            if (waittime >= 0.2f)
            {
                waittime = 0f;
                on = 0;

                Color C = d1.color;
                C.a = 0;
                d1.color = C;
                d2.color = C;
                d3.color = C;
                d4.color = C;
            }

        }
    }
}
