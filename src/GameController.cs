/*
 * Holds the current run and room; ResetGameState replaces the run.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameState gameState = new GameState();
    public Room currentRoom;

    public void ResetGameState()
    {
        gameState = new GameState();
    }
}
