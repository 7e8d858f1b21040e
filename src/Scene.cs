public enum Scene {
    LEVEL1, LEVEL2, LEVEL3, LEVEL4, RATING, LOADING, LEVEL_OVERVIEW
}

public static class SceneExtensions {

    /// <summary>
    /// The scene's name in the build, which is also the name of a level's particle child.
    /// </summary>
    public static string AsString(this Scene scene) {
        switch (scene) {
            case Scene.LEVEL1:
                return "Level1";
            case Scene.LEVEL2:
                return "Level2";
            case Scene.LEVEL3:
                return "Level3";
            case Scene.LEVEL4:
                return "Level4";
            case Scene.RATING:
                return "Rating";
            case Scene.LOADING:
                return "Loading";
            default:
                return "LevelOverview";
        }
    }

    public static string HumanFriendly(this Scene scene) {
        // "Level1" reads as "Level 1".
        return scene.AsString().Replace("Level", "Level ");
    }
}
