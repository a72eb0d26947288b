/// <summary>
/// A pooled object that puts itself back to its first state each time a pool hands it out.
/// </summary>
public interface IPoolItem
{
    void ReuseReset();
}
