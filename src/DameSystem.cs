/*
 * Keeps a ring of 30 damage-number popups cloned from the prefab P and hands each setDame call to
 * the next one in turn, so the 31st call restarts the first popup.
 */
using UnityEngine;

public class DameSystem : MonoBehaviour
{
    public GameObject P;
    GameObject[] DS;
    DameN[] DN;
    int MAXDS = 30;
    int memo;

    // Use this for initialization
    void Start()
    {
        DS = new GameObject[MAXDS];
        DN = new DameN[MAXDS];

        for (int i = 0; i < MAXDS; i++)
        {
            DS[i] = Instantiate(P);
            DN[i] = DS[i].GetComponent<DameN>();
        }

    }

    /// <summary>
    /// Same as the three-argument overload with sprite set 0.
    /// </summary>
    public void setDame(int D, Vector2 XY)
    {
        DN[memo].setDame(D, XY, 0);
        memo++;
        if (memo >= MAXDS)
        {
            memo = 0;
        }
    }

    public void setDame(int D, Vector2 XY, int c)
    {
        DN[memo].setDame(D, XY, c);
        memo++;
        if (memo >= MAXDS)
        {
            memo = 0;
        }
    }
}
