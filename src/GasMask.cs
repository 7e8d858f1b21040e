/// <summary>
/// Once picked up, the mask protects from toxic gas for the rest of the level.
/// </summary>
public class GasMask {

    private bool _active;

    public void PickedUp() {
        _active = true;
    }

    public bool IsActive() {
        return _active;
    }
}
