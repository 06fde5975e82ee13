/*
 * Drives a season's lock panel. While the previous season is still locked, only the no-buy tip
 * shows; otherwise the buy tips and unlock button show, along with the required star count. The
 * unlock animation runs as a chain: ShowUnLockAnimation hides the panel and shakes the lock icon,
 * and the shake's completion calls AllFadeOut. AllFadeOut then calls FinishAnimation, which hands
 * control back to UnLockSeasonButton. Update pauses while GameData.isPlayAnimation is set, so it
 * does not re-show hidden parts mid-animation.
 */
using UnityEngine;

public class SeasonLockInfo : MonoBehaviour
{
	public SeasonData seasonData;
	
	public GameObject noBuyTip;
	public GameObject buyTip;
	public GameObject otherTip;
	public GameObject lockButton;
	public GameObject starInfo;
	public UILabel starCountLabel;
	public GameObject lockIcon;
	public GameObject lockIconBG;
	public GameObject lockLightBG;
	
	
	private int starCount=-1;

	// Use this for initialization
	void Start()
	{
		Update();
	}

	void OnEnable()
	{
		Update();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameData.isPlayAnimation)
		{
			return;
		}
		
		// Season 0 has no predecessor and goes straight to the purchasable branch.
		if(seasonData.seasonIndex>0 && GameData.seasonDatas[(seasonData.seasonIndex-1)].isLock)
		{
			if(!noBuyTip.activeInHierarchy)
			{
				noBuyTip.SetActive(true);
			}
			
			if(otherTip.activeInHierarchy)
			{
				otherTip.SetActive(false);
			}

			if(buyTip.activeInHierarchy)
			{
				buyTip.SetActive(false);
			}
			
			if(lockButton.activeInHierarchy)
			{
				lockButton.SetActive(false);
			}
		}
		else
		{
			if(noBuyTip.activeInHierarchy)
			{
				noBuyTip.SetActive(false);
			}
			
			if(!otherTip.activeInHierarchy)
			{
				otherTip.SetActive(true);
			}
			if(!buyTip.activeInHierarchy)
			{
				buyTip.SetActive(true);
			}
			
			if(!lockButton.activeInHierarchy)
			{
				lockButton.SetActive(true);
			}
		}
		
		if(starCount!=seasonData.lockNeedStarNum)
		{
			starCount=seasonData.lockNeedStarNum;
			starCountLabel.text=seasonData.lockNeedStarNum+"";
		}
		
	}
	
	public void ShowUnLockAnimation()
	{
		this.starInfo.SetActive(false);
		this.noBuyTip.SetActive(false);
		this.otherTip.SetActive(false);
		this.buyTip.SetActive(false);
		this.lockButton.SetActive(false);
		
		// The looping tweens are stopped and alpha and scale reset, so the later fade and scale
		// start from a known state.
		this.lockLightBG.GetComponent<TweensReplay>().enabled=false;
		this.lockLightBG.GetComponent<TweenAlpha>().enabled=false;
		this.lockLightBG.GetComponent<TweenScale>().enabled=false;
		
		this.lockLightBG.GetComponent<UISprite>().alpha=1.0f;
		this.lockLightBG.transform.localScale=Vector3.one;
		
		
		iTween.Stop();

		// iTween calls AllFadeOut by name on this object when the shake ends, so renaming that
		// method breaks the chain.
		iTween.ShakeRotation(this.lockIcon,iTween.Hash("z",90f,"time",0.5f,"ignoretimescale",true,"oncompletetarget",this.gameObject,"oncomplete","AllFadeOut"));
	}

	public void AllFadeOut()
	{
		TweenAlpha.Begin(this.lockIcon,1,0);
		iTween.ScaleTo(this.lockLightBG,iTween.Hash("x",3f,"y",3f,"ignoretimescale",true,"time",1f));
		TweenAlpha.Begin(this.lockLightBG,1,0);
		iTween.ScaleTo(this.lockIconBG,iTween.Hash("x",0.01f,"y",0.01f,"ignoretimescale",true,"time",1f));
		TweenAlpha.Begin(this.lockIconBG,1,0);
		// FinishAnimation runs after the one-second fades started above.
		this.Invoke("FinishAnimation",1f);
	}
	
	public void FinishAnimation()
	{
		this.lockButton.GetComponent<UnLockSeasonButton>().EndAnimation();
	}
}
