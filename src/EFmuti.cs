using UnityEngine;

public class EFmuti : MonoBehaviour
{
    //終了時間
    float waittime=0;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Removes itself 0.25 seconds after spawning, and keeps counting even while rWAIT is
        // nonzero.
        waittime += Time.deltaTime;
        if (waittime >= 0.25f)
        {
            waittime = 0f;
            Destroy(this.gameObject);
        }
    }
}
