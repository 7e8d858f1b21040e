/*
 * Persists each level's best star rating and best time in PlayerPrefs, under prefixed scene-name
 * keys, and maps ratings to sprites loaded from Resources. Ratings only ever rise and times only
 * ever fall. An unrated level reads -1, which gives no level-overview overlay but does give the
 * zero-star rating image.
 */
using UnityEngine;

public class RatingStorage {

    /*
     * PlayerPrefs for star rating
     */
    private const string _ratingPrefix = "RATING:";

    private const string _timePrefix = "TIME:";

    public static void PutRating(Scene scene, int rating) {
        // Only improvements are saved; with 2 stored, a new 1 is ignored. Because an unset rating
        // reads -1, a first rating of 0 is still saved.
        if(rating > GetRating(scene)) {
            PlayerPrefs.SetInt(_ratingPrefix + scene.AsString(), rating);
        }
    }

    public static int GetRating(Scene scene) {
        return PlayerPrefs.GetInt(_ratingPrefix + scene.AsString(), -1);
    }

    public static void PutTime(Scene scene, int time) {
        // The large default makes the first time always smaller, so it is saved, while GetTime
        // still reports -1 for an unset key.
        var oldTime = PlayerPrefs.GetInt(_timePrefix + scene.AsString(), 999999999);
        if (time < oldTime){
            PlayerPrefs.SetInt(_timePrefix + scene.AsString(), time);
        }
    }

    public static int GetTime(Scene scene) {
        return PlayerPrefs.GetInt(_timePrefix + scene.AsString(), -1);
    }

    public static Sprite GetLevelOverviewImageForScene(Scene scene) {
        return GetLevelOverviewImageForRating(GetRating(scene));
    }

    public static Sprite GetLevelOverviewImageForRating(int rating) {
        // Ratings outside 1 to 3, including 0 and -1, return null, which LevelOverViewScene treats
        // as "hide the overlay".
        switch(rating) {
            case 1:
                return Resources.Load<Sprite>("Images/LevelOverview/1star");
            case 2:
                return Resources.Load<Sprite>("Images/LevelOverview/2star");
            case 3:
                return Resources.Load<Sprite>("Images/LevelOverview/3star");
            default:
                return null;
        }
    }

    /*
    * Will return the OverviewImage that will be shown in the RatingScene after completing the level
    **/
    public static Sprite GetRatingOverviewImageForScene(Scene scene) {
        return GetRatingOverviewImageForRating(GetRating(scene));
    }

    /*
     * Will return the OverviewImage that will be shown in the RatingScene after completing the level
    **/
    public static Sprite GetRatingOverviewImageForRating(int rating) {
        switch (rating) {
            case 1:
            return Resources.Load<Sprite>("Images/RatingOverview/1star");
            case 2:
            return Resources.Load<Sprite>("Images/RatingOverview/2star");
            case 3:
            return Resources.Load<Sprite>("Images/RatingOverview/3star");
            default:
            // The default covers 0, -1 and any other value outside 1 to 3.
            return Resources.Load<Sprite>("Images/RatingOverview/0star");
        }
    }

}
