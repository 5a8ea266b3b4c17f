/// <summary>
/// Marks a buff that makes its owner invincible while enabled (Character.IsWuDi): no skill can
/// target it.
/// </summary>
public interface IWuDiBuff
{
}
