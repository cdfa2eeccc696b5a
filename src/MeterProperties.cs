/*
 * Serializable pairing of a meter's sprite with its icon object.
 */
using UnityEngine;

[System.Serializable]
public class MeterProperties {
    public Sprite meterSprite;
    public GameObject meterIcon;
}
