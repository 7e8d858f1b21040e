/// <summary>
/// The player Animator's parameter names.
/// </summary>
public static class AnimationParameter {
    public const string IS_GROUNDED = "isGrounded";
    public const string SPEED = "speed";
    public const string DIE = "die";
}
