using System;
using UnityEngine;

/// <summary>
/// Rates a level by the time it took: 3 stars within _threeStarSeconds, 2 within _twoStarSeconds,
/// else 1.
/// </summary>
public class StarRatingHolder : MonoBehaviour {

    [SerializeField]
    private Scene _scene;
    [SerializeField]
    private int _threeStarSeconds = 60;
    [SerializeField]
    private int _twoStarSeconds = 120;

    private DateTime _started;
    private int _seconds;

    public int Rating { get; private set; }

    void Start() {
        _started = DateTime.Now;
    }

    /// <summary>
    /// The holder is kept over the next scene load, so the rating scene finds it.
    /// </summary>
    public void UpdateRating(DateTime end) {
        _seconds = (int)(end - _started).TotalSeconds;
        if (_seconds <= _threeStarSeconds) {
            Rating = 3;
        } else if (_seconds <= _twoStarSeconds) {
            Rating = 2;
        } else {
            Rating = 1;
        }
        DontDestroyOnLoad(gameObject);
    }

    public void StoreRatings() {
        RatingStorage.PutRating(_scene, Rating);
        RatingStorage.PutTime(_scene, _seconds);
    }
}
