/*
 * Shows counters from gs as rows of digit sprites on named child renderers: current and maximum
 * mana, current and maximum info, and rKHP, rHHP and rMutiLv. Each row is redrawn only when the
 * value read from gs differs from its cached copy, and the value is clamped to what its digits can
 * hold. Current mana and current info switch to the st2 sprites when they equal their maximum.
 * Leading zeros are drawn, so 47 on three digits shows 0, 4, 7.
 */
using UnityEngine;

public class NumSystem : MonoBehaviour
{
    GameSystem gs;

    /// <summary>
    /// Indices 0 to 2 hold the current value's digits (children M1 to M3 or I1 to I3), and indices
    /// 3 to 5 hold the maximum's (M4 to M6 or I4 to I6).
    /// </summary>
    SpriteRenderer[] mana = new SpriteRenderer[6];
    SpriteRenderer[] info = new SpriteRenderer[6];
    SpriteRenderer[] k = new SpriteRenderer[2];
    SpriteRenderer[] h = new SpriteRenderer[3];
    SpriteRenderer[] m = new SpriteRenderer[3];

    /// <summary>
    /// Caches of the last drawn values. They start at 0, so a value that is 0 from the first frame
    /// is never drawn and its renderers keep their scene sprites.
    /// </summary>
    int memoMA; //表示更新用
    int memoMAmax;
    int memoI;
    int memoImax;
    int memoK;
    int memoH;
    int memoM;

    /// <summary>
    /// st holds the digit sprites indexed by digit; st2 is the set used for a counter at its
    /// maximum.
    /// </summary>
    public Sprite[] st;
    public Sprite[] st2;

    // Use this for initialization
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();

        for (int i = 0; i < 6; i++)
        {
            mana[i] = this.transform.Find("M" + (i + 1)).gameObject.GetComponent<SpriteRenderer>();
            info[i] = this.transform.Find("I" + (i + 1)).gameObject.GetComponent<SpriteRenderer>();
        }

        for (int i = 0; i < 2; i++)
        {
            k[i] = this.transform.Find("K" + (i + 1)).gameObject.GetComponent<SpriteRenderer>();
        }

        for (int i = 0; i < 3; i++)
        {
            h[i] = this.transform.Find("H" + (i + 1)).gameObject.GetComponent<SpriteRenderer>();
            m[i] = this.transform.Find("Mu" + (i + 1)).gameObject.GetComponent<SpriteRenderer>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Also redrawn when only the maximum changes, because the st2 choice depends on both
        // values; this check runs before memoMAmax is updated below, so a changed maximum is still
        // seen here.
        if (memoMA != gs.rMana() || memoMAmax != gs.rManaMAX())
        {
            memoMA = gs.rMana();
            int MSM = memoMA;
            if (MSM > 999)
            {
                MSM = 999;
            }

            if (MSM < 0)
            {
                MSM = 0;
            }

            // Example: 257 gives 2, then 57 remains and gives 5, then 7.
            int a = MSM / 100;
            mana[0].sprite = st[a];
            // The comparison uses gs's unclamped values, not MSM.
            if (gs.rMana() == gs.rManaMAX())
            {
                mana[0].sprite = st2[a];
            }

            MSM -= a * 100;
            a = MSM / 10;
            mana[1].sprite = st[a];
            if (gs.rMana() == gs.rManaMAX())
            {
                mana[1].sprite = st2[a];
            }

            a = MSM - a * 10;
            mana[2].sprite = st[a];
            if (gs.rMana() == gs.rManaMAX())
            {
                mana[2].sprite = st2[a];
            }
        }


        if (memoMAmax != gs.rManaMAX())
        {
            memoMAmax = gs.rManaMAX();
            int MSM = memoMAmax;
            if (MSM > 999)
            {
                MSM = 999;
            }

            if (MSM < 0)
            {
                MSM = 0;
            }

            int a = MSM / 100;
            mana[3].sprite = st[a];

            MSM -= a * 100;
            a = MSM / 10;
            mana[4].sprite = st[a];

            a = MSM - a * 10;
            mana[5].sprite = st[a];
        }

        // Unlike mana, these digits are redrawn only when the info count itself changes, so the
        // st2 choice is rechecked only then.
        if (memoI != gs.rInfo())
        {
            memoI = gs.rInfo();
            int MSM = memoI;

            if (MSM > 999)
            {
                MSM = 999;
            }

            if (MSM < 0)
            {
                MSM = 0;
            }

            int a = MSM / 100;
            info[0].sprite = st[a];
            if (gs.rInfo() == gs.rInfoMAX())
            {
                info[0].sprite = st2[a];
            }

            MSM -= a * 100;
            a = MSM / 10;
            info[1].sprite = st[a];
            if (gs.rInfo() == gs.rInfoMAX())
            {
                info[1].sprite = st2[a];
            }

            a = MSM - a * 10;
            info[2].sprite = st[a];
            if (gs.rInfo() == gs.rInfoMAX())
            {
                info[2].sprite = st2[a];
            }
        }


        if (memoImax != gs.rInfoMAX())
        {
            memoImax = gs.rInfoMAX();
            int MSM = memoImax;
            if (MSM > 999)
            {
                MSM = 999;
            }

            if (MSM < 0)
            {
                MSM = 0;
            }

            int a = MSM / 100;
            info[3].sprite = st[a];

            MSM -= a * 100;
            a = MSM / 10;
            info[4].sprite = st[a];

            a = MSM - a * 10;
            info[5].sprite = st[a];
        }


        // Two digits only, so the value is clamped to 99.
        if (memoK != gs.rKHP())
        {
            memoK = gs.rKHP();
            int MSM = memoK;

            if (MSM > 99)
            {
                MSM = 99;
            }

            if (MSM < 0)
            {
                MSM = 0;
            }

            int a = MSM / 10;
            k[0].sprite = st[a];

            a = MSM - a * 10;
            k[1].sprite = st[a];
        }



        if (memoH != gs.rHHP())
        {
            memoH = gs.rHHP();
            int MSM = memoH;

            if (MSM > 999)
            {
                MSM = 999;
            }

            if (MSM < 0)
            {
                MSM = 0;
            }

            int a = MSM / 100;
            h[0].sprite = st[a];

            MSM -= a * 100;
            a = MSM / 10;
            h[1].sprite = st[a];

            a = MSM - a * 10;
            h[2].sprite = st[a];
        }

        if (memoM != gs.rMutiLv())
        {
            memoM = gs.rMutiLv();
            int MSM = memoM;

            if (MSM > 999)
            {
                MSM = 999;
            }

            if (MSM < 0)
            {
                MSM = 0;
            }

            int a = MSM / 100;
            m[0].sprite = st[a];

            MSM -= a * 100;
            a = MSM / 10;
            m[1].sprite = st[a];

            a = MSM - a * 10;
            m[2].sprite = st[a];
        }

    }
}
