/*
 * Homing projectile that picks, when created, the enemy entry with the smallest y and flies at it,
 * then subtracts its damage from that entry and shows the number. The damage is fixed in Start
 * from gs.rMaInfo(myN, 3), so setN must be called in the same frame as Instantiate, before Start
 * runs. It destroys itself on a hit, or as soon as its target's value 0 is no longer positive.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    GameSystem gs;
    DameSystem ds;
    int DAME=16;
    int SPEED = 350;
    int TAGE; //標的
    int myN = 1;

    // Use this for initialization
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ds = GameObject.Find("MainSystem").GetComponent<DameSystem>();
        if (gs.rSearch(25) == 0)
        {
            // Example: rMaInfo of 2 gives 2*3+13 = 19 here, or 2*5+19 = 29 in the other branch.
            DAME = gs.rMaInfo(myN, 3) * 3 + 13; //ダメージ
        }
        else
        {
            DAME = gs.rMaInfo(myN, 3) * 5 + 19; //ダメージ
        }
        float minY = 120;

        // Only entries with a positive value 0 and a y below 120 count; a tie keeps the lower
        // index, and if none qualify TAGE stays 0.
        for (int i = 0; i < 99; i++)
        {
            if (gs.rEnInfo(i, 0) > 0 && gs.rEnXY(i).y < minY)
            {
                minY = gs.rEnXY(i).y;
                TAGE = i;
            }
        }
    }

    public void setN(int a)
    {
        myN = a;
    }

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
            if (gs.rEnInfo(TAGE, 0) > 0)
            {
                float X = gs.rEnXY(TAGE).x - this.transform.position.x;
                float Y = gs.rEnXY(TAGE).y - this.transform.position.y;
                Vector2 ang = new Vector2(X, Y);

                //移動
                this.transform.Translate(ang.normalized * SPEED * Time.deltaTime);

                if (gs.rEnXY(TAGE).x + 5 >= this.transform.position.x && gs.rEnXY(TAGE).x- 5 <= this.transform.position.x && gs.rEnXY(TAGE).y + 5 >= this.transform.position.y && gs.rEnXY(TAGE).y - 5 <= this.transform.position.y)
                {
                    if (gs.rEnInfo(TAGE, 2) == 3)
                    {
                        if (gs.rSearch(7) == 1)
                        {
                            // Integer arithmetic: 25 becomes 50 here, or 25*15/10 = 37 below,
                            // truncated.
                            DAME = DAME * 20 / 10; //ダメージ
                        }
                        else
                        {
                            DAME = DAME * 15 / 10; //ダメージ
                        }
                    }

                    gs.setEnInfo(gs.rEnInfo(TAGE, 0) - DAME, TAGE, 0);
                    // The popup uses sprite set 2.
                    ds.setDame(DAME, gs.rEnXY(TAGE), 2);
                    gs.playSE(4);
                    Destroy(this.gameObject);
                }
            }
            else
            {
                Destroy(this.gameObject);
            }

        }
    }
}
