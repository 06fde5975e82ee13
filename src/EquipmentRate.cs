/*
 * Classifies the device by CPU core count as Low (fewer than two), Mid (exactly two) or Hight
 * (more). The result is computed on the first GetEPR call and cached in currentEPR.
 */
using UnityEngine;

public class EquipmentRate {
	public enum EPR{
        None,
        Low,
        Mid,
        Hight
    }
    public static EPR currentEPR=EPR.None;
    public static void InitERP() {
        //判断cpu的核数
        int cpuCoreCount = SystemInfo.processorCount;
        if (cpuCoreCount < 2) {
			currentEPR=EPR.Low;
            return;
        }
        if (cpuCoreCount == 2) {
            currentEPR = EPR.Mid;
            return;
        }
		currentEPR=EPR.Hight;
    }

    public static EPR GetEPR() {
        if (currentEPR == EPR.None) {
            InitERP();
        }
        return currentEPR;
    }
}
