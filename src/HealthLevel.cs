using System;

/// <summary>
/// The player's health, kept between 0 and the maximum.
/// </summary>
public class HealthLevel {

    private readonly int _maxHealth;

    public double Health { get; private set; }

    public bool HasHealth { get { return Health > 0; } }

    public HealthLevel(int maxHealth) {
        _maxHealth = maxHealth;
        Health = maxHealth;
    }

    public void ReduceHealthLevel(double amount) {
        UpdateHealthLevel(-amount);
    }

    public void UpdateHealthLevel(double amount) {
        Health = Math.Clamp(Health + amount, 0, _maxHealth);
    }
}
