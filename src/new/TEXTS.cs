/*
 * Writes one of a set of choice descriptions, selected by the code m, into one of three child
 * texts. The public setText overloads only shift their level and slot arguments to one-based and
 * forward to setT, which builds the whole string in one switch. New base spells use m 0 to 3, the
 * click-attack level-up 5, level-ups of existing spells 6 to 19, synthesized spells 20 to 29 and
 * stat boosts 30 to 33. The level-up cases use the same per-level attack formulas as BMEMO, with m
 * minus 4 giving the matching type code.
 */
using UnityEngine;
using UnityEngine.UI;

public class TEXTS : MonoBehaviour
{

    /// <summary>
    /// These references are filled by setT on every call rather than in Start, which is empty, so
    /// setText works even when called before Start.
    /// </summary>
    GameSystem gs;

    Text t1;
    Text t2;
    Text t3;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Passes zeros, which cases 0 to 5 and 30 to 33 ignore because they never read NowLv, N or N2;
    /// any other case would compute its figures from level 0.
    /// </summary>
    public void setText(int t, int m)
    {
        setT(t, m, 0, 0, 0);
    }

    /// <summary>
    /// Adds one to the level and slot arguments: NowLv 2 and N 0 arrive in setT as 3 and 1, so a
    /// level-up case prints Lv2 → 3 and slot 1.
    /// </summary>
    public void setText(int t, int m,int NowLv,int N)
    {
        setT(t, m, NowLv+1, N+1, 0);
    }

    /// <summary>
    /// Same shift for the two source slots of a synthesis; both appear in the trailing slot list of
    /// cases 20 to 29.
    /// </summary>
    public void setText(int t, int m, int NowLv, int N1,int N2)
    {
        setT(t, m, NowLv+1,N1+1,N2+1);
    }

    void setT(int t,int m,int NowLv,int N,int N2)
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();

        // Child names are offset from the field names: t1 holds child t0, t2 holds t1 and t3 holds
        // t2, so t 0 writes the first child.
        t1 = transform.Find("t0").GetComponent<Text>() ;
        t2 = transform.Find("t1").GetComponent<Text>();
        t3 = transform.Find("t2").GetComponent<Text>();

        string temp = "";

        

        switch (m)
        {
            // gs.rSearch(25) is used directly as a multiplier here: 0 gives 30 and 1 gives 45, the
            // same values case 6 gives at NowLv 1.
            case 0:temp = "＜魔弾＞<color=#00A184>New</color>" +
                "\n敵単体に魔属性の攻撃" +
                "\n一番最初に出現した敵を優先する" +
                "\n攻撃力" + (gs.rSearch(25) * 15 + 30) + " 攻撃間隔3.0ｓ"; break;
            // Likewise 16 or 24, matching case 7 at NowLv 1.
            case 1:temp = "＜炎＞<color=#00A184>New</color>" +
                    "\n敵単体に炎属性の攻撃" +
                    "\nゴールに一番近い敵を優先する" +
                    "\n攻撃力" + (gs.rSearch(25) * 8 + 16) + " 攻撃間隔2.0ｓ"; break;
            case 2:temp = "＜雷＞<color=#00A184>New</color>" +
                    "\n敵単体に雷属性の攻撃" +
                    "\nランダムな敵を攻撃する" +
                    "\n攻撃力" + (gs.rSearch(25) * 35 + 70) + " 攻撃間隔5.0ｓ"; break;
            // Likewise 15 or 22, matching case 9 at NowLv 1.
            case 3:temp = "＜氷＞<color=#00A184>New</color>" +
                    "\n敵単体に氷属性の攻撃" +
                    "\nランダムな敵を攻撃、鈍足付与" +
                    "\n攻撃力" + (gs.rSearch(25) * 7 + 15) + " 攻撃間隔3.0ｓ"; break;
            // Code 4 only produces a fixed error label.
            case 4:temp = "エラー";break;
            // Reads slot 0's level itself rather than NowLv, so it works through the two-argument
            // overload; at level 2 it shows 3*30+10 = 100 and Lv2 → 3.
            case 5:temp = "＜魔の衝撃＞<color=#ff0000>LvUP</color>" +
                    "\n指定の場所に無属性の攻撃" +
                    "\n3マナ消費する" +
                    "\n攻撃力" + ((gs.rMaInfo(0, 3) + 1) * 30 + 10);  
                    temp+= "\nLv"+ gs.rMaInfo(0, 3) + " → " + (gs.rMaInfo(0, 3)+1);
                    break;
            // From here to case 19, the incoming NowLv is printed as the new level and NowLv - 1
            // as the old one.
            case 6:
                    // As in BMEMO, gs.rSearch(25) at 0 picks the lower formula: NowLv 3 gives
                    // 3*6+24 = 42, otherwise 3*9+36 = 63.
                    if (gs.rSearch(25) == 0) { temp = "＜魔弾＞<color=#ff0000>LvUP</color>" +
                            "\n敵単体に魔属性の攻撃" +
                            "\n一番最初に出現した敵を優先する" +
                            "\n攻撃力" + (NowLv * 6 + 24) + " 攻撃間隔3.0ｓ"; }
                    else {
                         temp = "＜魔弾＞<color=#ff0000>LvUP</color>" +
                            "\n敵単体に魔属性の攻撃" +
                            "\n一番最初に出現した敵を優先する" +
                            "\n攻撃力" + (NowLv * 9 + 36) + " 攻撃間隔3.0ｓ"; }
                    temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                    break;
            case 7:
                if (gs.rSearch(25) == 0) {
                    temp = "＜炎＞<color=#ff0000>LvUP</color>" +
                        "\n敵単体に炎属性の攻撃" +
                        "\nゴールに一番近い敵を優先する" +
                        "\n攻撃力" + (NowLv * 3 + 13) + " 攻撃間隔2.0ｓ"; }
                else {
                    temp = "＜炎＞<color=#ff0000>LvUP</color>" +
                        "\n敵単体に炎属性の攻撃" +
                        "\nゴールに一番近い敵を優先する" +
                        "\n攻撃力" + (NowLv * 5 + 19) + " 攻撃間隔2.0ｓ"; }
                    temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 8:
                if (gs.rSearch(25) == 0) {
                    temp = "＜雷＞<color=#ff0000>LvUP</color>" +
                    "\n敵単体に雷属性の攻撃" +
                    "\nランダムな敵を攻撃する" +
                    "\n攻撃力" + (NowLv * 14 + 66) + " 攻撃間隔5.0ｓ"; }
                else {
                    temp = "＜雷＞<color=#ff0000>LvUP</color>" +
                    "\n敵単体に雷属性の攻撃" +
                    "\nランダムな敵を攻撃する" +
                    "\n攻撃力" + (NowLv * 21 + 84) + " 攻撃間隔5.0ｓ"; }
                    temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                    break;
            case 9:
                if (gs.rSearch(25) == 0) {
                    temp = "＜氷＞<color=#ff0000>LvUP</color>" +
                    "\n敵単体に氷属性の攻撃" +
                    "\nランダムな敵を攻撃する鈍足付与" +
                    "\n攻撃力" + (NowLv * 3 + 12) + " 攻撃間隔3.0ｓ"; }
                else {
                    temp = "＜氷＞<color=#ff0000>LvUP</color>" +
                    "\n敵単体に氷属性の攻撃" +
                    "\nランダムな敵を攻撃、鈍足付与" +
                    "\n攻撃力" + (NowLv * 5 + 17) + " 攻撃間隔3.0ｓ"; }
                    temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                    break;
            case 10:
                    // Cases 10 to 19 have one formula each, with no gs.rSearch(25) variant.
                    temp = "＜強化魔弾＞<color=#ff0000>LvUP</color>" +
                    "\n敵単体に魔属性の攻撃" +
                    "\n一番最初に出現した敵を優先する" +
                    "\n攻撃力" + (NowLv * 35 + 30) + " 攻撃間隔3.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 11:
                temp = "＜炎の柱＞<color=#ff0000>LvUP</color>" +
                "\n範囲内の敵に炎属性の攻撃" +
                "\nゴールに一番近い敵を優先する" +
                "\n攻撃力" + (NowLv * 10 + 16) + " 攻撃間隔2.5ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 12:
                temp = "＜サンダーボルト＞<color=#ff0000>LvUP</color>" +
                "\n敵単体に雷属性の攻撃" +
                "\nランダムな敵を攻撃する" +
                "\n攻撃力" + (NowLv * 30 + 150) + " 攻撃間隔5.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 13:
                temp = "＜ブリザード＞<color=#ff0000>LvUP</color>" +
                "\n範囲内の敵に氷属性の攻撃" +
                "\nランダムな敵を攻撃する、鈍足付与" +
                "\n攻撃力" + (NowLv * 4 + 16) + " 攻撃間隔4.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 14:
                temp = "＜魔の渦＞<color=#ff0000>LvUP</color>" +
                "\n範囲内の敵に魔属性の攻撃" +
                "\n一番最初に出現した敵を優先する" +
                "\n攻撃力" + (NowLv * 12 + 22) + " 攻撃間隔3.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 15:
                // Adds five per point of gs.rKHP() at the moment the text is built, so the figure
                // does not change if that value changes while shown.
                temp = "＜黒い雷＞<color=#ff0000>LvUP</color> <防衛HP分攻撃力UP>" +
                "\n範囲内の敵に無属性の攻撃" +
                "\nランダムな敵を攻撃する" +
                "\n攻撃力" + (NowLv * 4 + 20 + gs.rKHP()*5) + " 攻撃間隔6.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 16:
                temp = "＜拘束＞<color=#ff0000>LvUP</color>" +
                "\n敵単体に無属性の攻撃" +
                "\nゴールに一番近い敵を優先する、鈍足付与" +
                "\n攻撃力" + (NowLv * 4 + 30) + " 攻撃間隔4.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 17:
                temp = "＜死の矢＞<color=#ff0000>LvUP</color>" +
                "\n敵単体に無属性の攻撃" +
                "\nHPが一番低い敵を優先する" +
                "\n攻撃力" + (NowLv * 15 + 13) + " 攻撃間隔1.5ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 18:
                // Adds half of gs.rManaMAX() to the level formula; NowLv 2 with rManaMAX() at 100
                // gives 8+16+50 = 74.
                temp = "＜ヘル＞<color=#ff0000>LvUP</color>" +
                "\n敵全体に炎＆氷属性の攻撃" +
                "\nマナ最大値が高いほど攻撃力UP" +
                "\n攻撃力" + (NowLv * 4 + 16+gs.rManaMAX()/2) + " 攻撃間隔10.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            case 19:
                temp = "＜グングニル＞<color=#ff0000>LvUP</color>" +
                "\n敵単体に無属性の攻撃(鈍足状態即死)" +
                "\n一番最後に出現した敵を優先する" +
                "\n攻撃力" + (NowLv * 20 + 80) + " 攻撃間隔4.0ｓ";
                temp += "\nLv" + (NowLv - 1) + " → " + NowLv + "　スロット" + N;
                break;
            // Synthesis cases print NowLv as the attack level of the new spell and list both
            // source slots N and N2 after the recipe.
            case 20:
                temp = "＜強化魔弾＞<color=#0000ff>New</color>" +
                    "\n敵単体に魔属性の攻撃" +
                    "\n一番最初に出現した敵を優先する" +
                    "\n攻撃力" + (NowLv * 35 + 30) + " 攻撃間隔3.0ｓ" +
                    "\n＜合成魔法＞魔弾×魔弾 スロット"+ N +", "+N2;
                break;
            case 21:
                // The bracketed extras in cases 21, 23 and 25 are text only; this method applies
                // no effect.
                temp = "＜魔の渦＞<color=#0000ff>New</color> <追加効果:マナMAX+20>" +
                "\n範囲内の敵に魔属性の攻撃" +
                "\n一番最初に出現した敵を優先する" +
                "\n攻撃力" + (NowLv * 12 + 22) + " 攻撃間隔3.0ｓ" +
                "\n＜合成魔法＞魔弾×炎 スロット" + N+", "+N2;
                break;
            case 22:
                temp = "＜黒い雷＞<color=#0000ff>New</color> <防衛HP分攻撃力UP>" +
                "\n範囲内の敵に無属性の攻撃" +
                "\nランダムな敵を攻撃する" +
                "\n攻撃力" + (NowLv * 4 + 20 + gs.rKHP() * 5) + " 攻撃間隔6.0ｓ" +
                "\n＜合成魔法＞魔弾×雷 スロット" + N + ", " + N2;
                break;
            case 23:
                temp = "＜拘束＞<color=#0000ff>New</color> <追加効果:ムチLvUP+1>" +
                "\n敵単体に無属性の攻撃" +
                "\nゴールに一番近い敵を優先する、鈍足付与" +
                "\n攻撃力" + (NowLv * 4 + 30) + " 攻撃間隔4.0ｓ" +
                "\n＜合成魔法＞魔弾×氷 スロット" + N + ", " + N2;
                break;
            case 24:
                temp = "＜炎の柱＞<color=#0000ff>New</color>" +
                    "\n範囲内の敵に炎属性の攻撃" +
                    "\nゴールに一番近い敵を優先する" +
                    "\n攻撃力" + (NowLv * 10 + 16) + " 攻撃間隔2.5ｓ" +
                    "\n＜合成魔法＞炎×炎 スロット" + N + ", " + N2;
                break;
            case 25:
                temp = "＜死の矢＞<color=#0000ff>New</color> <追加効果:防衛HP+5>" +
                "\n敵単体に無属性の攻撃" +
                "\nHPが一番低い敵を優先する" +
                "\n攻撃力" + (NowLv * 15 + 13) + " 攻撃間隔1.5ｓ" +
                "\n＜合成魔法＞炎×雷 スロット" + N + ", " + N2;
                break;
            case 26:
                temp = "＜ヘル＞<color=#0000ff>New</color>" +
                "\n敵全体に炎＆氷属性の攻撃" +
                "\nマナ最大値が高いほど攻撃力UP" +
                "\n攻撃力" + (NowLv * 4 + 16 + gs.rManaMAX() / 2) + " 攻撃間隔10.0ｓ" +
                "\n＜合成魔法＞炎×氷 スロット" + N + ", " + N2;
                break;
            case 27:
                temp = "＜サンダーボルト＞<color=#0000ff>New</color> " +
                "\n敵単体に雷属性の攻撃" +
                "\nランダムな敵を攻撃する" +
                "\n攻撃力" + (NowLv * 30 + 150) + " 攻撃間隔5.0ｓ" +
                "\n＜合成魔法＞雷×雷 スロット" + N + ", " + N2;
                break;
            case 28:
                temp = "＜グングニル＞<color=#0000ff>New</color> " +
                "\n敵単体に無属性の攻撃(鈍足状態即死)" +
                "\n一番最後に出現した敵を優先する" +
                "\n攻撃力" + (NowLv * 20 + 80) + " 攻撃間隔4.0ｓ" +
                "\n＜合成魔法＞雷×氷 スロット" + N + ", " + N2;
                break;
            case 29:
                temp = "＜ブリザード＞<color=#0000ff>New</color> " +
                "\n範囲内の敵に氷属性の攻撃" +
                "\nランダムな敵を攻撃する、鈍足付与" +
                "\n攻撃力" + (NowLv * 4 + 16) + " 攻撃間隔4.0ｓ" +
                "\n＜合成魔法＞氷×氷 スロット" + N + ", " + N2;
                break;
            // Shows the current gs.rManaK(), which Magic uses as the seconds between regenerated
            // mana points.
            case 30:
                temp = "＜マナ回復速度UP＞" +
                "\nマナの回復速度が少し上がる" +
                "\n回復速度(1マナ当たり)" + gs.rManaK();
                break;
            case 31:
                // Cases 31 to 33 show fixed text with no current values.
                temp = "＜マナMAXUP＞" +
                "\nマナの最大値+20";
                break;
            case 32:
                temp = "＜ムチLvUP＞" +
                "\nムチLv+1";
                break;
            case 33:
                temp = "＜防衛HP増加＞" +
                "\n防衛HP+5";
                break;
        }

        // A t outside 0 to 2 discards the built string, and an m without a case leaves temp empty,
        // which clears the chosen text.
        if (t == 0) { t1.text = temp; }else
        if (t == 1) { t2.text = temp; }else
        if (t == 2) { t3.text = temp; }

    }
}
