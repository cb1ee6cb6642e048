/// <summary>
/// API: resets the user's money, for debugging. Nothing calls it.
/// </summary>
public class debugResetGmRm
{
}
