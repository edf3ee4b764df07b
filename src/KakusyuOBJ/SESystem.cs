using UnityEngine;

public class SESystem : MonoBehaviour
{
    GameSystem gs;
    public AudioSource[] BGM;
    public AudioSource voiceAS;
    public AudioSource[] seAS;
    public AudioClip[] se;
    public int[] AuOn;
    public AudioClip[] voice;
    public int[] AuOnV;
    [SerializeField] int MAXSE = 1;
    int count;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
    }

    float waittimeV, waittimeF;
    int FEnd, NowBGM;
    // Update is called once per frame
    void Update()
    {
        if(FEnd == 1)
        {
            waittimeF += Time.unscaledDeltaTime;
            // The fade is linear. With rBGMv() at 0.8 and 0.25 s elapsed, the volume is 0.8 - 0.2
            // = 0.6; it reaches 0 at one second, when the track stops.
            float Ans = gs.rBGMv() - waittimeF * gs.rBGMv();
            if(Ans < 0f)
            {
                Ans = 0f;
            }
            BGM[NowBGM].volume = Ans;
            if(waittimeF >= 1f)
            {
                waittimeF = 0f;
                BGM[NowBGM].Stop();
                FEnd = 0;
            }
        }
        if(waittimeV > 0f)
        {
            waittimeV -= Time.unscaledDeltaTime;
        }
    }

    public void playSE(int a)
    {
        seAS[count].Stop();
        float Au = 1f;
        // AuOn holds a percentage per clip. Zero or below means full volume, and 50 halves it.
        if(AuOn[a] > 0)
        {
            Au = Au * AuOn[a] / 100f;
        }
        seAS[count].PlayOneShot(se[a]);
        seAS[count].volume = gs.rSEv() * Au;
        // The round-robin slot wraps at MAXSE, so MAXSE must not exceed seAS.Length.
        count++;
        if (count >= MAXSE)
        {
            count = 0;
        }
    }
    public void playBGM(int a)
    {
        // A fade still in progress is cut short, so the old track stops before the new one starts.
        if(FEnd == 1)
        {
            waittimeF = 0f;
            BGM[NowBGM].Stop();
            FEnd = 0;
        }
        BGM[a].Play();
        BGM[a].volume = gs.rBGMv();
        NowBGM = a;
    }
    public void outBGM()
    {
        FEnd = 1;
    }
    public void playVOICE(int a)
    {
        // A call made within 1.5 s of the last voice that played is dropped, not queued.
        if(waittimeV <= 0f)
        {
            voiceAS.Stop();
            float Au = 1f;
            if (AuOnV[a] > 0)
            {
                Au = Au * AuOnV[a] / 100f;
            }
            voiceAS.PlayOneShot(voice[a]);
            voiceAS.volume = gs.rVOICEv() * Au;
            waittimeV = 1.5f;
        }
    }
    public void BGMv()
    {
        BGM[NowBGM].volume = gs.rBGMv();
    }
}
