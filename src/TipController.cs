/*
 * Shows a tip label, fades it out, and then hides it.
 */
using UnityEngine;

public class TipController : MonoBehaviour {
	public float ShowTime;
	public Color TipColor;
	public UILabel Tip;
	
	float time;
	Color color;
	
	public void OnEnable(){
		time = ShowTime;
		color = TipColor;
	}
	
	public void Update(){
		if(time > 0){
			time -= Time.deltaTime;
			// The alpha stays at 1 until the last second, then falls linearly to 0.
			color.a = Mathf.Clamp01(time);
			Tip.color = color;
		}else{
			Tip.gameObject.SetActive(false);
		}
	}
}
