/// <summary>
/// The coins multiplied at a level's end, and by how much.
/// </summary>
public struct LionCoinsMultiplier
{
    public int Multiplier;
    public int Coins;
}
