/*
 * Holds one multiplayer racer's data. NickNameLabel reads it, EndGame fills in rank, time and
 * finish, and the rank rows display it.
 */
using UnityEngine;

namespace UI {
	public class MuityplayerInfo {
		
		private string nickname = string.Empty;
		private string picture = string.Empty;
		private int level;
		private MotorType motorType = MotorType.HaoJue;
		/// <summary>
		/// Stays -1 until EndGame assigns the 1-based rank.
		/// </summary>
		private int rank = -1;
		private float time;
		private bool isFinish;
	
		public string Nickname 
		{
			get 
			{
				// The getter removes spaces and substitutes a fixed guest name when nothing
				// remains, writing the result back into the field.
				nickname = nickname.Replace(" ", string.Empty);
				if (string.IsNullOrEmpty(nickname))
					nickname = "游客";
				return this.nickname;
			}
			set 
			{
				this.nickname = value;
			}
		}
		
		
		public string Picture 
		{
			get 
			{
				return this.picture;
			}
			set 
			{
				this.picture = value;
			}
		}
		
		public int Level 
		{
			get 
			{
				return this.level;
			}
			set 
			{
				this.level = value;
			}
		}
		
		public MotorType MotorType 
		{
			get 
			{
				return this.motorType;
			}
			set 
			{
				this.motorType = value;
			}
		}
		
		public int Rank
		{
			get
			{
				return this.rank;
			}
			
			set
			{
				this.rank = value;
			}
		}
		
		public float Time
		{
			get
			{
				return this.time;
			}
			
			set
			{
				this.time = value;
			}
		}
		
		public bool IsFinish 
		{
			get
			{
				return this.isFinish;
			}
			set
			{
				this.isFinish = value;
			}
		}
	}
}
