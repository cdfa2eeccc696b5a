/*
 * Shows a banner when a daily challenge completes: it sets the label, slides the container up to
 * its rest position, then tells the game HUD to show its star notification. While the banner is
 * active, Update counts time, and after three seconds it slides the banner down and deactivates
 * it.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class DailyChallengeNotification : ViewComponent {
  public RectTransform m_container;
  public TextMeshProUGUI m_challengeLabel;
  public RectTransform m_starIcon;

  private Vector2 m_originPos;
  private DailyChallengeState m_state;
  private GameHud m_gameHud;
  private float m_timer;
  private float m_timeUntilRemove;

  public override void initialize() {
    base.initialize();
    m_originPos = m_container.anchoredPosition;
    m_gameHud = m_viewController.getView<GameHud>(ViewDefinition.GAME_HUD);
    m_timeUntilRemove = 3f;
    m_timer = 0;
    m_challengeLabel.text = "???";
    gameObject.SetActive(false);
  }

  public void onChallengeComplete(DailyChallengeState p_state) {
    m_state = p_state;
    m_challengeLabel.text = m_state.getDescription();
    open();
  }

  public void open() {
    gameObject.SetActive(true);
    m_timer = 0;

    m_gameHud = m_viewController.getView<GameHud>(ViewDefinition.GAME_HUD);
    // The banner starts one container height below its rest position, so it slides up into view.
    m_container.anchoredPosition = new Vector2(0, -m_container.sizeDelta.y);
    m_container.DOAnchorPos(m_originPos, 0.25f).SetEase(Ease.OutBack).OnComplete(() => { m_gameHud.turnOnStarNotification(); });
  }

  public void close() {
    m_container.DOAnchorPos(new Vector2(0, -m_container.sizeDelta.y), 0.25f).SetEase(Ease.InBack).OnComplete(() => {
      gameObject.SetActive(false);
    });
  }

  private void Update() {
    m_timer += Time.deltaTime;

    if (m_timer >= m_timeUntilRemove) {
      // Resetting here stops the close tween from restarting on every frame while the banner
      // slides out.
      m_timer = 0;
      close();
    }
  }
}
