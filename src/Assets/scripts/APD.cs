/*
 * Shows three randomly rolled choices for the player's fleet, applies the one that is picked, then
 * removes itself. Start fills the OPT table and sets each choice's icon and text. LvUP fills every
 * choice except a new-ship roll. Update slides the panel in and waits until ONB stores a 1-based
 * pick. It then writes that choice into GameSystem's MaInfo table or global stats, and after half
 * a second sets OPTOK to 1 and destroys the object. All fleet data is held in GameSystem's MaInfo,
 * which has row 0 plus slots 1 to 13.
 */
using UnityEngine;

public class APD : MonoBehaviour
{

	GameSystem gs;//GameSystemオブジェクトの格納場所
	TEXTS texts;
	/// <summary>
	/// Sprite table. Indices 3 to 6 are new ships, ship kind + 1 is used for level-ups and merge
	/// results, and 17 to 20 are global boosts. A level-up of slot 0 uses that slot's kind directly
	/// as the index.
	/// </summary>
	public Sprite[] st;

	SpriteRenderer[] SR = new SpriteRenderer[3];
	OPT[] op = new OPT[3];
	/// <summary>
	/// One row per choice. [0] is the kind: 0 new ship, 1 level-up, 2 merge, 3 global boost. [1] is
	/// the new-ship offset, the target slot, the first merge slot or the boost number. [2] is the
	/// second merge slot, and [3] is the merged ship kind.
	/// </summary>
	int[,] OPT = new int[3, 4];

	/// <summary>
	/// 0 = sliding in, 1 = waiting for a pick, 2 = closing delay.
	/// </summary>
	int mode = 0;
	/// <summary>
	/// Choice stored by ONB, counted from 1; 0 means nothing has been picked yet.
	/// </summary>
	int ON = 0;
	float waittime = 0;

	void Start()
	{
		//データベースからのGameSystemオブジェクトの割り当て
		gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
		texts = transform.Find("TEXTS").gameObject.GetComponent<TEXTS>();

		gs.playSE(10);

		for (int i = 0; i < 3; i++)
		{
			SR[i] = transform.Find("Icon" + i.ToString()).gameObject.GetComponent<SpriteRenderer>();

			op[i] = transform.Find("OPT" + i.ToString()).gameObject.GetComponent<OPT>();

			// setN gets 1 to 3, while Update treats ON as 1-based and decrements it before
			// indexing OPT.
			op[i].setN(i + 1);
		}

		//味方艦に空きがあるか
		for (int i = 0; i < 3; i++)
		{
			int KT = 0;
			// Slot 0 is never checked; only slots 1 to 13 count as free places for a new ship.
			for (int k = 1; k < 14; k++)
			{
				if (gs.rMaInfo(k,0) == 0)
				{
					KT = 1;
					break;
				}
			}
			//味方艦に空きがあるとき
			if (KT == 1)
			{
				//33.3%で艦追加(種類はランダム)
				if(Random.Range(0,3)==0)
				{
					// Random.Range(0, 3) with ints yields 0, 1 or 2, so a new ship is offered one
					// time in three. The offset 0 to 3 becomes ship kind 2 to 5 when it is
					// applied.
					OPT[i, 0] = 0;
					OPT[i, 1] = Random.Range(0, 4);
				}
				else
				{
					LvUP(i);
				}
			}
			else
			{
				// With no free slot, only LvUP's choices can appear.
				LvUP(i);
			}
		}

		for (int i = 0; i < 3; i++)
		{
			if (OPT[i, 0] == 0)
			{
				// New-ship offsets 0 to 3 map to sprites 3 to 6.
				SR[i].sprite = st[OPT[i, 1] + 3];
				texts.setText(i, OPT[i, 1]);
			}
			else if (OPT[i, 0] == 1)
			{
				//LvMAX以外
				if (OPT[i, 1] == 0)
				{
					//艦
					SR[i].sprite = st[gs.rMaInfo(0,0)];
					//1? = mana
					texts.setText(i, 5, gs.rMaInfo(OPT[i, 1], 3), OPT[i, 1]);
				}
				else
				{
					//艦
					for (int a = 2; a < 16; a++)
					{
						// Kinds 2 to 15 map to sprite kind + 1 and text code kind + 4. A slot
						// holding any other kind gets no icon or text here.
						if(gs.rMaInfo(OPT[i,1],0)==a)
                        {
							SR[i].sprite = st[a + 1];
							//5～23 = LVup
							texts.setText(i, a + 4, gs.rMaInfo(OPT[i, 1], 3), OPT[i, 1]);
							break;
						}
					}
				}
			}
			else if (OPT[i, 0] == 2)
			{
				// Sorting the two kinds into L <= R lets each unordered pair be matched once. LvUP
				// only picks slots of kind 2 to 5, so the ten pairs below cover every case, and
				// each result's sprite is its kind + 1.
				int L = 0;
				int R = 0;
				if (gs.rMaInfo(OPT[i, 1], 0) <= gs.rMaInfo(OPT[i, 2], 0))
				{
					L = gs.rMaInfo(OPT[i, 1], 0);
					R = gs.rMaInfo(OPT[i, 2], 0);
				}
				else
				{
					R = gs.rMaInfo(OPT[i, 1], 0);
					L = gs.rMaInfo(OPT[i, 2], 0);
				}

				if (L == 2)
				{
					//2榛
					if (R == 2)
					{
						// OPT[i, 3] keeps the merged kind, which Update writes into the first free
						// slot.
						OPT[i, 3] = 6;
						SR[i].sprite = st[7];
						//20 = 夕立
						texts.setText(i, 20, 0, OPT[i, 1], OPT[i, 2]);
					}
					//2伊
					else if (R == 3)
					{
						OPT[i, 3] = 10;
						SR[i].sprite = st[11];
						//21 = シフエン
						texts.setText(i, 21, 0, OPT[i, 1], OPT[i, 2]);
					}
					//2筑
					else if (R == 4)
					{
						OPT[i, 3] = 11;
						SR[i].sprite = st[12];
						//22 = クロダケ
						texts.setText(i, 22, 0, OPT[i, 1], OPT[i, 2]);
					}
					//2鳥
					else if (R == 5)
					{
						OPT[i, 3] = 12;
						SR[i].sprite = st[13];
						//23 = ノロトリ
						texts.setText(i, 23, 0, OPT[i, 1], OPT[i, 2]);
					}
				}
				else if (L == 3)
				{
					//3伊
					if (R == 3)
					{
						OPT[i, 3] = 7;
						SR[i].sprite = st[8];
						//24 = ヤンデル
						texts.setText(i, 24, 0, OPT[i, 1], OPT[i, 2]);
					}
					//3筑
					else if (R == 4)
					{
						OPT[i, 3] = 13;
						SR[i].sprite = st[14];
						//25 = トガワ
						texts.setText(i, 25, 0, OPT[i, 1], OPT[i, 2]);
					}
					//3鳥
					else if (R == 5)
					{
						OPT[i, 3] = 14;
						SR[i].sprite = st[15];
						//26 = カツモト
						texts.setText(i, 26, 0, OPT[i, 1], OPT[i, 2]);
					}
				}
				else if (L == 4)
				{
					//4筑
					if (R == 4)
					{
						OPT[i, 3] = 8;
						SR[i].sprite = st[9];
						//27 = キョネン
						texts.setText(i, 27, 0, OPT[i, 1], OPT[i, 2]);
					}
					//4鳥
					else if (R == 5)
					{
						OPT[i, 3] = 15;
						SR[i].sprite = st[16];
						//28 = ハルセ
						texts.setText(i, 28, 0, OPT[i, 1], OPT[i, 2]);
					}
				}
				else if (L == 5)
				{
					//5鳥
					if (R == 5)
					{
						OPT[i, 3] = 9;
						SR[i].sprite = st[10];
						//29 = ハルカー
						texts.setText(i, 29, 0, OPT[i, 1], OPT[i, 2]);
					}
				}
			}
			else if (OPT[i, 0] == 3)
			{
				// Boost numbers 0 to 3 use sprites 17 to 20 and text codes 30 to 33.
				SR[i].sprite = st[OPT[i, 1] + 17];
				//30 = mutilv
				texts.setText(i, OPT[i, 1] + 30);
			}
		}



	}

	/// <summary>
	/// Fills row O with a level-up or merge half the time, and with a global boost otherwise.
	/// </summary>
	void LvUP(int O)
	{
		int K;

		//50%で艦強化
		if(Random.Range(0,2)!=0)
		{
			int L = 0;//砲撃の数を数える用の変数
					  //砲撃の数を数える
			int CL;
			// L counts slots 1 to 13 holding kind 2 to 5 at a level above 1; only these can be
			// merged.
			for (CL = 1; CL < 14; CL++)
			{
				if (gs.rMaInfo(CL, 0) >= 2 && gs.rMaInfo(CL, 0) <= 5)
				{
					if (gs.rMaInfo(CL, 3) > 1)
					{
						L++;
					}
				}
			}

			//砲撃が2隻以上いるとき50%で合成抽選
			K = 0;
			// A merge needs two distinct candidates, and even then it is rolled only half the
			// time.
			if (L >= 2)
			{
				if(Random.Range(0,2)==0)
				{
					K = 1;
				}
			}

			if (K == 1)
			{
				//sFlag
				//20	2榛 6鯨
				//21	2伊 10
				//22	2筑 11
				//23	2鳥 12

				//24	3伊 7
				//25	3筑 13
				//26	3鳥 14

				//27	4筑 8
				//28	4鳥 15

				//29	5鳥 9

				int sarute = Random.Range(0, L);

				// The first pass takes the candidate whose position among candidates equals
				// sarute.
				int D = 0;//振り分け用
				for (int l = 1; l < 14; l++)
				{
					if (gs.rMaInfo(l, 0) >= 2 && gs.rMaInfo(l, 0) <= 5)
					{
						if (gs.rMaInfo(l, 3) > 1)
						{
							if (sarute == D)
							{
								OPT[O, 1] = l;
								break;
							}
							else
							{
								D++;
							}
						}
					}
				}

				D = 0;

				// The second pass takes the first candidate whose position is not sarute, so the
				// two slots always differ. Example: candidates in slots 2, 5 and 7 with sarute 1
				// give slots 5 and 2, and sarute 0 gives 2 and 5.
				for (int l = 1; l < 14; l++)
				{
					if (gs.rMaInfo(l, 0) >= 2 && gs.rMaInfo(l, 0) <= 5)
					{
						if (gs.rMaInfo(l, 3) > 1)
						{
							if (sarute != D)
							{
								OPT[O, 2] = l;
								break;
							}
							else
							{
								D++;
							}
						}
					}
				}

				OPT[O, 0] = 2;

			}
			else
			{

				// J is 1 + the number of occupied slots among 1 to 13, so the roll 0 to J-1 covers
				// slot 0 and as many slots from 1 up as there are ships. For example, three ships
				// give J = 4 and a slot from 0 to 3.
				int J = 1;//0出荷数

				//0出荷数確認
				for (int l = 1; l < 14; l++)
				{
					if (gs.rMaInfo(l, 0) > 0)
					{
						J++;
					}
				}

				//味方艦のスロット(999/101/20)
				OPT[O, 0] = 1;
				OPT[O, 1] = Random.Range(0, J);

			}


		}
		else
		{
			//M～VJ
			OPT[O, 0] = 3;
			//7まで上がったら
			if (gs.rMutiLv() < 7)
			{
				//0～4
				//味方艦のスロット(999/101/20)
				OPT[O, 1] = Random.Range(0, 5);
			}
			else
			{
				//0～3
				//味方艦のスロット(999/101/20)
				OPT[O, 1] = Random.Range(0, 4);
			}
			// A roll of 4 can only happen while MutiLv < 7, and it becomes boost 2 (MutiLv + 1).
			// Below 7, boost 2 therefore comes up 2 times in 5; at 7 or more, each of the four
			// boosts is 1 in 4.
			if (OPT[O, 1] >= 4)
			{
				//但しMUTIだった場合は2にして汎用ALvUPに変える
				OPT[O, 1] = 2;
			}
		}


	}

	void Update()
	{
		if (mode == 0)
		{
			// Moves right at 1000 units per second until x reaches 0, then snaps to the origin so
			// any overshoot from a long frame is removed.
			transform.Translate(1000 * Time.deltaTime, 0, 0);
			if (transform.position.x >= 0)
			{
				mode = 1;
				transform.position = new Vector3(0, 0, 0);
			}
		}
		else if (mode == 1)
		{
			// Nothing happens until ONB stores a choice above 0.
			if (ON > 0)
			{
				// Switching to mode 2 first means the choice is applied once; ON-- then turns the
				// 1-based pick into a row index.
				mode = 2;
				gs.playSE(9);
				ON--;

				if (OPT[ON, 0] == 0)
				{
					// F stays at slot 1 if no empty slot is found. Start only offers a new ship
					// when one of slots 1 to 13 is empty.
					int F = 1;
					for (int a = 1; a < 14; a++)
					{
						if (gs.rMaInfo(a, 0) == 0)
						{
							F = a;
							break;
						}
					}

					// Offset + 2 gives ship kind 2 to 5. Each case writes the kind, column 1 = 0,
					// a kind-specific column 2 value and level 1 in column 3.
					if (OPT[ON, 1] + 2 == 2)
					{
						gs.setMaInfo(2, F, 0);
						gs.setMaInfo(0, F, 1);
						gs.setMaInfo(6, F, 2);
						gs.setMaInfo(1, F, 3);
					}
					else if (OPT[ON, 1] + 2 == 3)
					{
						gs.setMaInfo(3, F, 0);
						gs.setMaInfo(0, F, 1);
						gs.setMaInfo(4, F, 2);
						gs.setMaInfo(1, F, 3);
					}
					else if (OPT[ON, 1] + 2 == 4)
					{
						gs.setMaInfo(4, F, 0);
						gs.setMaInfo(0, F, 1);
						gs.setMaInfo(10, F, 2);
						gs.setMaInfo(1, F, 3);
					}
					else if (OPT[ON, 1] + 2 == 5)
					{
						gs.setMaInfo(5, F, 0);
						gs.setMaInfo(0, F, 1);
						gs.setMaInfo(6, F, 2);
						gs.setMaInfo(1, F, 3);
					}
				}
				else
				{
					if (OPT[ON, 0] == 1)
					{
						// Adds 1 to column 3 (the level) of the chosen slot, slot 0 included.
						if (OPT[ON, 1] == 0)
						{
							gs.setMaInfo(gs.rMaInfo(0, 3) + 1, 0, 3);
						}
						else
						{
							gs.setMaInfo(gs.rMaInfo(OPT[ON, 1], 3) + 1, OPT[ON, 1], 3);
						}
					}
					else if (OPT[ON, 0] == 2)
					{
						//消去
						gs.setMaInfo(0, OPT[ON, 1], 0);
						// Only column 0 of the two merged slots is cleared; the shift below copies
						// whole rows over them.
						gs.setMaInfo(0, OPT[ON, 2], 0);

						//シフト
						for (int a = 1; a < 13; a++)
						{
							// Each pass copies the next row into an empty row and empties that
							// next row, so a gap travels toward slot 13. One pass can leave a gap
							// behind: kinds X,0,Y,0,Z in slots 1 to 5 become X,Y,0,Z,0, and the
							// second pass gives X,Y,Z,0,0.
							if (gs.rMaInfo(a, 0) == 0)
							{
								gs.setMaInfo(gs.rMaInfo(a + 1, 0), a, 0);
								gs.setMaInfo(gs.rMaInfo(a + 1, 1), a, 1);
								gs.setMaInfo(gs.rMaInfo(a + 1, 2), a, 2);
								gs.setMaInfo(gs.rMaInfo(a + 1, 3), a, 3);
								gs.setMaInfo(0, a + 1, 0);
								gs.setMaInfo(0, a + 1, 1);
								gs.setMaInfo(0, a + 1, 2);
								gs.setMaInfo(0, a + 1, 3);
							}
						}
						for (int a = 1; a < 13; a++)
						{
							if (gs.rMaInfo(a, 0) == 0)
							{
								gs.setMaInfo(gs.rMaInfo(a + 1, 0), a, 0);
								gs.setMaInfo(gs.rMaInfo(a + 1, 1), a, 1);
								gs.setMaInfo(gs.rMaInfo(a + 1, 2), a, 2);
								gs.setMaInfo(gs.rMaInfo(a + 1, 3), a, 3);
								gs.setMaInfo(0, a + 1, 0);
								gs.setMaInfo(0, a + 1, 1);
								gs.setMaInfo(0, a + 1, 2);
								gs.setMaInfo(0, a + 1, 3);
							}
						}

						//消去
						gs.setMaInfo(0, 12, 0);
						gs.setMaInfo(0, 13, 0);


						//plus
						for (int a = 1; a < 14; a++)
						{
							if (gs.rMaInfo(a, 0) == 0)
							{
								// The merged ship takes the first empty slot. Each result kind
								// sets column 1 to 0, its own column 2 value and level 1. Kinds
								// 10, 12 and 13 also grant the same ManaMAX, MutiLv or KHP bonus
								// as boosts 1, 2 and 3.
								gs.setMaInfo(OPT[ON, 3], a, 0);
								if (gs.rMaInfo(a, 0) == 6)//20鯨
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(6, a, 2);
									gs.setMaInfo(1, a, 3);
								}
								else if (gs.rMaInfo(a, 0) == 7)//24 伊
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(5, a, 2);
									gs.setMaInfo(1, a, 3);
								}
								else if (gs.rMaInfo(a, 0) == 8)//27 筑
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(10, a, 2);
									gs.setMaInfo(1, a, 3);
								}
								else if (gs.rMaInfo(a, 0) == 9)//29
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(8, a, 2);
									gs.setMaInfo(1, a, 3);
								}
								else if (gs.rMaInfo(a, 0) == 10)//21
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(6, a, 2);
									gs.setMaInfo(1, a, 3);
									gs.setManaMAX(gs.rManaMAX() + 20);
								}
								else if (gs.rMaInfo(a, 0) == 11)//22
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(12, a, 2);
									gs.setMaInfo(1, a, 3);
								}
								else if (gs.rMaInfo(a, 0) == 12)//23
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(8, a, 2);
									gs.setMaInfo(1, a, 3);
									gs.setMutiLv(gs.rMutiLv() + 1);
								}
								else if (gs.rMaInfo(a, 0) == 13)//25
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(3, a, 2);
									gs.setMaInfo(1, a, 3);
									gs.setKHP(gs.rKHP() + 5);
								}
								else if (gs.rMaInfo(a, 0) == 14)//26
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(20, a, 2);
									gs.setMaInfo(1, a, 3);
								}
								else if (gs.rMaInfo(a, 0) == 15)//28
								{
									gs.setMaInfo(0, a, 1);
									gs.setMaInfo(8, a, 2);
									gs.setMaInfo(1, a, 3);
								}
								// Stops after filling one slot.
								break;
							}
						}
					}
					else if (OPT[ON, 0] == 3)
					{
						if (OPT[ON, 1] == 0)
						{
							// Boost 0 scales ManaK by 0.95; for example, 0.2 becomes 0.19.
							gs.setManaK(gs.rManaK() * 0.95f);
						}
						else if (OPT[ON, 1] == 1)
						{
							//??V
							gs.setManaMAX(gs.rManaMAX() + 20);
						}
						else if (OPT[ON, 1] == 2)
						{
							//??U
							gs.setMutiLv(gs.rMutiLv() + 1);
						}
						else if (OPT[ON, 1] == 3)
						{
							//??鯨
							gs.setKHP(gs.rKHP() + 5);
						}
					}
				}
			}
		}
		else if (mode == 2)
		{
			// Half-second pause after the pick before OPTOK is set and the panel is destroyed.
			waittime += Time.deltaTime;
			if (waittime >= 0.5f)
			{
				waittime = 0;
				gs.setOPTOK(1);
				mode = 0;
				ON = 0;
				Object.Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Stores a 1-based choice. Update acts on it only in mode 1, so a pick made during the
	/// slide-in waits, and picks during the closing delay are dropped when ON resets.
	/// </summary>
	public void ONB(int a)
	{
		ON = a;
	}
}
