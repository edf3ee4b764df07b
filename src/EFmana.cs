/*
 * Flies toward (20, 93) at 300 units per second while rWAIT() is 0. On arriving within 5 units it
 * adds 5 to rMana(), capped at rManaMAX(), and destroys itself.
 */
using UnityEngine;

public class EFmana : MonoBehaviour
{
    private int SPEED = 300;
    private float mX = 20,mY = 93;
    private GameSystem gs;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        if(gs.rWAIT() == 0){
            float X = mX - transform.position.x;
            float Y = mY - transform.position.y;
            Vector2 DIRE = new Vector2(X,Y);
            transform.Translate(DIRE.normalized * SPEED *Time.deltaTime);
            if(mX+5>=transform.position.x && mX-5<=transform.position.x && mY+5>=transform.position.y && mY-5<=transform.position.y){
                gs.setMana(gs.rMana()+5);
                // The cap is applied after the addition: 98 of a maximum of 100 becomes 103 and is
                // then set to 100.
                if(gs.rMana() > gs.rManaMAX()){ gs.setMana(gs.rManaMAX()); }
                Destroy(gameObject);
            }
        }
    }
}
