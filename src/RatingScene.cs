/*
 * Shows the star-rating image for the level just finished, saves the ratings through the holder,
 * then destroys the StarRatingHolder component, leaving its GameObject in place.
 */
using UnityEngine;
using UnityEngine.UI;


public class RatingScene : MonoBehaviour {

    void Start () {
        var ratingHolder = FindObjectOfType<StarRatingHolder>();
        var backGroundImage = RatingStorage.GetRatingOverviewImageForRating(ratingHolder.Rating);
        GetComponentInChildren<Image>().sprite = backGroundImage;
        ratingHolder.StoreRatings();
        Destroy(ratingHolder);
    }
}
