/// <summary>
/// The jetpack's fuel is static, so it carries over until SceneHelper resets it.
/// </summary>
public class FuelLevel {

    public static double Amount = 100;

    public double MaxAmount { get { return 100; } }
}
