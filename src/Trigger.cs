/// <summary>
/// The player Animator's trigger names.
/// </summary>
public static class Trigger {
    public const string DAMAGED = "damaged";
}
