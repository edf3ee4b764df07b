/*
 * Fills the Text child with the description of search slot a, then adds a cost line. The cost line
 * shows gs.rNowSCost() while the slot is 0, and a fixed acquired label once the slot is set. The
 * texts for slots 15 to 18 give intervals of 5, 20, 15 and 30 seconds, which match the timers
 * PMagic runs for those slots. The texts for slots 3, 13 and 23 give the 10-second interval of
 * PMagic's EF[4] timers.
 */
using UnityEngine;
using UnityEngine.UI;

public class SText : MonoBehaviour
{
    GameSystem gs;
    Text t1;
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        t1 = transform.Find("Text").GetComponent<Text>();
    }
    public void setText(int a)
    {
        // An index outside 0 to 29 leaves T empty, so only the cost line appears.
        string T = "";
        switch (a)
        {
            case 0:
                T = "防衛HPが最初から+15";
                break;
            case 1:
                T = "ムチLvが最初から+2";
                break;
            case 2:
                T = "魔の衝撃の範囲が拡大する";
                break;
            case 3:
                T = "マナを10秒ごとに5追加で獲得する";
                break;
            case 4:
                T = "マナの最大値が最初から+40";
                break;
            case 5:
                T = "ムチの攻撃が稀にクリティカルヒットするようになる";
                break;
            case 6:
                T = "魔属性が弱点の敵により多くのダメージを与える";
                break;
            case 7:
                T = "炎属性が弱点の敵により多くのダメージを与える";
                break;
            case 8:
                T = "雷属性が弱点の敵により多くのダメージを与える";
                break;
            case 9:
                T = "氷属性が弱点の敵により多くのダメージを与える";
                break;
            case 10:
                // Each block of ten repeats some texts from the others; for example, 0, 10 and 20
                // read alike. Each slot still has its own flag in gs.
                T = "防衛HPが最初から+15";
                break;
            case 11:
                T = "ムチLvが最初から+2";
                break;
            case 12:
                T = "魔の衝撃の消費マナが6になるが攻撃力も増加する";
                break;
            case 13:
                T = "マナを10秒ごとに5追加で獲得する";
                break;
            case 14:
                T = "マナの最大値が最初から+40";
                break;
            case 15:
                T = "5秒に1つフィールドのランダムな場所に隕石が降ってくる\n隕石の攻撃力はマナの最大値に依存する";
                break;
            case 16:
                T = "20秒に1つ魔の結界が生成され、範囲内の敵にダメージを与える\n攻撃力は魔の衝撃のLvに依存する";
                break;
            case 17:
                T = "15秒ごとにランダムな敵に向かって火炎弾を撃ちだす\n火炎弾は攻撃するたびに攻撃力が上昇する";
                break;
            case 18:
                T = "30秒に1つ稲妻の道が生成され、範囲内の敵にダメージを与える\n攻撃力はムチのLvに依存する";
                break;
            case 19:
                T = "鈍足を付与された敵が継続的にダメージを受けるようになる\n攻撃力はデッキに入ってる氷属性魔法の数に依存する";
                break;
            case 20:
                T = "防衛HPが最初から+15";
                break;
            case 21:
                T = "ムチLvが最初から+2";
                break;
            case 22:
                T = "魔の衝撃を使用したとき20％の確率で攻撃力が3倍になる";
                break;
            case 23:
                T = "マナを10秒ごとに5追加で獲得する";
                break;
            case 24:
                T = "マナの最大値が最初から+40";
                break;
            case 25:
                T = "基礎魔法の攻撃力が増加する";
                break;
            case 26:
                T = "難易度が上昇するがゲーム終了時に獲得できるサーチポイントも上昇する";
                break;
            case 27:
                T = "難易度が上昇するがゲーム終了時に獲得できるサーチポイントも上昇する";
                break;
            case 28:
                T = "難易度が上昇するがゲーム終了時に獲得できるサーチポイントも上昇する";
                break;
            case 29:
                T = "難易度が上昇するがゲーム終了時に獲得できるサーチポイントも上昇する";
                break;




        }
        // The colour tags only render when rich text is enabled on the Text; otherwise they show
        // literally.
        if (gs.rSearch(a) == 0)
        {
            // The cost shown is the single current price, not a price for each slot. SUI raises it
            // by 10 with each purchase.
            T += "\nコスト：<color=#00ff00>" + gs.rNowSCost() + "</color>";
        }
        else
        {
            T += "\nコスト：<color=#00ff00>獲得済み</color>";
        }
        t1.text = T;
    }
}
