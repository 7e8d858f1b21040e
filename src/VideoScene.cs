/*
 * Waits until the attached video is prepared and not playing, then loads the level overview.
 * Before preparation, and during playback, Update returns early.
 */
using UnityEngine;
using UnityEngine.Video;

public class VideoScene : Item {

    private VideoPlayer _videoPlayer;

    private void Start() {
        _videoPlayer = GetComponent<VideoPlayer>();
    }

    private void Update() {
        if (!_videoPlayer.isPrepared || _videoPlayer.isPlaying) {
            return;
        }

        SceneHelper.ChangeScene(Scene.LEVEL_OVERVIEW);
        
    }
}
