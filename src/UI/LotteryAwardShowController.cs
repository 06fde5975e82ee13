using UnityEngine;
using System.Collections.Generic;

namespace UI
{
	/// <summary>
	/// Shows the awards of the last draw, one line each.
	/// </summary>
	public class LotteryAwardShowController : MonoBehaviour
	{
		public static LotteryType currentLotteryType;

		public UILabel awardLabel;

		public void ShowAwards(List<LotteryAwardData> awards)
		{
			string text = string.Empty;
			foreach (LotteryAwardData award in awards)
			{
				text += CommonUtil.getRewardByType((int)award.type, award.count) + "\n";
			}
			awardLabel.text = text.TrimEnd('\n');
		}
	}
}
