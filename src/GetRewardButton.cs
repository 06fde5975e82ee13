/*
 * On click, checks the network and requests the competition reward. The competition summary menu
 * opens only if the request succeeds; otherwise a timeout dialog opens.
 */
using UnityEngine;

public class GetRewardButton : MonoBehaviour
{
	void OnClick()
	{
		if (!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}

		Interface.GetCompetitionReward(true, delegate(bool ondone)
		{
			if (!ondone)
			{
				DialogRootController.instance.ShowDialog(DialogType.Timeout);
				return;
			}
			MenuRootController.instance.ShowMenu(MenuType.COMPETITIONSUMMARY);
		});
	}
}
