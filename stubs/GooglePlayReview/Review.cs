// Stand-in for Google Play's in-app review (Google.Play.Review): no store here; the request and the launch are logged.
namespace Google.Play.Review
{
    public enum ReviewErrorCode
    {
        NoError,
    }

    public class PlayReviewInfo
    {
    }

    public class VoidResult
    {
    }

    /// <summary>An operation the store answers at once.</summary>
    public class PlayAsyncOperation<TResult, TError> : UnityEngine.CustomYieldInstruction
    {
        private readonly TResult result;

        internal PlayAsyncOperation(TResult result, TError error)
        {
            this.result = result;
            this.Error = error;
        }

        public TError Error { get; }

        public override bool keepWaiting => false;

        public TResult GetResult()
        {
            return this.result;
        }
    }

    public class ReviewManager
    {
        /// <summary>
        /// Always succeeds at once with NoError and an empty PlayReviewInfo, whereas the Play store
        /// request completes asynchronously and can fail.
        /// </summary>
        public PlayAsyncOperation<PlayReviewInfo, ReviewErrorCode> RequestReviewFlow()
        {
            UnityEngine.Debug.Log("Review: requested");
            return new PlayAsyncOperation<PlayReviewInfo, ReviewErrorCode>(new PlayReviewInfo(), ReviewErrorCode.NoError);
        }

        public PlayAsyncOperation<VoidResult, ReviewErrorCode> LaunchReviewFlow(PlayReviewInfo reviewInfo)
        {
            UnityEngine.Debug.Log("Review: launched");
            return new PlayAsyncOperation<VoidResult, ReviewErrorCode>(new VoidResult(), ReviewErrorCode.NoError);
        }
    }
}
