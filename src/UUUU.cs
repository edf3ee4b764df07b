/*
 * Flies at 300 units per second to a grid cell chosen by GO. On arrival it calls setMaInfo with 0
 * for entry GO and destroys itself, pausing while rWAIT() is non-zero.
 */
using UnityEngine;

public class UUUU : MonoBehaviour
{
    private GameSystem gs;
    private int SPEED = 300;
    private int GO = 0;
    private float mX,mY;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        // GO 0..6 map to the column at x -195.5 and GO 7 and above to x -162.5. Rows step down 33
        // from y 99, so GO 9 gives (-162.5, 33).
        float sx = -195.5f;
        if(GO >= 7)
        {
            sx = -195.5f+33;
        }
        float sy = 99;
        if(GO <= 6){
            sy = sy-GO*33;
        }else{
            sy = sy-(GO-7)*33;
        }
        mX = sx;
        mY = sy;
    }
    /// <summary>
    /// Call this right after Instantiate: Start turns GO into the target cell.
    /// </summary>
    public void setN(int a){
        GO = a;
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
                gs.setMaInfo(0,GO,1);
                Destroy(gameObject);
            }
        }
    }
}
