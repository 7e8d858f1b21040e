public class Moveable : Item {

    public float HorizontalMovementSpeed { get; protected set; }

    public float VerticalMovementSpeed { get; protected set; }
}
