/*
 * Drives one enemy whose slot number and type come from setN. Start derives hit points and speed
 * from the type, the wave and four rSearch flags, and writes these, the type and the position into
 * the slot's fields in GameSystem. Other scripts hurt the enemy only by lowering field 0. Each
 * Update moves the enemy down, copies its position into the slot and resizes the HP bar. It is
 * removed when field 0 falls to 0 or it reaches y = -90, where it spawns EF copies. Types 3, 11
 * and 19 periodically spawn a UUU object, and types 2, 10 and 18 regenerate.
 */
using UnityEngine;

public class EnA : MonoBehaviour
{
    private GameSystem gs; private GameObject hp; private DameSystem ds;
    /// <summary>
    /// myN indexes the shared slot tables that other scripts scan in 99-slot loops; myT selects one
    /// of 24 types.
    /// </summary>
    private int myN,myT;
    private int HPmemo,HPMAX;
    public GameObject EF;
    public GameObject UUU;
    /// <summary>
    /// Damage dealt on each slowed tick while rSearch(19) is 1; it is summed once in Start.
    /// </summary>
    private int Pdame;
    /// <summary>
    /// waittime paces the 0.5 s slowed ticks; waittimeU paces the 3 s type ability, and each type
    /// uses at most one ability.
    /// </summary>
    private float waittime=0,waittimeU=0;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        hp = transform.Find("GEZI0").gameObject;
        ds = GameObject.Find("MainSystem").GetComponent<DameSystem>();
        int myHP = 0;
        int mySPEED = 0;
        // Types 8-15 and 16-23 repeat the stats of types 0-7 in the same order; the blocks below
        // scale up their HP and size.
        switch (myT)
        {
            case 0:
                myHP = 50;
                mySPEED = 5;
                break;
            case 1:
                myHP = 80;
                mySPEED = 4;
                break;
            case 2:
                myHP = 80;
                mySPEED = 3;
                break;
            case 3:
                myHP = 70;
                mySPEED = 3;
                break;
            case 4:
                myHP = 250;
                mySPEED = 3;
                break;
            case 5:
                myHP = 90;
                mySPEED = 7;
                break;
            case 6:
                myHP = 150;
                mySPEED = 4;
                break;
            case 7:
                myHP = 400;
                mySPEED = 2;
                break;
            case 8:
                myHP = 50;
                mySPEED = 5;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 9:
                myHP = 80;
                mySPEED = 4;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 10:
                myHP = 80;
                mySPEED = 3;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 11:
                myHP = 70;
                mySPEED = 3;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 12:
                myHP = 250;
                mySPEED = 3;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 13:
                myHP = 90;
                mySPEED = 7;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 14:
                myHP = 150;
                mySPEED = 4;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 15:
                myHP = 400;
                mySPEED = 2;
                transform.localScale = new Vector3(1.5f, 1.5f, 1);
                break;
            case 16:
                myHP = 50;
                mySPEED = 5;
                break;
            case 17:
                myHP = 80;
                mySPEED = 4;
                break;
            case 18:
                myHP = 80;
                mySPEED = 3;
                break;
            case 19:
                myHP = 70;
                mySPEED = 3;
                break;
            case 20:
                myHP = 250;
                mySPEED = 3;
                break;
            case 21:
                myHP = 90;
                mySPEED = 7;
                break;
            case 22:
                myHP = 150;
                mySPEED = 4;
                break;
            case 23:
                myHP = 400;
                mySPEED = 2;
                break;

        }
        // For example, type 9 starts from the 80 HP of type 1 and is doubled to 160.
        if (myT >= 8 && myT <= 15)
        {
            myHP = myHP * 2;
            transform.localScale = new Vector3(1.5f, 1.5f, 1);
        }
        if (myT >= 16 && myT <= 23)
        {
            myHP = myHP * 4;
            transform.localScale = new Vector3(2f, 2f, 1);
        }
        // The wave bonus uses integer math, with the product taken before the division. HP 160 at
        // wave 12 gains 160*12/5 = 384, giving 544.
        if(gs.rWAVE() < 10){
            myHP += myHP * gs.rWAVE()/10;
        }else if(gs.rWAVE() < 20){
            myHP += myHP * gs.rWAVE()/5;
        }else if(gs.rWAVE() < 40){
            myHP += myHP * gs.rWAVE()/3;
        }else{
            myHP += myHP * gs.rWAVE()/2;
        }

        int KeisuU = 0;
        if(gs.rSearch(29) == 1){ KeisuU += 1; }
        if(gs.rSearch(28) == 1){ KeisuU += 1; }
        if(gs.rSearch(27) == 1){ KeisuU += 1; }
        if(gs.rSearch(26) == 1){ KeisuU += 1; }
        // Each of the four flags adds 40 percent. Two flags give KeisuU 18, so 544 becomes
        // 544*18/10 = 979.
        KeisuU = KeisuU*4+10;
        myHP = myHP*KeisuU/10;
        gs.setEnInfo(myHP,myN,0);
        // Field 1 holds the fall speed in units per second, three times the table value; type 0
        // falls at 15.
        gs.setEnInfo(mySPEED*3,myN,1);
        HPmemo = gs.rEnInfo(myN,0); HPMAX = gs.rEnInfo(myN,0);
        // Field 3 starts at 0. While it is above 0 the enemy moves at half speed and loses one per
        // 0.5 s tick.
        gs.setEnInfo(0,myN,3);
        gs.setEnInfo(myT,myN,2);
        gs.setEnXY(new Vector2(transform.position.x,transform.position.y),myN);
        // Adds 3 for each slot 1..13 whose rMaInfo field 0 is 5, 9, 12, 14 or 15; two such slots
        // give 6 per tick.
        if(gs.rSearch(19) == 1){
            for(int i=1; i<14; i++){
                if(gs.rMaInfo(i,0) == 5 || gs.rMaInfo(i,0) == 9 || gs.rMaInfo(i,0) == 12 || gs.rMaInfo(i,0) == 14 || gs.rMaInfo(i,0) == 15){
                    Pdame += 3;
                }
            }
        }
    }
    /// <summary>
    /// Call this right after Instantiate, since Start reads both values before the first Update.
    /// </summary>
    public void setN(int a,int b){
        myN = a;myT = b;
    }
    // Update is called once per frame
    void Update()
    {
        // Destroy takes effect at the end of the frame, so the rest of this Update still runs
        // once.
        if(gs.rGend() == 1){
            Destroy(gameObject);
        }
        if(gs.rWAIT() == 0){
            if(HPmemo != gs.rEnInfo(myN,0)){
                HPmemo = gs.rEnInfo(myN,0);
                // The bar width is the remaining share in whole percent: 37 of 80 gives 3700/80 =
                // 46, a scale of 0.46.
                hp.transform.localScale = new Vector3((100*HPmemo/HPMAX)/100f,1,1);
            }
            if(gs.rEnInfo(myN,0) <= 0){
                // Only a defeat raises rEnTAO; an enemy that reaches the bottom clears its slot
                // without it.
                gs.setEnTAO(gs.rEnTAO()+1);
                gs.setEnInfo(0,myN,0);
                Destroy(gameObject);
            }else{
                if(gs.rEnInfo(myN,3) > 0){
                    waittime += Time.deltaTime;
                    if(waittime >= 0.5f){
                        waittime = 0;
                        gs.setEnInfo(gs.rEnInfo(myN,3)-1,myN,3);
                        if(gs.rSearch(19) == 1){
                            gs.setEnInfo(gs.rEnInfo(myN,0)-Pdame,myN,0);
                            ds.setDame(Pdame,gs.rEnXY(myN),1);
                        }
                    }
                    transform.position = new Vector3(transform.position.x,transform.position.y-Time.deltaTime*(gs.rEnInfo(myN,1)*0.5f),transform.position.y+300);
                }else{
                    transform.position = new Vector3(transform.position.x,transform.position.y-Time.deltaTime*gs.rEnInfo(myN,1),transform.position.y+300);
                }
                // The position is written back every frame, so the homing and area scripts read
                // the current spot.
                gs.setEnXY(new Vector2(transform.position.x,transform.position.y),myN);
                if(transform.position.y <= -90){
                    // Types 6, 14 and 22 add one extra EF and types 7, 15 and 23 add two, for 1, 2
                    // or 3 copies placed 3 units apart.
                    if (myT == 6 || myT == 14 || myT == 22)
                    {
                        Instantiate(EF).transform.position = new Vector3(transform.position.x+3, transform.position.y, 0);
                    }
                    if (myT == 7 || myT == 15 || myT == 23)
                    {
                        Instantiate(EF).transform.position = new Vector3(transform.position.x+3, transform.position.y, 0);
                        Instantiate(EF).transform.position = new Vector3(transform.position.x+6, transform.position.y, 0);
                    }
                    Instantiate(EF).transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                    gs.setEnInfo(0,myN,0);
                    Destroy(gameObject);
                }
            }
            // Every 3 s it counts slots 1..13 whose rMaInfo field 0 is at least 2. If there is
            // any, it spawns UUU here and passes a random number from 1 to that count to its setN.
            if(myT == 3 || myT == 11 || myT == 19){
                waittimeU += Time.deltaTime;
                if(waittimeU >= 3f){
                    waittimeU = 0;
                    int MaM=0;
                    for(int i=1; i<14; i++){
                        if(gs.rMaInfo(i,0) >= 2){
                            MaM++;
                        }
                    }
                    if(MaM >= 1){
                        MaM = UnityEngine.Random.Range(1, MaM+1);
                        GameObject U = Instantiate(UUU);
                        U.transform.position = new Vector3(transform.position.x,transform.position.y,0);
                        U.GetComponent<UUUU>().setN(MaM);
                    }
                }
            }
            if(myT == 2 || myT == 10 || myT == 18){
                waittimeU += Time.deltaTime;
                if(waittimeU >= 3f){
                    waittimeU = 0;
                    // Heals a tenth of HPMAX every 3 s, capped at HPMAX: at 75 of 80 it heals 8 to
                    // 83, which is then set back to 80.
                    if(HPMAX > gs.rEnInfo(myN,0)){
                        gs.setEnInfo(gs.rEnInfo(myN,0)+HPMAX/10,myN,0);
                        if(HPMAX < gs.rEnInfo(myN,0)){
                            gs.setEnInfo(HPMAX,myN,0);
                        }
                    }
                }
            }
        }
    }
}
