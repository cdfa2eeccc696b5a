using UnityEngine;

/// <summary>
/// A number label drawn from sprites; the gauges only hold a reference to it.
/// </summary>
public class UISpriteFont : MonoBehaviour
{
}
