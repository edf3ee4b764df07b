/*
 * Keeps this object across scene loads, caches GameSystem, and checks the Escape key each frame.
 */
using UnityEngine;

public class DEBAKU : MonoBehaviour
{

	GameSystem gs;//GameSystemオブジェクトの格納場所

	//実行後
	void Start()
	{

		DontDestroyOnLoad(gameObject);//消さない

		//GameSystemオブジェクトの割り当て
		gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
	}

	//常に実行
	void Update()
	{
		Input.GetKeyDown("escape");
	}
}
