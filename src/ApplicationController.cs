using UnityEngine;

/// <summary>
/// The start of the game: wires the controllers of the main scene, loads the game data and enters
/// the first state, then runs the current state every frame.
/// </summary>
public class ApplicationController : MonoBehaviour
{
    public static ApplicationController instance;

    public ViewController viewController;
    public GameController gameController;
    public EffectsController effectsController;
    public TransitionController transitionController;

    public DataController dataController;
    public StateController stateController;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GameDataEditor.GDEDataManager.Init("gde_data");
        dataController = new DataController();
        stateController = new StateController();

        stateController.registerState(StateDefinition.INTRO_CC, new IntroCCState());
        stateController.registerState(StateDefinition.LOAD_GAME_PROGRESS, new LoadGameProgress());

        viewController.initialize(this);

        if (dataController.GetGameProgress() != null)
        {
            stateController.changeState(StateDefinition.LOAD_GAME_PROGRESS);
        }
        else
        {
            stateController.changeState(StateDefinition.INTRO_CC);
        }
    }

    void Update()
    {
        stateController.update(Time.deltaTime);
    }
}
