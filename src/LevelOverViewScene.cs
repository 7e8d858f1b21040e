/*
 * Builds the level-select grid. Each prefab item holds two level slots, filled from consecutive
 * entries of Levels. Each button stores its OrientationHolder in LoadingScene.LoadingLevel and
 * opens the loading scene. Each slot shows the level thumbnail plus a star overlay taken from its
 * stored rating. When the number of levels is odd, the last item's second slot is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelOverViewScene : MonoBehaviour {

    [SerializeField]
    GameObject _itemPrefab;
    [SerializeField]
    Transform _container;
    [SerializeField]
    public List<OrientationHolder> Levels;

    void Start () {
        // Steps by two; with 5 levels this makes three items, and the last holds only Levels[4].
        for (var i = 0; i < Levels.Count; i+= 2) {
            // Declared inside the loop, so each click handler captures this iteration's level.
            var firstLevel = Levels[i];
            var item = Instantiate(_itemPrefab);

         
            // Passing false keeps the prefab's local layout under the container instead of
            // preserving its world position.
            item.transform.SetParent(_container.transform, false     );
            var buttons = item.GetComponentsInChildren<Button>();
            
            buttons[0].GetComponent<Button>().onClick.AddListener(() => {
                LoadingScene.LoadingLevel = firstLevel;
                SceneHelper.ChangeScene(Scene.LOADING.AsString());
            });
            buttons[0].image.sprite = GetLevelImage(firstLevel.Scene);
            // The Image indices 2, 3 and 4 depend on the prefab's child order as returned by
            // GetComponentsInChildren; reordering the prefab breaks them.
            var overView = item.GetComponentsInChildren<Image>()[2];
            var firstLevelOverview = RatingStorage.GetLevelOverviewImageForScene(firstLevel.Scene);
            overView.sprite = firstLevelOverview;
            // The overlay is hidden when no sprite exists, for example for an unplayed level whose
            // rating reads -1.
            overView.enabled = firstLevelOverview != null;

            if (Levels.Count > i +1) {
                var secondLevel = Levels[i+1];
                var button = item.GetComponentsInChildren<Button>()[1];
                button.GetComponent<Button>().onClick.AddListener(() => {
                    LoadingScene.LoadingLevel = secondLevel;
                    SceneHelper.ChangeScene(Scene.LOADING.AsString());
                });
                button.image.sprite = GetLevelImage(secondLevel.Scene);
                var secondOverView = item.GetComponentsInChildren<Image>()[4];
                var secondLevelOverview = RatingStorage.GetLevelOverviewImageForScene(secondLevel.Scene);
                secondOverView.sprite = secondLevelOverview;
                secondOverView.enabled = secondLevelOverview != null;
            } else {
                // Disabling the Button component stops clicks on the unused slot, and Images 3 and
                // 4 are hidden with it.
                item.GetComponentsInChildren<Button>()[1].enabled = false;
                item.GetComponentsInChildren<Image>()[3].enabled = false;
                item.GetComponentsInChildren<Image>()[4].enabled = false;
            }
        }
    }

    /// <summary>
    /// Maps LEVEL1 to LEVEL4 to thumbnails under Resources; any other scene returns null.
    /// </summary>
    public static Sprite GetLevelImage(Scene scene) {
        switch (scene) {
            case Scene.LEVEL1:
            return Resources.Load<Sprite>("Images/LevelOverview/level1");
            case Scene.LEVEL2:
            return Resources.Load<Sprite>("Images/LevelOverview/level2");
            case Scene.LEVEL3:
            return Resources.Load<Sprite>("Images/LevelOverview/level3");
            case Scene.LEVEL4:
            return Resources.Load<Sprite>("Images/LevelOverview/level4");
            default:
                return null;
        }
    }
}
