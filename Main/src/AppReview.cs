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
        Main.CoreModule.GameController.StateUpdated += OnGameStateUpdated;
    }
    private void OnDisable()
    {
        Main.CoreModule.GameController.StateUpdated -= OnGameStateUpdated;
    }

    /// <summary>
    /// A level won is the moment to ask for a review; the store decides whether to show it.
    /// </summary>
    private void OnGameStateUpdated(Main.CoreModule.GameState gameState)
    {
        if (gameState == Main.CoreModule.GameState.GameWin)
        {
            StartCoroutine(AndroidReviewPopUpRoutine());
        }
    }

    /// <summary>
    /// Asks the store for a review flow, then launches it; an error ends the try.
    /// </summary>
    private System.Collections.IEnumerator AndroidReviewPopUpRoutine()
    {
        ReviewManager reviewManager = new ReviewManager();
        PlayAsyncOperation<PlayReviewInfo, ReviewErrorCode> requestFlowOperation = reviewManager.RequestReviewFlow();
        yield return requestFlowOperation;
        if (requestFlowOperation.Error != ReviewErrorCode.NoError)
        {
            yield break;
        }
        PlayAsyncOperation<VoidResult, ReviewErrorCode> launchFlowOperation = reviewManager.LaunchReviewFlow(requestFlowOperation.GetResult());
        yield return launchFlowOperation;
    }
}
