/// <summary>
/// The keys by which ViewController finds its views.
/// </summary>
public enum ViewDefinition
{
    GAME_HUD,
    INTRO_CC_CUTSCENE,
    INTRO_CUTSCENE,
    JOURNAL,
    LOAD_PROGRESS_POPUP
}
