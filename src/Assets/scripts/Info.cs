/*
 * Handles clicks that spend mana to lower HHP in GameSystem, scaling the HP gauge and spawning
 * effect objects. Each time HHP reaches 0, the HORYO child advances, Hmemo counts the event and
 * rewards are spawned. The tenth such event, or KHP falling to 0, ends play through setEND.
 */
using UnityEngine;

public class Info : MonoBehaviour
{

	GameSystem gs;//GameSystemオブジェクトの格納場所
	Camera cam;
	HORYO ho;

	GameObject HPg;
	SpriteRenderer HPgt;
	SpriteRenderer HPgu;
	int HDF = 0;//鯨によるの軽減値
	/// <summary>
	/// Number of times HHP has reached 0; it also indexes the GE gauge sprites.
	/// </summary>
	int Hmemo = 0;
	/// <summary>
	/// Damage carried toward the next GetI call, one call per 5 damage.
	/// </summary>
	int count = 0;
	float waittime = 0;
	public GameObject EF;
	public GameObject EFm;
	public Sprite[] GE;
	public GameObject[] NA;
	public GameObject BB;

	void Start()
	{
		//データベースからのGameSystemオブジェクトの割り当て
		gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();

		cam = GameObject.Find("Main Camera").GetComponent<Camera>();

		ho = transform.Find("HORYO").gameObject.GetComponent<HORYO>();

		HPg = transform.Find("GEZIa").gameObject;
		HPgt = transform.Find("GEZIa").gameObject.GetComponent<SpriteRenderer>();
		HPgu = transform.Find("GEZIb").gameObject.GetComponent<SpriteRenderer>();

		gs.setHHP(100);
		HDF = 0;
		Hmemo = 0;
		gs.setNowH(0);

		Instantiate(NA[1]).GetComponent<NAMEo>().setN(0);
		Instantiate(NA[2]).GetComponent<NAMEu>().setN(0);

		gs.playBGM(1);
	}

	void INFO(Vector2 v2)
	{
		if (gs.rMana() >= 1)
		{
			int A = 1;
			gs.setMana(gs.rMana() - A);

			// Damage is MutiLv minus HDF, at least 1; with Search[5] set, a 1-in-5 roll doubles
			// it.
			int Amage = gs.rMutiLv() - HDF;
			if (Amage <= 0)
			{
				Amage = 1;
			}

			int CT = 0;
			if (gs.rSearch(5) == 1)
			{
				if (Random.Range(0, 5) == 0)
				{
					CT = 1;
					Amage += Amage;
				}
			}

			gs.setHHP(gs.rHHP() - Amage);
			// The integer division happens before / 100.0f, so the width moves in steps of 0.01.
			// HHP 60 with NowH 0 gives 100*60/100 = 60, which is a scale of 0.6.
			HPg.transform.localScale = new Vector3((100 * gs.rHHP() / ((gs.rNowH() * gs.rNowH() * 20) + 100)) / 100.0f, 1, 1);

			GameObject ITEMa = Instantiate(EFm);
			ITEMa.transform.position = new Vector3(v2.x, v2.y, 0);

			if (CT == 1)
			{
				ITEMa.transform.localScale = new Vector3(2, 2, 1);
			}

			ho.MUTI();

			if (gs.rHHP() <= 0)
			{
				ho.NextH();
				GEF();
				GEF();
				GEF();
				GEF();
				GEF();
				Hmemo++;

				// The ninth time gives 10 GetI calls and spawns NA[0]. The tenth ends play, and
				// setting Gend skips the refill below.
				if (Hmemo == 9)
				{
					for (int i = 0; i < 10; i++)
					{
						GetI();
					}
					Instantiate(NA[0]);
				}
				else if (Hmemo >= 10)
				{
					setEND();
				}
				else
				{
					for (int i = 0; i < 5; i++)
					{
						GetI();
					}
				}

				if (gs.rGend() == 0)
				{
					// Refills to NowH × NowH × 20 + 100, the same maximum the gauge scale divides
					// by.
					gs.setHHP(gs.rNowH() * gs.rNowH() * 20 + 100);
					HPg.transform.localScale = new Vector3(1, 1, 1);
					HPgt.sprite = GE[Hmemo];
					HPgu.sprite = GE[Hmemo + 1];
				}
			}

			// Example: count 3 plus damage 7 makes 10, giving two GetI calls and leaving 0.
			count += Amage;
			while (true)
			{
				if (count >= 5)
				{
					count -= 5;
					GetI();
				}
				else
				{
					break;
				}
			}
		}
	}

	void Update()
	{
		if (gs.rWAIT() == 0 && gs.rGend() == 0)
		{
			if (gs.rKHP() <= 0)
			{
				setEND();
			}
			else
			{

				if (Input.GetMouseButtonDown(0))
				{
					Vector2 t = cam.ScreenToWorldPoint(Input.mousePosition);

					// Only clicks with world x between 40 and 210 count.
					if (t.x >= 40.0f && t.x <= 210.0f)
					{
						INFO(t);
					}
				}

				if (gs.rMAuto() == 1)
				{
					waittime += Time.deltaTime;
					if (waittime >= 0.1f)
					{
						waittime = 0;
						if (gs.rMana() >= 1)
						{
							// Auto mode hits a random point every 0.1 s while mana lasts; integer
							// Range gives x from 80 to 170 and y from -70 to 50.
							Vector2 t = new Vector2(Random.Range(80, 171), Random.Range(-70, 51));
							INFO(t);
						}
					}
				}
			}

		}
	}

	private void GetI()
	{
		int X = Random.Range(-40, 41);
		int Y = Random.Range(-40, 41);
		Instantiate(EF).transform.position = new Vector3(120 + X, Y, 0);
	}

	private void GEF()
	{
		int X = Random.Range(-40, 41);
		int Y = Random.Range(-40, 41);
		Instantiate(EFm).transform.position = new Vector3(123 + X, Y, 0);
	}

	/// <summary>
	/// Setting WAIT and Gend to 1 stops Update from handling further input; BB is then spawned.
	/// </summary>
	private void setEND()
	{
		gs.setWAIT(1);
		gs.setGend(1);
		Instantiate(BB);
	}

}
