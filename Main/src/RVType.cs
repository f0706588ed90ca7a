/// <summary>
/// What a rewarded ad was watched for.
/// </summary>
public enum RVType
{
    Magnet,
}
