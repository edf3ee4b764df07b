using System.Text;

// game state that the level-up offers change, read through GameSystem's own calls
public static class Offers
{
    /// <summary>
    /// Each of the 14 slots reads as kind/charge max/Lv. The current charge (index 1) is left out.
    /// </summary>
    public static string State(GameSystem gs)
    {
        StringBuilder s = new StringBuilder(gs.rManaK() + " " + gs.rManaMAX() + " " + gs.rMutiLv() + " " + gs.rKHP());
        for (int n = 0; n < 14; n++) s.Append(" " + gs.rMaInfo(n, 0) + "/" + gs.rMaInfo(n, 2) + "/" + gs.rMaInfo(n, 3));
        return s.ToString();
    }

    // a slot as APD fills it: kind, no charge, the kind's charge max, Lv
    public static void Fill(GameSystem gs, int slot, int kind, int lv)
    {
        // Indexed by kind, so only kinds 0 to 5 can be filled. Kinds 0 and 1 get a charge max of
        // 0.
        int[] max = { 0, 0, 6, 4, 10, 6 };
        gs.setMaInfo(kind, slot, 0);
        gs.setMaInfo(0, slot, 1);
        gs.setMaInfo(max[kind], slot, 2);
        gs.setMaInfo(lv, slot, 3);
    }
}
