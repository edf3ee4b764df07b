/*
 * Shows descriptions of eight entries in a text box: Start gives Z0 to Z7 their indices, and a
 * click on any of them reaches PUT, which writes that entry's name and notes into TT/Text. Start
 * also hides SUGOI markers beyond the count from gs.rGetS(), and PUTud hands control back to the
 * TTTT menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUI : MonoBehaviour
{
    GameSystem gs;

    Text ts;

    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        ts = transform.Find("TT").gameObject.transform.Find("Text").gameObject.GetComponent<Text>();
        for (int i = 0; i < 8; i++) transform.Find("Z" + i).gameObject.GetComponent<Z>().setN(i);

        // Thresholds run from 1 to 5: with rGetS() = 3, SUGOI00, SUGOI10 and SUGOI20 stay visible
        // while SUGOI30 and SUGOI40 are hidden.
        if (gs.rGetS() < 1) transform.Find("SUGOI00").gameObject.SetActive(false);
        if (gs.rGetS() < 2) transform.Find("SUGOI10").gameObject.SetActive(false);
        if (gs.rGetS() < 3) transform.Find("SUGOI20").gameObject.SetActive(false);
        if (gs.rGetS() < 4) transform.Find("SUGOI30").gameObject.SetActive(false);
        if (gs.rGetS() < 5) transform.Find("SUGOI40").gameObject.SetActive(false);
    }

    public void PUT(int n)
    {
        // An index outside 0 to 7 leaves the current text unchanged.
        switch (n)
        {
            case 0:
                ts.text = "農民くん\n\n打たれ弱いが足が速い";
                break;
            case 1:
                ts.text = "兵士さん\n\n農民くんよりもHPが高いが足は遅い";
                break;
            case 2:
                ts.text = "クレリック\n\n裏で色々と問題を起こしてるタイプの聖職者さん\n\n自分のHPを回復する\n魔属性が弱点";
                break;
            case 3:
                ts.text = "ウィッチ\n\nローブの下は全裸\n\n魔法の発動を阻止してくる\n炎属性が弱点";
                break;
            case 4:
                ts.text = "ディフェンダー\n\n自分の童貞を守り続けて早40年\n\nとても打たれ強い\n雷属性が弱点";
                break;
            case 5:
                ts.text = "クラッシャー\n\n人付き合いが苦手で職場の空気や数々のサークルを壊してきた\n\nとても足が速い\n氷属性が弱点";
                break;
            case 6:
                ts.text = "ナイト\n\nとってもエリートな兵士さんだがマウントをとる癖がある\n\n防衛HPに2のダメージを与える";
                break;
            case 7:
                ts.text = "攻城兵器\n\n移動は遅いがHPがとても高い\n\n防衛HPに3のダメージを与える";
                break;
        }
    }

    public void PUTud()
    {
        gs.setTTr(1);
    }
}
