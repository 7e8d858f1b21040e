using System;

public class Jetpack {

    private readonly FuelLevel _fuelLevel = new FuelLevel();

    /// <summary>
    /// Adds the amount, or takes it when negative, keeping the fuel between 0 and the maximum.
    /// </summary>
    public void UpdateFuel(double amount) {
        FuelLevel.Amount = Math.Clamp(FuelLevel.Amount + amount, 0, _fuelLevel.MaxAmount);
    }

    public double GetFuel() {
        return FuelLevel.Amount;
    }

    public bool HasFuel() {
        return FuelLevel.Amount > 0;
    }

    public void Fly(float thrust) {
        // Flying uses up as much fuel as the thrust.
        UpdateFuel(-thrust);
    }
}
