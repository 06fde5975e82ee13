/*
 * Serializable holder of a thirteen-element int array, zero-filled on construction.
 */
using UnityEngine;
using System;

[Serializable]
public class ExchangeRewardData {
    public int[] exchangeRewardsArray = new int[13];
    public ExchangeRewardData() {
       
    }
}
