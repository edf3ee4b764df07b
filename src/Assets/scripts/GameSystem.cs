/*
 * Holds shared game state in one object that survives scene loads; the other scripts reach it with
 * GameObject.Find("GameSystem") and its set/r accessor pairs. Awake restores saved settings and
 * search progress from the ES3 file when that file exists, and Start then fills SearchCost. save
 * writes back the same subset that Load reads. Other fields, such as mana, the fleet table and
 * enemy data, stay in memory only. Audio and fade calls are passed on to the SESystem and TSystem
 * components.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//GameSystem
public class GameSystem : MonoBehaviour
{

	/// <summary>
	/// Info treats Search[5] == 1 as enabling critical hits. Load replaces this whole array with
	/// the stored one.
	/// </summary>
	int[] Search = new int[30];
	int NowSCost = 10;
	float BGMv = 1;
	float SEv = 1;
	float VOICEv = 1;
	int[] SearchCost = new int[30];

	private int SPointMAX;
	private int SPoint;
	private int Gunlook;
	private int GetS;
	private int Info;

	float ManaK = 0.2f;
	int Mana = 100;
	int ManaMAX = 100;

	int InfoMAX = 5;
	int KHP = 1;//クジラ

	int HHP = 100;

	/// <summary>
	/// Damage per hit in Info before reduction; APD's boosts raise it by 1.
	/// </summary>
	int MutiLv = 5;

	int SUIput = -1;

	int MAuto = 0;

	int NowH = 0;

	//[0]艦の種類が-1～なら敵生存
	//[1]艦のHPの値
	//[2]HPの最大値
	//[3]ぶっかける文字の表にする用の値(F,MF)

	int[,] EnInfo = new int[100, 4];
	Vector2[] EnXY = new Vector2[100];
	int EnTAO = 0;
	int WAIT = 0;

	int Gend = 0;

	/// <summary>
	/// Row 0 plus slots 1 to 13. APD treats column 0 as the ship kind, with 0 meaning empty, and
	/// column 3 as the level, which starts at 1.
	/// </summary>
	int[,] MaInfo = new int[14, 4];
	/// <summary>
	/// APD sets this to 1 once a choice has been applied.
	/// </summary>
	int OPTOK = 0;

	int TTr = 0;

	int GAIN = 0;

	int WAVE = 0;

	SESystem se;
	TSystem ts;

	void Awake()
	{
		// SESystem is looked up on the object named GameSystem, so that object must exist when
		// Awake runs.
		se = GameObject.Find("GameSystem").GetComponent<SESystem>();
		DontDestroyOnLoad(gameObject);//消さない

		// Loading in Awake puts saved values in place before other scripts in the scene run Start.
		if (SAVEDC() == 1)
		{
			Load();
		}
	}

	void Start()
	{

		ts = transform.Find("TSystem").gameObject.GetComponent<TSystem>();//offでは動かない

		// Every entry costs 10. This runs after any Load, and SearchCost is never saved.
		SearchCost[0] = 10;
		SearchCost[1] = 10;
		SearchCost[2] = 10;
		SearchCost[3] = 10;
		SearchCost[4] = 10;
		SearchCost[5] = 10;
		SearchCost[6] = 10;
		SearchCost[7] = 10;
		SearchCost[8] = 10;
		SearchCost[9] = 10;
		SearchCost[10] = 10;
		SearchCost[11] = 10;
		SearchCost[12] = 10;
		SearchCost[13] = 10;
		SearchCost[14] = 10;
		SearchCost[15] = 10;
		SearchCost[16] = 10;
		SearchCost[17] = 10;
		SearchCost[18] = 10;
		SearchCost[19] = 10;
		SearchCost[20] = 10;
		SearchCost[21] = 10;
		SearchCost[22] = 10;
		SearchCost[23] = 10;
		SearchCost[24] = 10;
		SearchCost[25] = 10;
		SearchCost[26] = 10;
		SearchCost[27] = 10;
		SearchCost[28] = 10;
		SearchCost[29] = 10;
	}

	public void FOUT()
	{
		ts.FOUT();
	}
	public void FIN()
	{
		ts.FIN();
	}
	public void setSearch(int a, int b)
	{
		Search[b] = a;
	}
	public int rSearch(int b)
	{
		return (Search[b]);
	}
	public int rSearchCost(int b)
	{
		return (SearchCost[b]);
	}
	public void setNowSCost(int a)
	{
		NowSCost = a;
	}
	public int rNowSCost()
	{
		return (NowSCost);
	}

	//max値
	public void setSPointMAX(int a)
	{
		SPointMAX = a;
	}
	public int rSPointMAX()
	{
		return (SPointMAX);
	}

	//現在値
	public void setSPoint(int a)
	{
		SPoint = a;
	}
	public int rSPoint()
	{
		return (SPoint);
	}
	public void setSUIput(int a)
	{
		SUIput = a;
	}
	public int rSUIput()
	{
		return (SUIput);
	}
	public void setGunlook(int a)
	{
		Gunlook = a;
	}
	public int rGunlook()
	{
		return (Gunlook);
	}

	public void setGAIN(int a)
	{
		GAIN = a;
	}
	public int rGAIN()
	{
		return (GAIN);
	}

	public void setGetS(int a)
	{
		GetS = a;
	}
	public int rGetS()
	{
		return (GetS);
	}

	/// <summary>
	/// Argument order is value, row, column.
	/// </summary>
	public void setEnInfo(int a, int b, int c)
	{
		EnInfo[b, c] = a;
	}
	public int rEnInfo(int b, int c)
	{
		return (EnInfo[b, c]);
	}
	public void setEnXY(Vector2 a, int b)
	{
		EnXY[b] = a;
	}
	public Vector2 rEnXY(int b)
	{
		return (EnXY[b]);
	}

	/// <summary>
	/// Argument order is value, row, column: setMaInfo(5, 2, 0) stores 5 in MaInfo[2, 0].
	/// </summary>
	public void setMaInfo(int a, int b, int c)
	{
		MaInfo[b, c] = a;
	}
	public int rMaInfo(int b, int c)
	{
		return (MaInfo[b, c]);
	}

	public void setWAVE(int a)
	{
		WAVE = a;
	}
	public int rWAVE()
	{
		return (WAVE);
	}

	public void setEnTAO(int a)
	{
		EnTAO = a;
	}
	public int rEnTAO()
	{
		return (EnTAO);
	}

	public void setManaK(float a)
	{
		ManaK = a;
	}
	public float rManaK()
	{
		return (ManaK);
	}

	public void setMana(int a)
	{
		Mana = a;
	}
	public int rMana()
	{
		return (Mana);
	}

	public void setManaMAX(int a)
	{
		ManaMAX = a;
	}
	public int rManaMAX()
	{
		return (ManaMAX);
	}

	public void setInfo(int a)
	{
		Info = a;
	}
	public int rInfo()
	{
		return (Info);
	}
	public void setInfoMAX(int a)
	{
		InfoMAX = a;
	}
	public int rInfoMAX()
	{
		return (InfoMAX);
	}

	public void setKHP(int a)
	{
		KHP = a;
	}
	public int rKHP()
	{
		return (KHP);
	}

	public void setHHP(int a)
	{
		HHP = a;
	}
	public int rHHP()
	{
		return (HHP);
	}

	public void setMutiLv(int a)
	{
		MutiLv = a;
	}
	public int rMutiLv()
	{
		return (MutiLv);
	}

	public void setMAuto(int a)
	{
		MAuto = a;
	}
	public int rMAuto()
	{
		return (MAuto);
	}

	public void setNowH(int a)
	{
		NowH = a;
	}
	public int rNowH()
	{
		return (NowH);
	}

	public void setWAIT(int a)
	{
		WAIT = a;
	}
	public int rWAIT()
	{
		return (WAIT);
	}

	public void setGend(int a)
	{
		Gend = a;
	}
	public int rGend()
	{
		return (Gend);
	}

	public void setOPTOK(int a)
	{
		OPTOK = a;
	}
	public int rOPTOK()
	{
		return (OPTOK);
	}

	public void setTTr(int a)
	{
		TTr = a;
	}
	public int rTTr()
	{
		return (TTr);
	}

	public void playBGM(int a)
	{
		se.playBGM(a);
	}
	public void outBGM()
	{
		se.outBGM();
	}
	public void playSE(int a)
	{
		se.playSE(a);
	}
	public void playVOICE(int a)
	{
		se.playVOICE(a);
	}
	public void BGMvv()
	{
		se.BGMv();
	}

	public void setBGMv(float a)
	{
		BGMv = a;
	}
	public float rBGMv()
	{
		return (BGMv);
	}
	public void setSEv(float a)
	{
		SEv = a;
	}
	public float rSEv()
	{
		return (SEv);
	}
	public void setVOICEv(float a)
	{
		VOICEv = a;
	}
	public float rVOICEv()
	{
		return (VOICEv);
	}

	/// <summary>
	/// Writes each value under its field name into ZinSaveFile.es3; Load must read back the same
	/// keys with the same types.
	/// </summary>
	public void save()
	{
		ES3.Save<int[]>("Search", Search, "ZinSaveFile.es3");
		ES3.Save<int>("SPointMAX", SPointMAX, "ZinSaveFile.es3");
		ES3.Save<int>("SPoint", SPoint, "ZinSaveFile.es3");
		ES3.Save<int>("NowSCost", NowSCost, "ZinSaveFile.es3");
		ES3.Save<int>("Gunlook", Gunlook, "ZinSaveFile.es3");
		ES3.Save<int>("GetS", GetS, "ZinSaveFile.es3");
		ES3.Save<float>("BGMv", BGMv, "ZinSaveFile.es3");
		ES3.Save<float>("SEv", SEv, "ZinSaveFile.es3");
		ES3.Save<float>("VOICEv", VOICEv, "ZinSaveFile.es3");
	}

	/// <summary>
	/// Returns 1 if the save file exists and 0 otherwise; Awake uses it to decide whether to call
	/// Load.
	/// </summary>
	public int SAVEDC()
	{
		int SAVEI = 0;

		//データがあるか
		if (ES3.FileExists("ZinSaveFile.es3"))
		{
			SAVEI = 1;
		}

		return (SAVEI);
	}

	/// <summary>
	/// Overwrites the in-memory values with the saved ones; Awake calls it only when SAVEDC reports
	/// the file.
	/// </summary>
	public void Load()
	{
		Search = ES3.Load<int[]>("Search", "ZinSaveFile.es3");
		SPointMAX = ES3.Load<int>("SPointMAX", "ZinSaveFile.es3");
		SPoint = ES3.Load<int>("SPoint", "ZinSaveFile.es3");
		NowSCost = ES3.Load<int>("NowSCost", "ZinSaveFile.es3");
		Gunlook = ES3.Load<int>("Gunlook", "ZinSaveFile.es3");
		GetS = ES3.Load<int>("GetS", "ZinSaveFile.es3");
		BGMv = ES3.Load<float>("BGMv", "ZinSaveFile.es3");
		SEv = ES3.Load<float>("SEv", "ZinSaveFile.es3");
		VOICEv = ES3.Load<float>("VOICEv", "ZinSaveFile.es3");
	}

}
