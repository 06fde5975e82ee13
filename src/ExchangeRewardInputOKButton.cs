/*
 * Lets the player enter a phone number, an address and the inpQQ number for a competition reward,
 * then posts them to the server. OnEnable fills the inputs from
 * CompetitionController.instance.telAndAddress. Update strips spaces from three inputs every
 * frame. OnClick checks phone, then inpQQ, then address, and stops at the first failure with a red
 * tip in labTipInfo. Interface.PostTelAndAddress is called only after all three pass and a network
 * check succeeds; the nickname is shown but not sent, and its collider is switched off.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System;

public class ExchangeRewardInputOKButton : MonoBehaviour
{
	public UIInput inpNickName;			
	public UIInput inpTelNum;			
	public UIInput inpAddress;			
	public UIInput inpQQ;				
	public UILabel labTipInfo;			
	public BoxCollider colNickName;		

	void OnEnable()
	{
		InitInfo();
	}

	void Update()
	{
		// This runs every frame, so a typed space is removed at once and the phone check below
		// only ever sees a hyphen or no separator.
		inpTelNum.value = inpTelNum.value.Replace(" ", string.Empty);
		inpAddress.value = inpAddress.value.Replace(" ", string.Empty);
		inpQQ.value = inpQQ.value.Replace(" ", string.Empty);
	}

	void OnClick()
	{
		// A number passes if it is a landline or a mobile number. A landline is a 0-led 3-digit
		// area code plus 8 digits (e.g. 025-12345678 or (025)12345678), or a 4-digit code plus 7
		// digits. A mobile number is 1 followed by ten digits (e.g. 13212345678).
		if (inpTelNum.value.Equals(string.Empty) || (!Regex.IsMatch(inpTelNum.value, @"^\(0\d{2}\)[- ]?\d{8}$|^0\d{2}[- ]?\d{8}$|^\(0\d{3}\)[- ]?\d{7}$|^0\d{3}[- ]?\d{7}$") && !Regex.IsMatch(inpTelNum.value, @"^1\d{10}$")))
		{
			labTipInfo.text = "[FF0000]号码错误，请参照以下格式填写：\n13212345678 或 025-12345678[-]";
			return;
		}

		// The value needs five or more digits and no leading zero: 10001 passes, while 01234 and
		// 1234 fail.
		if (inpQQ.value.Equals(string.Empty) || !Regex.IsMatch(inpQQ.value, @"^[1-9][0-9]{4,}$"))
		{
			labTipInfo.text = "[FF0000]QQ号错误，请重新输入!";
			return;
		}

		// The address needs 10 to 30 characters, each a word character or an ideograph from the
		// two listed ranges, so any punctuation fails the whole value.
		if (inpAddress.value.Equals(string.Empty) || !Regex.IsMatch(inpAddress.value, @"^[\w\u4E00-\u9FA5\uF900-\uFA2D]{10,30}$"))
		{
			labTipInfo.text = "[FF0000]地址错误，注意不包含特殊字符，\n长度在10到30个字符之间。[-]";
			return;
		}

		if (!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}

		// On success the current dialog closes; on failure a timeout dialog opens and the entered
		// values stay in place.
		Interface.PostTelAndAddress(true, inpTelNum.value, inpAddress.value, inpQQ.value, (ondone) =>
		{
			if (ondone)
			{
				DialogRootController.instance.CloseDialog();
			}
			else
			{
				DialogRootController.instance.ShowDialog(DialogType.Timeout);
			}
		});
	}
	private void InitInfo()
	{
		labTipInfo.text = "[000000]以上信息作为您领取赛事奖励的凭证，\n请确保输入正确！[-]";
		colNickName.enabled = false;
		// Each stored field is copied in only when it is non-null and non-empty, and its label
		// turns black; otherwise the input is cleared, so nothing carries over from an earlier
		// opening.
		if (CompetitionController.instance.telAndAddress.nickname != null && !CompetitionController.instance.telAndAddress.nickname.Equals(string.Empty))
		{
			inpNickName.value = CompetitionController.instance.telAndAddress.nickname;
			inpNickName.label.color = Color.black;
		}
		else
		{
			inpNickName.value = string.Empty;
		}
		if (CompetitionController.instance.telAndAddress.phone != null && !CompetitionController.instance.telAndAddress.phone.Equals(string.Empty))
		{
			inpTelNum.value = CompetitionController.instance.telAndAddress.phone;
			inpTelNum.label.color = Color.black;
		}
		else
		{
			inpTelNum.value = string.Empty;
		}
		if (CompetitionController.instance.telAndAddress.address != null && !CompetitionController.instance.telAndAddress.address.Equals(string.Empty))
		{
			inpAddress.value = CompetitionController.instance.telAndAddress.address;
			inpAddress.label.color = Color.black;
		}
		else
		{
			inpAddress.value = string.Empty;
		}
		if (CompetitionController.instance.telAndAddress.qq != null && !CompetitionController.instance.telAndAddress.qq.Equals(string.Empty))
		{
			inpQQ.value = CompetitionController.instance.telAndAddress.qq;
			inpQQ.label.color = Color.black;
		}
		else
		{
			inpQQ.value = string.Empty;
		}
	}
}
