/*
 * Drives level scenes through text commands and checks flight, damage, pickups, HUD warnings,
 * death and star ratings against fixed numbers. Each test gets a fresh engine from the base class
 * and loads a level before anything else. Between commands some tests set fuel, position or god
 * mode directly to reach a state quickly. They then read the player's body, health and fuel
 * through static accessors and scene lookups.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {

    /// <summary>
    /// Found again on each read, so it follows whichever Player object the current scene holds,
    /// also after a level reloads.
    /// </summary>
    private static Rigidbody2D Body => Scenes.Find("Player").GetComponent<Rigidbody2D>();

    [Fact]
    public void FlyingTurnsInputIntoClampedImpulsesAndUsesFuel() {
        Run("load Level1", "move 1 1 1");
        // Starting from rest, one step of full input leaves a horizontal speed of 0.15 and a
        // vertical speed of 0.25.
        Assert.Equal(0.15f, Body.velocity.x, 3);
        Assert.Equal(0.25f, Body.velocity.y, 3);
        // The full tank of 100 loses 0.25 for the flight and gains the 0.05 refilled in the same
        // frame.
        Assert.Equal(100 - 0.25 + 0.05, FuelLevel.Amount, 3);
        // The particle child named after the default effect emits, and the other effects' children
        // stay off.
        Assert.True(Scenes.Find("Level1").GetComponent<ParticleSystem>().emission.enabled);
        Assert.False(Scenes.Find("Level4").GetComponent<ParticleSystem>().emission.enabled);

        Run("move -1 0 1");
        Assert.Equal(Direction.LEFT, PlayerObject.FacingDirection);
        // Facing left mirrors the sprite with a negative x scale.
        Assert.Equal(-1, Scenes.Find("Sprite").transform.localScale.x);
    }

    [Fact]
    public void WaterAnEmptyTankOrWeakThrustGiveNoLift() {
        // A vertical input of 0.6 is too weak to lift at all.
        Run("load Level1", "move 0 0.6 1");
        Assert.Equal(0, Body.velocity.y);
        Run("touch Water", "move 0 1 1");
        Assert.Equal(0, Body.velocity.y);
        Run("leave Water");
        FuelLevel.Amount = 0;
        Run("move 0 1 1");
        Assert.Equal(0, Body.velocity.y);
        Assert.False(Scenes.Find("Level1").GetComponent<ParticleSystem>().emission.enabled);
        // The tank refills each frame, also while the player does not fly.
        Assert.Equal(0.05, FuelLevel.Amount, 3);
    }

    [Fact]
    public void MovingAgainstTheFacingDirectionBrakesFirst() {
        Run("load Level1", "move -1 0 1");
        Body.velocity = new Vector2(6, 0);
        Run("move 0 0 1");
        // A rightward speed of 6 drops to 2 in one step with no input while the player faces left.
        Assert.Equal(2, Body.velocity.x, 3);
    }

    [Fact]
    public void HitsCostDamageAndKnockBackWhilePickupsHealAndVanish() {
        Run("load Level1", "hit Enemy -30 2");
        Assert.Equal(90, PlayerObject.HealthLevel.Health);
        // The hit costs 10 health and sets the velocity to (-10, 2).
        Assert.Equal(new Vector2(-10, 2), Body.velocity);
        Assert.Equal(Trigger.DAMAGED, Assert.Single(Scenes.Find("Sprite").GetComponent<Animator>().Parameters.Keys, it => it == Trigger.DAMAGED));
        Run("hit Boss 0 0", "hit Damage 0 0");
        // The boss and damage hits together take 65 more, leaving 25; the health pickup then adds
        // 25.
        Assert.Equal(25, PlayerObject.HealthLevel.Health);
        Run("touch Health");
        Assert.Equal(50, PlayerObject.HealthLevel.Health);
        FuelLevel.Amount = 50;
        Run("touch Fuel");
        // 50 plus the pickup's 25 plus one frame's refill of 0.05.
        Assert.Equal(75.05, FuelLevel.Amount, 2);
        Assert.DoesNotContain(Engine.Objects, it => it.name == "Health" || it.name == "Fuel");
    }

    [Fact]
    public void ToxicGasHurtsEachStepUntilAGasMaskIsPickedUp() {
        Run("load Level1", "touch Toxic", "frames 3");
        // Three frames inside the gas cost 2 health in all.
        Assert.Equal(98, PlayerObject.HealthLevel.Health);
        Run("touch GasMask", "frames 3");
        Assert.Equal(98, PlayerObject.HealthLevel.Health);
        Assert.DoesNotContain(Engine.Objects, it => it.name == "GasMask");
    }

    [Fact]
    public void GodModeSkipsRoutedDamageButNotLava() {
        GodMode.GodModeEnabled = true;
        Run("load Level1", "hit Boss 0 0", "touch Toxic", "frames 2");
        // Boss and gas damage are skipped, but lava still empties the health.
        Assert.Equal(100, PlayerObject.HealthLevel.Health);
        Run("touch Lava");
        Assert.False(PlayerObject.HealthLevel.HasHealth);
    }

    [Fact]
    public void HudShowsEachWarningWhileItHolds() {
        Run("load Level1", "touch Water");
        FuelLevel.Amount = 20;
        Scenes.Find("Player").transform.position = new Vector2(10, 0);
        Run("frames 2");
        var text = Scenes.Find("HUD").GetComponent<Text>();
        // Fuel at 20, water contact and the position at x = 10 each add one line, in this order.
        Assert.Equal("LOW_FUEL\nJETPACK_UNAVAILABLE\nGAS_CLOUD", text.text);
        Run("leave Water");
        FuelLevel.Amount = 50;
        Scenes.Find("Player").transform.position = new Vector2(-10, 0);
        Run("frames 2");
        Assert.Equal("", text.text);
    }

    [Fact]
    public void DeathFreezesThePlayerAndReloadsTheLevelWithoutTheIntro() {
        Run("load Level2", "hit Boss 0 0", "touch Lava");
        Assert.Equal(RigidbodyType2D.Static, Body.bodyType);
        Assert.True((bool)Scenes.Find("Sprite").GetComponent<Animator>().Parameters[AnimationParameter.DIE]);
        FuelLevel.Amount = 5;
        // Sixty frames after death reload the same level with full health, full fuel and a dynamic
        // body, and without the camera intro.
        Run("frames 60");
        Assert.Equal("Level2", Engine.Scene);
        Assert.Equal(100, PlayerObject.HealthLevel.Health);
        Assert.Equal(100, FuelLevel.Amount);
        Assert.Equal(RigidbodyType2D.Dynamic, Body.bodyType);
        Assert.False(Scenes.Find("Camera").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void FinishingRatesTheRunByItsTimeAndStoresIt() {
        Run("load Level3", "touch EndLevel");
        Assert.Equal("Rating", Engine.Scene);
        Assert.Equal("Images/RatingOverview/3star", Scenes.Find("Rating").GetComponent<Image>().sprite.name);
        Assert.Equal(3, RatingStorage.GetRating(Scene.LEVEL3));
        // An immediate finish stores 3 stars and a time of 0.
        Assert.Equal(0, RatingStorage.GetTime(Scene.LEVEL3));
        Assert.Null(Object.FindObjectOfType<StarRatingHolder>());
    }

    [Fact]
    public void SlowerRunsEarnFewerStars() {
        Run("load Level1");
        var holder = Object.FindObjectOfType<StarRatingHolder>();
        // A finish 7 seconds after the load rates 2 stars, and one 11 seconds after rates 1.
        holder.UpdateRating(DateTime.Now.AddSeconds(7));
        Assert.Equal(2, holder.Rating);
        holder.UpdateRating(DateTime.Now.AddSeconds(11));
        Assert.Equal(1, holder.Rating);
    }

    [Fact]
    public void AStoredEffectThatNoParticleChildNamesFailsTheFlight() {
        Run("load Level1");
        CustomizationStorage.SetParticles(Scene.RATING);
        // Scene.RATING names no particle child of the player, so the next flight throws.
        Assert.Throws<InvalidOperationException>(() => Object.FindObjectOfType<PlayerObject>().HandlePlayerMovement(new Vector2(0, 1), 0));
    }
}
