/*
 * Checks the rules of the storage and value classes directly, without playing a scene. Stored
 * ratings keep only the best value and stored times only the lowest. Health and fuel are clamped
 * to their ranges, tag matching ignores case, and a step moves by a distance in a direction.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {

    [Fact]
    public void OnlyABetterRatingAndALowerTimeAreStored() {
        // With nothing stored, the level overview gets no image, while the rating overview falls
        // back to the 0 star image.
        Assert.Null(RatingStorage.GetLevelOverviewImageForScene(Scene.LEVEL1));
        Assert.Equal("Images/RatingOverview/0star", RatingStorage.GetRatingOverviewImageForScene(Scene.LEVEL1).name);
        RatingStorage.PutRating(Scene.LEVEL1, 2);
        RatingStorage.PutRating(Scene.LEVEL1, 1);
        RatingStorage.PutTime(Scene.LEVEL1, 40);
        RatingStorage.PutTime(Scene.LEVEL1, 50);
        Assert.Equal(2, RatingStorage.GetRating(Scene.LEVEL1));
        // The later, worse values of 1 and 50 did not replace 2 and 40.
        Assert.Equal(40, RatingStorage.GetTime(Scene.LEVEL1));
        RatingStorage.PutRating(Scene.LEVEL1, 3);
        RatingStorage.PutTime(Scene.LEVEL1, 30);
        Assert.Equal(3, RatingStorage.GetRating(Scene.LEVEL1));
        Assert.Equal(30, RatingStorage.GetTime(Scene.LEVEL1));
    }

    [Fact]
    public void HealthAndFuelStayWithinTheirBounds() {
        var health = new HealthLevel(100);
        health.UpdateHealthLevel(30);
        // Health capped at 100 stays there when healed by 30.
        Assert.Equal(100, health.Health);
        health.ReduceHealthLevel(99.5);
        // 0.5 health left still counts as alive.
        Assert.True(health.HasHealth);
        health.ReduceHealthLevel(9999);
        Assert.Equal(0, health.Health);
        Assert.False(health.HasHealth);

        var jetpack = new Jetpack();
        jetpack.UpdateFuel(50);
        // Fuel is capped at 100 and floored at 0.
        Assert.Equal(100, jetpack.GetFuel());
        jetpack.UpdateFuel(-150);
        Assert.Equal(0, jetpack.GetFuel());
        Assert.False(jetpack.HasFuel());
    }

    [Fact]
    public void TagsMatchWithoutCaseAndAMissingObjectNever() {
        var mask = new GameObject("mask") { tag = "gasMask" };
        Assert.True(mask.HasTag(Tag.GASMASK));
        Assert.False(mask.HasTag(Tag.TOXIC));
        Object.Destroy(mask);
        // A destroyed object and a null reference both match no tag.
        Assert.False(mask.HasTag(Tag.GASMASK));
        Assert.False(((GameObject)null).HasTag(Tag.GASMASK));
    }

    [Fact]
    public void TranslateMovesOneStepInTheDirection() {
        var transform = new GameObject("moving").transform;
        transform.Translate(Direction.UP, 2);
        transform.Translate(Direction.LEFT, 3);
        // Two steps up and three to the left give (-3, 2).
        Assert.Equal(new Vector2(-3, 2), transform.position);
    }
}
