/*
 * Loads LoadingLevel asynchronously but holds activation until a tap. Portrait levels show text.
 * Landscape levels show a random loading sprite to returning players; first-time players step
 * through every sprite, and then the next tap activates the scene and marks them as played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScene : Item {

    /// <summary>
    /// Must be set before this scene loads, as LevelOverViewScene does, because Start dereferences
    /// it immediately.
    /// </summary>
    public static OrientationHolder LoadingLevel;

    [SerializeField]
    private SpriteRenderer _backGround;
    [SerializeField]
    private List<Sprite> _loadingSprites;
    [SerializeField]
    private List<Text> _portraitTexts;

    private AsyncOperation _operation;
    private int index;

    private void Start() {
        Screen.orientation = LoadingLevel.Orientation;
        StartCoroutine(LoadNewScene());

        if(LoadingLevel.Orientation == ScreenOrientation.Portrait) {
            foreach(var text in _portraitTexts) {
                text.enabled = true;
            }
        } else if (PlayedStorage.HasPlayed()) {
            System.Random rnd = new System.Random();
            _backGround.sprite = _loadingSprites[rnd.Next(_loadingSprites.Count)];
            index++;
        } else if (index < _loadingSprites.Count + 1) {
            _backGround.sprite = _loadingSprites[this.index];
            index++;
        }
    }

    /// <summary>
    /// Worked example with 3 sprites, first play: Start shows sprite 0; the taps show 1, then 2;
    /// the third tap activates the scene and sets the played flag.
    /// </summary>
    public void OnClick() {
        if(LoadingLevel.Orientation == ScreenOrientation.Portrait) {
            _operation.allowSceneActivation = true;
        } else if (PlayedStorage.HasPlayed()) {
            _operation.allowSceneActivation = true;
        } else if (index < _loadingSprites.Count) {
            _backGround.sprite = _loadingSprites[this.index];
            index++;
        } else {
            _operation.allowSceneActivation = true;
            PlayedStorage.SetPlayed();
        }      
    }

    IEnumerator LoadNewScene() {
        _operation = SceneHelper.ChangeSceneAsync(LoadingLevel.Scene);

        // With activation disabled, loading pauses before the switch and isDone stays false until
        // OnClick sets it to true.
        _operation.allowSceneActivation = false;
        while (!_operation.isDone) {
            yield return null;
        }
    }
}
