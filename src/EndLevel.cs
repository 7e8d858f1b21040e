/*
 * When the player enters this trigger, passes the current time to the scene's StarRatingHolder and
 * loads the rating scene, which reads that holder.
 */
using System;
using UnityEngine;

public class EndLevel : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.HasAnyTag(Tag.PLAYER)) {
            var ratingHolder = FindObjectOfType<StarRatingHolder>();
            ratingHolder.UpdateRating(DateTime.Now);
            SceneHelper.ChangeScene(Scene.RATING.AsString());
        }
    }
}
