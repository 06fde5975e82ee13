/*
 * Fills one row of the multiplayer result table. Each frame it looks up the MuityplayerInfo whose
 * Rank equals this row's Rank. It shows that racer's nickname, motor grade sprite, motor name and
 * formatted time, and highlights the row when the racer is entry 0.
 */
using UnityEngine;

namespace UI {
	public class MuityplayRankItem : MonoBehaviour
	{
		
		public int Rank;
		public UILabel Nickname;
		public UISprite MotorLevel;
		public UILabel MotorName;
		public UILabel RecordTime;
		public GameObject PlayerBG;
		
		void Update()
		{
			for (int i = 0; i < GameData.MuityplayerInfos.Length; i++) 
			{
				// If no entry has this Rank, the row keeps whatever it showed before.
				if( GameData.MuityplayerInfos[i].Rank == this.Rank )
				{
					// Entry 0 is the local player, so only that row shows the highlight
					// background.
					PlayerBG.SetActive( i == 0 );
					Nickname.text = GameData.MuityplayerInfos[i].Nickname;
					SetMotorInfoByType( GameData.MuityplayerInfos[i].MotorType );
					RecordTime.text = CommonUtil.GetFormatTime(GameData.MuityplayerInfos[i].Time);
					break;
				}
			}
		}
		
		void OnDisable()
		{
			// Hiding the highlight on disable stops it from carrying over into a later showing
			// with another racer.
			PlayerBG.SetActive( false );
		}
		
		/// <summary>
		/// Unlisted motor types fall back to the same grade sprite and name as HaoJue.
		/// </summary>
		private void SetMotorInfoByType(MotorType type)
		{
			string spriteName, name;
			
			switch( type )
			{
				case MotorType.HaoJue:
					spriteName = "Icon_Motor_Grade_D";
					name = "豪爵郎";
					break;
				case MotorType.LiFan:
					spriteName = "Icon_Motor_Grade_D";
					name = "力帆火刃";
					break;
				case MotorType.ChuanQi:
					spriteName = "Icon_Motor_Grade_C";
					name = "川崎ER";
					break;
				case MotorType.LinMu:
					spriteName = "Icon_Motor_Grade_C";
					name = "铃木隼";
					break;
				case MotorType.YAMAHA:
					spriteName = "Icon_Motor_Grade_C";
					name = "雅马哈";
					break;
				case MotorType.BenTian:
					spriteName = "Icon_Motor_Grade_B";
					name = "本田瑞影";
					break;
				case MotorType.HaLei:
					spriteName = "Icon_Motor_Grade_B";
					name = "哈雷火龙";
					break;
				case MotorType.BaoMa:
					spriteName = "Icon_Motor_Grade_A";
					name = "宝马幻影";
					break;
				case MotorType.DaoQi:
					spriteName = "Icon_Motor_Grade_A";
					name = "道奇战斧";
					break;
				case MotorType.FaLaLi:
					spriteName = "Icon_Motor_Grade_S";
					name = "法拉利V4";
					break;
				case MotorType.ChuangZhanJi:
					spriteName = "Icon_Motor_Grade_S";
					name = "创战纪";
					break;
				case MotorType.DuKaBin:
					spriteName = "Icon_Motor_Grade_A";
					name = "杜卡迪Z";
					break;
				case MotorType.ChaoNeng:
					spriteName = "Icon_Motor_Grade_S";
					name = "超能MAX";
					break;
				case MotorType.BianFuZhanChe:
					spriteName = "Icon_Motor_Grade_R";
					name = "蝙蝠战车";
					break;
				case MotorType.Lutesi:
					spriteName = "Icon_Motor_Grade_R";
					name = "路特斯";
					break;
				
				default:
					spriteName = "Icon_Motor_Grade_D";
					name = "豪爵郎";
					break;
			}
			MotorLevel.spriteName = spriteName;
			MotorName.text = name;
		}
	}
}
