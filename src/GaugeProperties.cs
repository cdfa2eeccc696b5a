/*
 * Serializable settings for one gauge: name, bar sprite, two labels, active flag.
 */
using UnityEngine;

[System.Serializable]
public class GaugeProperties {
    public string gaugeName;
    public Sprite gaugeBar;
    public UISpriteFont numberLabel;
    public TMPro.TextMeshProUGUI gaugeLabel;
    public bool meterActive;
}
