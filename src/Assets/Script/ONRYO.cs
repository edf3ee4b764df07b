/*
 * Lets the player adjust the BGM, SE and voice volumes with keys and briefly shows the changed
 * value on a child Text. The three levels live in GameSystem. This component keeps cached copies
 * and, each frame, compares them with the current values to detect any change, whatever its
 * source. A detected change writes a label with the value times 100 and starts a one-second timer
 * that clears the label again. Keys move a level one 0.1 step along a fixed ladder from 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ONRYO : MonoBehaviour
{
    /// <summary>
    /// Cached copies of the three GameSystem volumes, used only to notice changes from one frame to
    /// the next.
    /// </summary>
    float BGM = 1f;
    float SE = 1f;
    float VOICE = 1f;
    GameSystem gs;
    Text t1;
    /// <summary>
    /// Seconds left before the message is cleared; set to 1 on each detected change.
    /// </summary>
    float waittime;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        // Requires a child object named "Text" that carries a UI Text component.
        t1 = transform.Find ("Text").GetComponent<Text> ();
        t1.text = "";
        // The cache is seeded from GameSystem here, so no message appears when the scene loads.
        BGM = gs.rBGMv ();
        SE = gs.rSEv ();
        VOICE = gs.rVOICEv ();

    }

    // Update is called once per frame
    void Update()
    {
        // Key presses handled further down take effect in GameSystem this frame, but they are only
        // noticed here on the next frame. If several volumes change in the same frame, the later
        // checks overwrite the label, so VOICE wins over SE, and SE over BGM.
        if (BGM != gs.rBGMv ()) {
            BGM = gs.rBGMv ();
            waittime = 1f;
            // The label shows the volume times 100, rounded down; for example, 0.5 shows as 50.
            t1.text = "BGM音量　" + Mathf.FloorToInt(BGM*100);
        }
        if (SE != gs.rSEv ()) {
            SE = gs.rSEv ();
            waittime = 1f;
            t1.text = "SE音量　" + Mathf.FloorToInt(SE*100);
        }
      
        if (VOICE != gs.rVOICEv ()) {
            VOICE = gs.rVOICEv ();
            waittime = 1f;
            t1.text = "VOICE音量　" + Mathf.FloorToInt(VOICE*100);
        }

        // Counts the timer down each frame and clears the label on the first frame the timer falls
        // below 0, about one second after the last change.
        if (waittime > 0f) {
            waittime -= Time.deltaTime;
            if (waittime < 0f)
                t1.text = "";
        }
        // Only one key is handled per frame, in the order A, D, W, S, X, Z. A steps BGM down by
        // matching the current value exactly against the ladder. At 0 there is no branch, so the
        // value stays 0, and any value not exactly on the ladder is left unchanged.
        if (Input.GetKeyDown (KeyCode.A)) {
            if (gs.rBGMv () == 1f) {
                gs.setBGMv (0.9f);
            } else if (gs.rBGMv () == 0.9f) {
                gs.setBGMv (0.8f);
            } else if (gs.rBGMv () == 0.8f) {
                gs.setBGMv (0.7f);
            } else if (gs.rBGMv () == 0.7f) {
                gs.setBGMv (0.6f);
            } else if (gs.rBGMv () == 0.6f) {
                gs.setBGMv (0.5f);
            } else if (gs.rBGMv () == 0.5f) {
                gs.setBGMv (0.4f);
            } else if (gs.rBGMv () == 0.4f) {
                gs.setBGMv (0.3f);
            } else if (gs.rBGMv () == 0.3f) {
                gs.setBGMv (0.2f);
            } else if (gs.rBGMv () == 0.2f) {
                gs.setBGMv (0.1f);
            } else if (gs.rBGMv () == 0.1f) {
                gs.setBGMv (0f);
            }
            // BGMvv is called after every A or D press, even when no step was taken; the SE and
            // voice keys make no such call.
            gs.BGMvv ();
        } else if (Input.GetKeyDown (KeyCode.D)) {
            // D steps BGM up one rung. At 1 no branch matches, so the level stays at its maximum.
            if (gs.rBGMv () == 0.9f) {
                gs.setBGMv (1f);
            } else if (gs.rBGMv () == 0.8f) {
                gs.setBGMv (0.9f);
            } else if (gs.rBGMv () == 0.7f) {
                gs.setBGMv (0.8f);
            } else if (gs.rBGMv () == 0.6f) {
                gs.setBGMv (0.7f);
            } else if (gs.rBGMv () == 0.5f) {
                gs.setBGMv (0.6f);
            } else if (gs.rBGMv () == 0.4f) {
                gs.setBGMv (0.5f);
            } else if (gs.rBGMv () == 0.3f) {
                gs.setBGMv (0.4f);
            } else if (gs.rBGMv () == 0.2f) {
                gs.setBGMv (0.3f);
            } else if (gs.rBGMv () == 0.1f) {
                gs.setBGMv (0.2f);
            } else if (gs.rBGMv () == 0f) {
                gs.setBGMv (0.1f);
            }
            gs.BGMvv ();
        } else if (Input.GetKeyDown (KeyCode.W)) {
            // W raises SE one rung. As with BGM, 1 has no branch, so it stays at 1, and values off
            // the ladder do not move.
            if (gs.rSEv () == 0.9f) {
                gs.setSEv (1f);
            } else if (gs.rSEv () == 0.8f) {
                gs.setSEv (0.9f);
            } else if (gs.rSEv () == 0.7f) {
                gs.setSEv (0.8f);
            } else if (gs.rSEv () == 0.6f) {
                gs.setSEv (0.7f);
            } else if (gs.rSEv () == 0.5f) {
                gs.setSEv (0.6f);
            } else if (gs.rSEv () == 0.4f) {
                gs.setSEv (0.5f);
            } else if (gs.rSEv () == 0.3f) {
                gs.setSEv (0.4f);
            } else if (gs.rSEv () == 0.2f) {
                gs.setSEv (0.3f);
            } else if (gs.rSEv () == 0.1f) {
                gs.setSEv (0.2f);
            } else if (gs.rSEv () == 0f) {
                gs.setSEv (0.1f);
            }
        } else if (Input.GetKeyDown (KeyCode.S)) {
            // S lowers SE one rung and stops at 0.
            if (gs.rSEv () == 1f) {
                gs.setSEv (0.9f);
            } else if (gs.rSEv () == 0.9f) {
                gs.setSEv (0.8f);
            } else if (gs.rSEv () == 0.8f) {
                gs.setSEv (0.7f);
            } else if (gs.rSEv () == 0.7f) {
                gs.setSEv (0.6f);
            } else if (gs.rSEv () == 0.6f) {
                gs.setSEv (0.5f);
            } else if (gs.rSEv () == 0.5f) {
                gs.setSEv (0.4f);
            } else if (gs.rSEv () == 0.4f) {
                gs.setSEv (0.3f);
            } else if (gs.rSEv () == 0.3f) {
                gs.setSEv (0.2f);
            } else if (gs.rSEv () == 0.2f) {
                gs.setSEv (0.1f);
            } else if (gs.rSEv () == 0.1f) {
                gs.setSEv (0f);
            }
        } else if (Input.GetKeyDown (KeyCode.X)) {
            // X raises VOICE one rung and stops at 1.
            if (gs.rVOICEv () == 0.9f) {
                gs.setVOICEv (1f);
            } else if (gs.rVOICEv () == 0.8f) {
                gs.setVOICEv (0.9f);
            } else if (gs.rVOICEv () == 0.7f) {
                gs.setVOICEv (0.8f);
            } else if (gs.rVOICEv () == 0.6f) {
                gs.setVOICEv (0.7f);
            } else if (gs.rVOICEv () == 0.5f) {
                gs.setVOICEv (0.6f);
            } else if (gs.rVOICEv () == 0.4f) {
                gs.setVOICEv (0.5f);
            } else if (gs.rVOICEv () == 0.3f) {
                gs.setVOICEv (0.4f);
            } else if (gs.rVOICEv () == 0.2f) {
                gs.setVOICEv (0.3f);
            } else if (gs.rVOICEv () == 0.1f) {
                gs.setVOICEv (0.2f);
            } else if (gs.rVOICEv () == 0f) {
                gs.setVOICEv (0.1f);
            }
        } else if (Input.GetKeyDown (KeyCode.Z)) {
            // Z lowers VOICE one rung and stops at 0.
            if (gs.rVOICEv () == 1f) {
                gs.setVOICEv (0.9f);
            } else if (gs.rVOICEv () == 0.9f) {
                gs.setVOICEv (0.8f);
            } else if (gs.rVOICEv () == 0.8f) {
                gs.setVOICEv (0.7f);
            } else if (gs.rVOICEv () == 0.7f) {
                gs.setVOICEv (0.6f);
            } else if (gs.rVOICEv () == 0.6f) {
                gs.setVOICEv (0.5f);
            } else if (gs.rVOICEv () == 0.5f) {
                gs.setVOICEv (0.4f);
            } else if (gs.rVOICEv () == 0.4f) {
                gs.setVOICEv (0.3f);
            } else if (gs.rVOICEv () == 0.3f) {
                gs.setVOICEv (0.2f);
            } else if (gs.rVOICEv () == 0.2f) {
                gs.setVOICEv (0.1f);
            } else if (gs.rVOICEv () == 0.1f) {
                gs.setVOICEv (0f);
            }
        }

    }
}
