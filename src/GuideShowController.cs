/*
 * Shows tutorial overlays as a stack of GuideContainer entries. ShowGuide pushes the containers of
 * a type and limits the NGUI camera's input to the guide layer. CloseGuide pops the top container
 * and restores the menu layer. SetGuideActivity lifts highlighted widgets above the overlay by
 * BaseDepth and puts highlighted buttons on the guide layer with a pulsing scale tween. InitGuide
 * must run first, because it creates the stack that ShowGuide and CloseGuide use without a null
 * check.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuideShowController : MonoBehaviour
{
	public static GuideShowController instance;
	
	public GuideContainer[] Guides;
	public GameObject[] GuideChilds;
	
	private Stack<GuideContainer> GuideStack=null;
	
	public UICamera NGUICamera;
	public string GuideLayerName;
    public LayerMask GuideLayer;
	
	public string MenuLayerName;
    public LayerMask MenuLayer;
	
	public int BaseDepth=100;
	
	
	void Awake()
    {
		instance=this;
    }
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each frame, any highlighted button of the top guide whose layer was changed elsewhere is
		// put back on the guide layer, so it keeps receiving clicks.
		if(GuideStack!=null && GuideStack.Count>0)
		{
			for(int i=0; i<GuideStack.Peek().ShowItems.Length; i++)
			{
				if(GuideStack.Peek().ShowItems[i].GetComponent<UIButton>()!=null)
				{
					if(GuideStack.Peek().ShowItems[i].layer!=LayerMask.NameToLayer(GuideLayerName))
					{
						GuideStack.Peek().ShowItems[i].layer=LayerMask.NameToLayer(GuideLayerName);
					}
				}
			}
		}
	}
	
	public void InitGuide()
	{
		GuideStack=new Stack<GuideContainer>();
		for(int i=0; i<GuideChilds.Length; i++)
		{
			GuideChilds[i].SetActive(false);
		}
	}
	
	public void ShowGuide(GuideType type)
	{
		if(type==GuideType.FUEL){
			Debug.LogError("新手教程到左转时........");
			BillingManager.ShowAd(23);
		}else if(type==GuideType.FINISH){
			Debug.LogError("新手教程结束时........");
			BillingManager.ShowAd(24);
		}
		
		// The mask is switched before the duplicate check, so asking again for the current type
		// still limits input to the guide layer.
		NGUICamera.eventReceiverMask=GuideLayer;
		if(GuideStack.Count>0 && GuideStack.Peek().type==type)
		{
			return;
		}
		// There is no break: every container with this type is activated and pushed, while
		// CloseGuide pops one per call.
		for(int i=0; i<Guides.Length; i++)
		{
			if(Guides[i].type==type)
			{
				SetGuideActivity(Guides[i],true);
				GuideStack.Push(Guides[i]);
				
			}
		}
		GameData.isShowDialog=true;
	}
	
	public void CloseGuide()
	{
		NGUICamera.eventReceiverMask=MenuLayer;
		if(GuideStack.Count>0)
		{
			SetGuideActivity(GuideStack.Peek(),false);
			GuideStack.Pop();

		}
		GameData.isShowDialog=false;
	}
	
	public GuideType CurrentType()
	{
		if(GuideStack!=null && GuideStack.Count>0){
			return GuideStack.Peek().type;
		}
		return GuideType.NONE;
	}
	
	private void SetGuideActivity(GuideContainer guide,bool isActive)
	{
		for(int i=0; i<guide.GuideItems.Length; i++)
		{
			guide.GuideItems[i].SetActive(isActive);
		}
		iTween.Stop();
		for(int i=0; i<guide.ShowItems.Length; i++)
		{
			if(guide.ShowItems[i].GetComponent<UISprite>()!=null)
			{
				if(isActive)
				{
					// The check stops a widget from being lifted twice; with BaseDepth 100, a
					// sprite at depth 5 becomes 105 and stays there on a second show.
					if(guide.ShowItems[i].GetComponent<UISprite>().depth<BaseDepth)
					{
						guide.ShowItems[i].GetComponent<UISprite>().depth=guide.ShowItems[i].GetComponent<UISprite>().depth+BaseDepth;
					}
				}
				else
				{
					// Closing subtracts BaseDepth without a check, taking 105 back to 5.
					guide.ShowItems[i].GetComponent<UISprite>().depth=guide.ShowItems[i].GetComponent<UISprite>().depth-BaseDepth;
				}
			}
			if(guide.ShowItems[i].GetComponent<UILabel>()!=null)
			{
				if(isActive)
				{
					if(guide.ShowItems[i].GetComponent<UILabel>().depth<BaseDepth)
					{
						guide.ShowItems[i].GetComponent<UILabel>().depth=guide.ShowItems[i].GetComponent<UILabel>().depth+BaseDepth;
					}
				}
				else
				{
					guide.ShowItems[i].GetComponent<UILabel>().depth=guide.ShowItems[i].GetComponent<UILabel>().depth-BaseDepth;
				}
			}
			if(guide.ShowItems[i].GetComponent<UIButton>()!=null)
			{
				if(guide.ShowItems[i].gameObject.transform.localScale!=Vector3.one)
				{
					guide.ShowItems[i].gameObject.transform.localScale = Vector3.one;
				}
				if(isActive)
				{
					NGUITools.SetLayer(guide.ShowItems[i],LayerMask.NameToLayer(GuideLayerName));
					iTween.ScaleTo(guide.ShowItems[i].gameObject, iTween.Hash("x",1.1f,"y",1.1f, "looptype","pingPong","time", 0.5f, "easetype", "linear", "ignoretimescale",true));
				}
				else
				{
					NGUITools.SetLayer(guide.ShowItems[i],LayerMask.NameToLayer(MenuLayerName));			
				}
			}
		}
		for(int i=0; i<guide.HideItems.Length; i++)
		{
			// CurrentType reads the stack top. When showing, this guide is not pushed yet, so the
			// check sees the previous guide; when closing, it sees this guide.
			if(this.CurrentType()==GuideType.FINISH)
			{
				guide.HideItems[i].SetActive(false);
			}
			else
			{
				guide.HideItems[i].SetActive(!isActive);
			}
		}
	}
}
