/*
 * Flies toward (20, -15) at 400 units per second. On arrival it lowers rKHP() by DAME, clamped at
 * 0, plays sound 11 and destroys itself. Unlike the other movers here, it does not check rWAIT(),
 * so it keeps moving during waits.
 */
using UnityEngine;

public class KDAME : MonoBehaviour
{
    private GameSystem gs;
    private int SPEED = 400,DAME=1;
    private float mX = 20,mY = -15;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        float X = mX - transform.position.x;
        float Y = mY - transform.position.y;
        Vector2 DIRE = new Vector2(X,Y);
        transform.Translate(DIRE.normalized * SPEED *Time.deltaTime);
        if(mX+5>=transform.position.x && mX-5<=transform.position.x && mY+5>=transform.position.y && mY-5<=transform.position.y){
            if(gs.rKHP() < 0){ gs.setKHP(0); }
            gs.setKHP(gs.rKHP()-DAME);
            if(gs.rKHP() < 0){ gs.setKHP(0); }
            gs.playSE(11);
            Destroy(gameObject);
        }
    }
}
