/*
 * Keeps the game view at 1280 by 720 by shrinking the camera's viewport rect to a letterbox or
 * pillarbox. It redoes this whenever Update sees a different height-to-width ratio.
 */
using UnityEngine;

public class camSIZE : MonoBehaviour
{
    
    //ゲーム内の画面比
    float gameWidth=1280;
    float gameHeight=720;
    float gameAspect;
    //スマホの画面比
    float screenAspect;
    //前回の画面比
    float memo;
   
    Camera cam;

    private void Start()
    {
        cam = GetComponent<Camera>();
        //ゲーム内の画面比を算出（高さ÷幅）
        gameAspect = gameHeight / gameWidth;
        //スマホの画面比を算出（高さ÷幅）
        screenAspect = (float)Screen.height / Screen.width;
        //最初にスクリーンを作る
        setScreen();
    }

    private void setScreen()
    {
        // Aspects are height over width, so a wider screen has the smaller value: 2400 by 1080
        // gives 0.45 against 0.5625, a ratio of 0.8, and a centred rect starting at x 0.1 with
        // width 0.8.
        float ratio;

        //ゲームの画面比がスマホの画面比より大きいか判定
        if (gameAspect > screenAspect)
        {
            //Rectを調整してあげる準備
            //スマホ画面比÷ゲーム画面比の調整値
            ratio = screenAspect / gameAspect;
            //Cameraを調整する
            cam.rect = new Rect(0.5f - ratio / 2f, 0f, ratio, 1f);
        }
        else
        {
            //Rectを調整してあげる準備
            //ゲーム画面比÷スマホ画面比の調整値
            ratio = gameAspect / screenAspect;
            //Cameraを調整する
            cam.rect = new Rect(0, 0.5f - ratio / 2f, 1f, ratio);
        }
        
        //今回の画面サイズを一時的に保存
        memo = screenAspect;
    }

    private void Update()
    {
        //スマホの画面比を算出し直す
        screenAspect = (float)Screen.height / Screen.width;
        //今回と保存した画面サイズが変更してるか
        if (memo != screenAspect)
        {
            //変更があればスクリーンを作り直す
            this.setScreen();
        }
    }
}
