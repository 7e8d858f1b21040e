/*
 * Plays the menus, loading, tutorial and customization scenes by commands and checks which scene
 * follows and what each scene shows. Ratings, the played flag and the selected effect are set
 * beforehand through the storage classes to choose a path. The overview's rows come from its list
 * of levels, and the loading scene keeps the level it is about to open. The last tests check that
 * the music survives scene changes and when a change skips the camera intro.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest {

    [Fact]
    public void IntroVideoOpensTheOverviewOnceItHasPlayed() {
        // After 100 frames the video still plays, and by 160 it has handed over to the overview.
        Run("load Video", "frames 100");
        Assert.Equal("Video", Engine.Scene);
        Run("frames 60");
        Assert.Equal("LevelOverview", Engine.Scene);
    }

    [Fact]
    public void OverviewShowsEachLevelWithItsRatingAndOpensTheLoadingScene() {
        RatingStorage.PutRating(Scene.LEVEL2, 3);
        Run("load LevelOverview");
        // Each Item row holds five images, two levels per row: indices 1 to 4 are the first row's
        // levels and stars, 8 is the second row's second level.
        var images = All<Image>("Item");
        Assert.Equal("Images/LevelOverview/level1", images[1].sprite.name);
        // Level 1 has no stored rating, so its star image stays off.
        Assert.False(images[2].enabled);
        Assert.Equal("Images/LevelOverview/level2", images[3].sprite.name);
        Assert.Equal("Images/LevelOverview/3star", images[4].sprite.name);
        Assert.Equal("Images/LevelOverview/level4", images[8].sprite.name);
        Run("click Item 2");
        Assert.Equal("Loading", Engine.Scene);
        // The loading scene keeps the level it is about to open.
        Assert.Equal(Scene.LEVEL2, LoadingScene.LoadingLevel.Scene);
    }

    [Fact]
    public void OddLastLevelDisablesTheSecondSlot() {
        Engine.Load("LevelOverview");
        // The fourth level is removed before the first frame builds the rows, leaving three
        // levels.
        Object.FindObjectOfType<LevelOverViewScene>().Levels.RemoveAt(3);
        Engine.Frame();
        var last = Engine.Objects.Last(it => it.name == "Item");
        Assert.False(last.GetComponentsInChildren<Button>()[1].enabled);
        // In a half-filled row only the first two images stay on.
        Assert.Equal(new[] { true, true, false, false, false }, last.GetComponentsInChildren<Image>().Select(it => it.enabled));
    }

    [Fact]
    public void FirstTimePlayerClicksThroughTheTutorialBeforeTheLevelOpens() {
        Run("load LevelOverview", "click Item 1", "click Loading", "click Loading");
        // Each click on the loading scene advances a tutorial page, and after two clicks it shows
        // page 3.
        Assert.Equal("Tutorial 3", Scenes.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Loading", Engine.Scene);
        Assert.False(PlayedStorage.HasPlayed());
        Run("click Loading");
        Assert.Equal("Level1", Engine.Scene);
        // One more click opens the level and only then marks the game as played.
        Assert.True(PlayedStorage.HasPlayed());
    }

    [Fact]
    public void ReturningAndPortraitPlayersOpenTheLevelWithOneClick() {
        PlayedStorage.SetPlayed();
        Run("load LevelOverview", "click Item 1");
        Assert.StartsWith("Tutorial", Scenes.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        Run("click Loading");
        Assert.Equal("Level1", Engine.Scene);

        Run("load LevelOverview", "click Item 3");
        // Level 3 turns the screen to portrait and shows every hint text before opening.
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.All(All<Text>("Hint"), it => Assert.True(it.enabled));
        Run("click Loading");
        Assert.Equal("Level3", Engine.Scene);
    }

    [Fact]
    public void CustomizationSelectsAnUnlockedEffectThatTheLevelsThenFlyWith() {
        RatingStorage.PutRating(Scene.LEVEL2, 3);
        Run("load Customization");
        var text = Scenes.Find("Customization").GetComponent<Text>();
        // The effect shown first is the one already equipped.
        Assert.Equal("Equiped", text.text);
        Run("click Next");
        // With Level 2 rated 3 stars its effect is unlocked and can be selected.
        Assert.Equal("Unlocked by achieving 3 stars in Level 2", text.text);
        Run("click Select");
        Assert.Equal("Equiped", text.text);
        Assert.Equal("Level2", CustomizationStorage.GetSelectedParticles());

        Run("load Level1", "move 0 1 1");
        // The stored effect is the one that emits during flight.
        Assert.True(Scenes.Find("Level2").GetComponent<ParticleSystem>().emission.enabled);
        Assert.False(Scenes.Find("Level1").GetComponent<ParticleSystem>().emission.enabled);
    }

    [Fact]
    public void CustomizationWrapsAroundAndKeepsLockedEffectsFromSelection() {
        Run("load Customization", "click Previous");
        // Stepping back from the first effect wraps to the last one, which is locked, so Select is
        // disabled.
        Assert.Equal("Not unlocked, achieve 3 stars in Level 4", Scenes.Find("Customization").GetComponent<Text>().text);
        Assert.False(Scenes.Find("Select").GetComponent<Button>().enabled);
        Run("click Next");
        Assert.Equal("Equiped", Scenes.Find("Customization").GetComponent<Text>().text);
        Assert.True(Scenes.Find("Select").GetComponent<Button>().enabled);
    }

    [Fact]
    public void MusicLivesOnAcrossScenesAndLaterCopiesGo() {
        Run("load LevelOverview");
        var music = MusicManager.Instance;
        Run("load LevelOverview", "load Level1");
        // The first manager survives both loads, and the copies from later scenes are removed.
        Assert.Same(music, Assert.Single(Engine.Objects.SelectMany(it => it.GetComponentsInChildren<MusicManager>())));
    }

    [Fact]
    public void SceneChangesResetFuelAndPlayTheCameraIntroUnlessTheSceneReloads() {
        FuelLevel.Amount = 10;
        SceneHelper.ChangeScene(Scene.LEVEL1, Scene.LEVEL1);
        // Passing the current scene as the same target counts as a reload: no intro, and the fuel
        // is refilled to 100.
        Assert.False(CameraAnimationScript.Animate);
        Assert.Equal(100, FuelLevel.Amount);
        SceneHelper.ChangeScene(Scene.LEVEL1);
        Assert.True(CameraAnimationScript.Animate);
        SceneHelper.ChangeSceneAsync(Scene.LEVEL1, Scene.LEVEL1);
        Assert.False(CameraAnimationScript.Animate);
        SceneHelper.ChangeSceneAsync(Scene.LEVEL1);
        Assert.True(CameraAnimationScript.Animate);
    }
}
