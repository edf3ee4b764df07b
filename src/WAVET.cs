/*
 * Shows "Wave" and a number in two Text children. It grows vertically from 0 to 0.2 over 0.5 s,
 * holds for 2 s, shrinks back over 0.2 s and destroys itself, pausing while rWAIT() is non-zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class WAVET : MonoBehaviour
{
		private GameSystem gs;
    private int mode = 0;
    private float waittime = 0;
    private int myN = 0;
    void Start()
    {
				gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        transform.localScale = new Vector3(0.2f,0f,1);
        transform.Find("Text2").gameObject.GetComponent<Text>().text = "Wave"+myN;
        transform.Find("Text1").gameObject.GetComponent<Text>().text = "Wave"+myN;
    }
    /// <summary>
    /// Stores a+1, so setN(0) shows "Wave1". It must run before Start, which writes the text.
    /// </summary>
    public void setN(int a){
        myN = a+1;
    }
    // Update is called once per frame
    void Update()
    {
    		if(gs.rWAIT() == 0){
        if(mode == 0){
            waittime += Time.deltaTime*2;
            if(waittime > 1f){ waittime = 1f; }
            transform.localScale = new Vector3(0.2f,waittime/5f,1);
            if(waittime >= 1f){ mode = 1; waittime = 0;}
        }else if(mode == 1){
            waittime += Time.deltaTime;
            if(waittime >= 2f){ mode = 2; waittime = 0; }
        }else{
            waittime += Time.deltaTime;
            // Clamping makes the final height exactly 0 before the object is destroyed.
            if(waittime >= 0.2f) { waittime = 0.2f;}
            transform.localScale = new Vector3(0.2f,0.2f-waittime,1);
            if(waittime >= 0.2f){ Destroy(gameObject); }
        }
				}
    }
}
