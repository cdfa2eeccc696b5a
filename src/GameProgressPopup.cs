using System;
using UnityEngine.UI;

/// <summary>
/// Asks whether to continue the saved run or start a new one; a tap closes the popup and raises
/// the matching event.
/// </summary>
public class GameProgressPopup : CnCView
{
    public Button m_continueButton;
    public Button m_newGameButton;

    public event Action LoadProgress;
    public event Action ResetProgress;

    public override void initialize()
    {
        base.initialize();
        m_continueButton.onClick.AddListener(() =>
        {
            close();
            LoadProgress?.Invoke();
        });
        m_newGameButton.onClick.AddListener(() =>
        {
            close();
            ResetProgress?.Invoke();
        });
    }
}
