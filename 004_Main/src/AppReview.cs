using Google.Play.Review;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent singleton that listens to game state changes for store review prompts.
/// </summary>
public class AppReview : MonoBehaviour
{
    private static AppReview Instance;

    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if(Instance != this)
        {
            // A second copy destroys its whole GameObject, not just this component.
            Destroy(this.gameObject);
        }
    }
    private void OnEnable()
    {
        // Paired with OnDisable so a destroyed duplicate leaves no subscription on the static
        // event.
        Main.CoreModule.GameStateMachine.OnGameStateUpdated += OnGameStateUpdated;
    }
    private void OnDisable()
    {
        Main.CoreModule.GameStateMachine.OnGameStateUpdated -= OnGameStateUpdated;
    }

    private void OnGameStateUpdated(Main.CoreModule.GameState gameState)
    {
        
    }

    private System.Collections.IEnumerator AndroidReviewPopUpRoutine()
    {
        yield break;
    }
}
