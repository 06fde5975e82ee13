/*
 * Sets the label to a random entry of tips each time the object starts or is enabled.
 */
using UnityEngine;

public class TipInfo : MonoBehaviour
{
    public UILabel tipLabel;
    public string[] tips;

    void Start() {
        randomTips();
    }

    void OnEnable() {
        randomTips();
    }

    void randomTips() {
        tipLabel.text = tips[Random.Range(0, tips.Length)];
    }
}
