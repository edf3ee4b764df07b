/*
 * Handles the click attack and mana regeneration, both paused while gs.rWAIT() is nonzero. A left
 * click whose world x lies between -140 and 0 spends 6 mana when gs.rSearch(12) returns 1,
 * otherwise 3, and spawns EF at the click point. With too little mana, the click does nothing.
 */
using UnityEngine;

public class Magic : MonoBehaviour
{
    GameSystem gs;
    Camera cam;

    DameSystem ds;

    float waittime = 0;

    public GameObject EF;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        ds = GameObject.Find("GameSystem").GetComponent<DameSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gs.rWAIT() == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 Mouse = this.cam.ScreenToWorldPoint(Input.mousePosition);
                if (Mouse.x >= -140 && Mouse.x <= 0)
                {
                    if (gs.rSearch(12) == 1)
                    {
                        if (gs.rMana() >= 6)
                        {

                            gs.setMana(gs.rMana() - 6);
                            Instantiate(EF).transform.position = new Vector3(Mouse.x, Mouse.y, 0);

                        }
                    }
                    else
                    {
                        if (gs.rMana() >= 3)
                        {

                            gs.setMana(gs.rMana() - 3);
                            Instantiate(EF).transform.position = new Vector3(Mouse.x, Mouse.y, 0);

                        }
                    }
                }
            }

            waittime += Time.deltaTime;
            // One mana is added each time the timer reaches gs.rManaK() seconds, capped at
            // gs.rManaMAX(); with rManaK() at 0.5 that is two per second. The timer also resets at
            // full mana, and any overshoot past the period is dropped.
            if (waittime >= gs.rManaK())
            {
                waittime = 0;
                if (gs.rMana() < gs.rManaMAX())
                {
                    gs.setMana(gs.rMana() + 1);
                }
            }
        }

        
       
    }

}
