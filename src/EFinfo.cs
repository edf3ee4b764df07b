/*
 * Moves this object straight toward the point (20, 35) at 300 units per second while gs.rWAIT()
 * returns 0. On arrival it raises gs's info count by one, plays sound 12 and destroys itself.
 */
using UnityEngine;

public class EFinfo : MonoBehaviour
{
    GameSystem gs;
    int SPEED = 300;
    float mX = 20; //終点
    float mY = 35;

    // Use this for initialization
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
                float X = mX - this.transform.position.x;
                float Y = mY - this.transform.position.y;
                Vector2 ang = new Vector2(X, Y);

                //移動
                this.transform.Translate(ang.normalized * SPEED * Time.deltaTime);

                // Arrival means being within 5 units of the end point on both axes; one frame's
                // step is 300 times the frame time, e.g. 5 units at 60 frames per second.
                if (mX + 5 >= this.transform.position.x && mX - 5 <= this.transform.position.x && mY + 5 >= this.transform.position.y && mY - 5 <= this.transform.position.y)
                {
                gs.setInfo(gs.rInfo()+1);
                    gs.playSE(12);
                    Destroy(this.gameObject);
                }
        }
    }
}
