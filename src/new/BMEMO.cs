/*
 * Builds a one-time tooltip for one magic slot: Start reads the slot's type code and level from
 * gs.rMaInfo and writes text into the child BTE/BT. The text has a name line, an optional
 * synthesis-ready tag, and an attack and interval line. The slot number must be set through setN
 * before Start runs; MBS does this right after Instantiate. The text is built only in Start, so
 * later level changes are not shown until a new tooltip is created.
 */
using UnityEngine;
using UnityEngine.UI;

public class BMEMO : MonoBehaviour
{

    GameSystem gs;
    Text te;

    /// <summary>
    /// Slot number read by Start; slot 0 always gets the fixed click-attack label, whatever its
    /// type code.
    /// </summary>
    int myN =0;
    
    // Start is called before the first frame update
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();

        te = transform.Find("BTE").gameObject.transform.Find("BT").gameObject.GetComponent<Text>();
        


        string temp ="";
        if (myN == 0) { temp += "＜魔の衝撃＞　"; }
        else { 
            // rMaInfo(myN, 0) is the type code that picks the name here and the stats below; codes
            // without a case, such as 1, add no name and no stat line.
            switch (gs.rMaInfo(myN, 0))
            {
                case 2: temp += "＜魔弾＞　"; break;
                case 3: temp += "＜炎＞　"; break;
                case 4: temp += "＜雷＞　"; break;
                case 5: temp += "＜氷＞　"; break;
                case 6: temp += "＜強化魔弾＞　"; break;
                case 7: temp += "＜炎の柱＞　"; break;
                case 8: temp += "＜サンダーボルト＞　"; break;
                case 9: temp += "＜ブリザード＞　"; break;
                case 10: temp += "＜魔の渦＞　"; break;
                case 11: temp += "＜黒い雷＞　"; break;
                case 12: temp += "＜拘束＞　"; break;
                case 13: temp += "＜死の矢＞　"; break;
                case 14: temp += "＜ヘル＞　"; break;
                case 15: temp += "＜グングニル＞　"; break;
            }
        }
        temp += "Lv " + gs.rMaInfo(myN, 3);

        // The tag is added only for type codes 2 to 5 at level 2 or higher; a level 1 slot or
        // codes 6 and up skip it.
        if(gs.rMaInfo(myN, 0) >= 2 && gs.rMaInfo(myN, 0) <=5 && gs.rMaInfo(myN, 3) >= 2) {
            //＜合成条件クリア
            temp += "<size=20><color=#00A184>合成条件クリア</color></size>";
        }

        temp += "\n";
        switch (gs.rMaInfo(myN, 0))
        {
           
            // Attack grows by 30 per level: level 2 shows 2*30+10 = 70, the same formula TEXTS
            // uses for its slot 0 level-up preview.
            case 0:temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 30 + 10)+ "\nマナ消費：クリックした場所に攻撃を行う" ;break;
            case 2:
                // Each base type has two linear formulas picked by gs.rSearch(25); at level 3 this
                // case shows 3*6+24 = 42 when it returns 0 and 3*9+36 = 63 otherwise.
                if (gs.rSearch(25) == 0) { temp+= "攻撃力 " + (gs.rMaInfo(myN, 3) * 6 + 24) + "\n"; }
                else { temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 9 + 36)+ "\n"; }
                temp +="攻撃間隔3.0ｓ";
                break;
            case 3:
                if (gs.rSearch(25) == 0) { temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 3 + 13) + "\n"; }
                else { temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 5 + 19) + "\n"; }
                temp += "攻撃間隔2.0ｓ";break;
            case 4:
                if (gs.rSearch(25) == 0) { temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 14 + 66) + "\n"; }
                else { temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 21 + 84) + "\n"; }
                temp += "攻撃間隔5.0ｓ";
                break;
            case 5:
                if (gs.rSearch(25) == 0) { temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 3 + 12) + "\n"; }
                else { temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 5 + 17) + "\n"; }
                temp += "攻撃間隔3.0ｓ";
                break;
            case 6: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 35 + 30) + "\n"; temp += "攻撃間隔3.0ｓ"; break;
            case 7: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 10 + 16) + "\n"; temp += "攻撃間隔2.5ｓ"; break;
            case 8: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 30 + 150) + "\n"; temp += "攻撃間隔5.0ｓ"; break;
            case 9: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 4 + 16) + "\n"; temp += "攻撃間隔4.0ｓ"; break;
            case 10: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 12 + 22) + "\n"; temp += "攻撃間隔3.0ｓ"; break;
            // Adds five attack per point of gs.rKHP() at the moment Start runs; level 3 with
            // rKHP() at 10 gives 12+20+50 = 82.
            case 11: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 4 + 20 + gs.rKHP() * 5) + "\n"; temp += "攻撃間隔6.0ｓ"; break;
            case 12: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 4 + 30) + "\n"; temp += "攻撃間隔4.0ｓ"; break;
            case 13: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 15 + 13) + "\n"; temp += "攻撃間隔1.5ｓ"; break;
            case 14: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 4 + 16 + gs.rManaMAX()/2) + "\n"; temp += "攻撃間隔10.0ｓ"; break;
            case 15: temp += "攻撃力 " + (gs.rMaInfo(myN, 3) * 20 + 80) + "\n"; temp += "攻撃間隔4.0ｓ"; break;
        }

        // A nonzero slot whose type code is 0 ends with empty text, which discards everything
        // built above; slot 0 is exempt because of the myN > 0 test.
        if (myN > 0&&gs.rMaInfo(myN,0)==0) { temp = ""; }

        te.text = temp;
    }

    public void setN(int a)
    {
        myN = a;
    }

}
