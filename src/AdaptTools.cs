/*
 * Rescales this object's UISprite on each enable, multiplying the size captured in Awake by
 * 912/Screen.width and 684/Screen.height.
 */
using UnityEngine;


public class AdaptTools:MonoBehaviour {

    public int Width;
    public int Heigt;

    void Awake() {
        Width = this.GetComponent<UISprite>().width;
        Heigt = this.GetComponent<UISprite>().height;
    }

    void OnEnable() {
        this.GetComponent<UISprite>().width = Width * 912 / Screen.width;
        this.GetComponent<UISprite>().height = Heigt * 684 / Screen.height;
    }
}
