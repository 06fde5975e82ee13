/*
 * 用于开始抽奖的按钮
 * 
 **/
using UnityEngine;

/// <summary>
/// Runs a paid draw of lotteryCount prizes. StartLottery checks the network and clears old results,
/// then lotteryCostInfo.Cost takes payment and its callback reaches CostSuccess. CostSuccess sets
/// the lottery type and calls LotteryAward, which fills lotteryController.lotteryAwardDatas and
/// passes it to CalculatAward.
/// </summary>
public class LotteryStartButton : MonoBehaviour
{
	public UI.LotteryController lotteryController;//抽奖控制器
	public CostInfo lotteryCostInfo;//抽奖花费信息
	public int lotteryCount;//抽奖次数
	public LotteryData[] lotteryDatas;//每次抽奖的数据
	private int[] Probabilities;//所有奖励的概率
	private int[] LevelProbabilities;//关卡解锁奖励的概率
	private int[] MotorProbabilities;//车辆解锁奖励的概率
	public UILabel costLabel;//花费Label

	/// <summary>
	/// This flag is recomputed on each motor draw by InitLevelAndMotorProbabilities and read right
	/// after in LotteryAward; true means no motor prize may be added.
	/// </summary>
	private bool allMotorProbabilitiesZero = true;//所有车辆奖励的概率都为0

	void Start()
	{
		InitProbabilities();//初始化概率
		ShowLotteryInfo();//展示信息
	}

	void InitProbabilities()
	{
		Probabilities = new int[lotteryDatas.Length];
		for (int i = 0; i < Probabilities.Length; i++)
		{
			Probabilities[i] = lotteryDatas[i].probabilities;
			// Once MotorShowController reports every motor bought, each motor-type entry gets
			// weight 0, so that category is not chosen.
			if (lotteryDatas[i].type == LotteryAwardType.Motor && MotorShowController.instance.isAllBought())
			{
				Probabilities[i] = 0;
			}
		}
	}
	/// <summary>
	/// 根据选择的抽奖类型初始化关卡或车辆奖励的概率
	/// </summary>
	/// <returns>The level and motor probabilities.</returns>
	/// <param name="lotteryIndex">Lottery index.</param>
	int[] InitLevelAndMotorProbabilities(int lotteryIndex)
	{
		if (lotteryDatas[lotteryIndex].type == LotteryAwardType.Motor)
		{
			MotorProbabilities = new int[lotteryDatas[lotteryIndex].motorLotteryData.Length];
			for (int i = 0; i < MotorProbabilities.Length; i++)
			{
				// A motor that is unlocked and not hired gets weight 0, while locked or hired ones
				// keep their configured weight. GameData.motorDatas is indexed by the same i, so
				// it must follow motorLotteryData's order and be at least as long.
				if (GameData.motorDatas[i].isLock == false && GameData.motorDatas[i].isHired == false)
				{
					MotorProbabilities[i] = 0;
				}
				else
				{
					MotorProbabilities[i] = lotteryDatas[lotteryIndex].motorLotteryData[i].probabilities;
				}
			}
			////获取所有奖励概率是不是都是0
			for (int i = 0; i < MotorProbabilities.Length; i++)
			{
				// The flag is reset each pass and the loop breaks at the first non-zero weight, so
				// it ends true only when every weight is 0.
				allMotorProbabilitiesZero = true;
				if (MotorProbabilities[i] != 0)
				{
					allMotorProbabilitiesZero = false;
					break;
				}
			}
			////可变车类型奖励(如果上一个车辆已经出过一次了，最新的车辆换一个，链球Redbull奖励)
			if (MotorProbabilities[MotorProbabilities.Length - 2] != 0)
			{
				// If the second-to-last motor still has weight, the last one is set to 0, so
				// weights [5, 3, 2] become [5, 3, 0]; this needs at least two entries.
				MotorProbabilities[MotorProbabilities.Length - 1] = 0;
			}
			return MotorProbabilities;
		}
		else
		{
			// Level-type draws copy each lotteryLevelData weight unchanged.
			LevelProbabilities = new int[lotteryDatas[lotteryIndex].lotteryLevelData.Length];
			for (int i = 0; i < LevelProbabilities.Length; i++)
			{
				LevelProbabilities[i] = lotteryDatas[lotteryIndex].lotteryLevelData[i].probabilities;
			}
			return LevelProbabilities;
		}
	}

	void ShowLotteryInfo()
	{

		// A cost of 0 shows the free text instead of the formatted cost.
		if (lotteryCostInfo.value == 0)
		{
			costLabel.text = "免费";
		}
		else
		{
			lotteryCostInfo.UpdateLabel(costLabel);
		}
	}

	/// <summary>
	/// 开始
	/// </summary>
	public void StartLottery()
	{
		if (!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}
		lotteryController.lotteryAwardDatas.Clear();
		lotteryCostInfo.Cost(gameObject, delegate(bool onDone)
		{
			CostSuccess();//花费成功，那么进入下一步流程
		});
	}

	/// <summary>
	/// 付费成功，执行下面流程
	/// </summary>
	public void CostSuccess()
	{
		SoundManager.instance.PlayBuySuccess();

		// Only diamond and gold costs set currentLotteryType; any other cost type leaves the
		// previous value in place.
		if (lotteryCostInfo.type == CostType.Diamond)
		{
			UI.LotteryAwardShowController.currentLotteryType = LotteryType.DiamondLottery;
		}
		else if (lotteryCostInfo.type == CostType.Gold)
		{
			UI.LotteryAwardShowController.currentLotteryType = LotteryType.GoldLottery;
		}
		LotteryAward();
	}

	void LotteryAward()
	{
		bool isAChoosed = false;//是否已经抽取了车
		for (int i = 0; i < lotteryCount; i++)
		{
			int choose = CommonUtil.ChooseProbabilities(Probabilities);//选择抽取的类型（0，1，2）根据类型选取奖励
			// This first picks a category from Probabilities, then a prize within it from that
			// category's weights; for a motor category the second pick is the motor index.
			int levelFinalChoose = CommonUtil.ChooseProbabilities(InitLevelAndMotorProbabilities(choose));//选择具体哪个类型
			if (lotteryDatas[choose].type == LotteryAwardType.Motor)
			{
				if (!isAChoosed && !allMotorProbabilitiesZero)//没抽车，并且但是奖励并不全为0
				{
					lotteryController.lotteryAwardDatas.Add(new UI.LotteryAwardData(LotteryAwardType.Motor, levelFinalChoose));
					isAChoosed = true;//车的第一个已经获取，之后获取车就只能获取wxy以及链球，REDBULL功能
				}
				else//第二个获取的车，还从奖池中抽取，舍弃，i--。但是i的值不会增加，会跳转到这里。
				{
					// A second motor in one batch, or any motor when all motor weights are 0, is
					// discarded and the step retried, so a batch holds at most one motor prize.
					i--;
					continue;
				}
			}
			else
			{
				// Non-motor prizes store the category type and the chosen entry's
				// lotteryLevelCount rather than its index.
				lotteryController.lotteryAwardDatas.Add(new UI.LotteryAwardData(lotteryDatas[choose].type, lotteryDatas[choose].lotteryLevelData[levelFinalChoose].lotteryLevelCount));
			}
		}
		lotteryController.CalculatAward(lotteryCostInfo);//抽出筛子来调用
	}
}
