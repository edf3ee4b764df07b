/*
 * Toggles a flag in GameSystem through setMAuto when this object is clicked. The WAKU child shows
 * while the pointer hovers, and the au child shows while the flag is 1.
 */
using UnityEngine;

public class Auto : MonoBehaviour
{
    private GameSystem gs; private GameObject waku; private GameObject au;
    void Start()
    {
        gs = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        waku = transform.Find("WAKU").gameObject;
        au = transform.Find("au").gameObject;
        waku.SetActive(false);
        au.SetActive(false);
    }
    void OnMouseEnter(){
        waku.SetActive(true);
    }
    void OnMouseExit(){
        waku.SetActive(false);
    }
    void OnMouseDown(){
        // Any value other than 0 counts as on, so a click switches it back to 0.
        if(gs.rMAuto() == 0){
            au.SetActive(true);
            gs.setMAuto(1);
        }else{
            au.SetActive(false);
            gs.setMAuto(0);
        }
        gs.playSE(9);
    }
}
