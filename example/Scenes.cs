using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds the objects that each scene holds, with their serialized fields set as a scene load sets
/// them.
/// </summary>
public static class Scenes {

    public static readonly Scene[] Levels = { Scene.LEVEL1, Scene.LEVEL2, Scene.LEVEL3, Scene.LEVEL4 };

    public static void Register() {
        Engine.Scenes["Video"] = Video;
        Engine.Scenes[Scene.LEVEL_OVERVIEW.AsString()] = LevelOverview;
        Engine.Scenes[Scene.LOADING.AsString()] = Loading;
        foreach (var level in Levels) {
            Engine.Scenes[level.AsString()] = () => Level(level);
        }
        Engine.Scenes[Scene.RATING.AsString()] = Rating;
        Engine.Scenes["Customization"] = Customization;
    }

    private static void Video() {
        var video = new GameObject("Video");
        video.AddComponent<VideoPlayer>().length = 3;
        video.AddComponent<VideoScene>();
    }

    private static void LevelOverview() {
        var item = new GameObject("Item");
        item.AddComponent<Image>();
        foreach (var name in new[] { "Level A", "Rating A", "Level B", "Rating B" }) {
            var child = new GameObject(name);
            child.AddComponent<Image>();
            if (name.StartsWith("Level")) {
                child.AddComponent<Button>();
            }
            child.transform.SetParent(item.transform);
        }
        var overview = new GameObject("Levels").AddComponent<LevelOverViewScene>();
        Set(overview, "_itemPrefab", Engine.Prefab(item));
        Set(overview, "_container", new GameObject("Container").transform);
        overview.Levels = Levels.Select(it => new OrientationHolder {
            Scene = it,
            Orientation = it == Scene.LEVEL3 ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft
        }).ToList();
        new GameObject("Music").AddComponent<MusicManager>();
    }

    private static void Loading() {
        var background = new GameObject("Background").AddComponent<SpriteRenderer>();
        var texts = new[] { "Hold the phone upright", "Tap to start" }.Select(it => {
            var text = new GameObject("Hint").AddComponent<Text>();
            text.text = it;
            text.enabled = false;
            return text;
        }).ToList();
        var loading = new GameObject("Loading").AddComponent<LoadingScene>();
        Set(loading, "_backGround", background);
        Set(loading, "_loadingSprites", Enumerable.Range(1, 3).Select(it => new Sprite { name = "Tutorial " + it }).ToList());
        Set(loading, "_portraitTexts", texts);
        loading.gameObject.AddComponent<Button>().onClick.AddListener(loading.OnClick);
    }

    private static void Level(Scene scene) {
        var player = Player();
        var hud = new GameObject("HUD");
        var hudSceneActions = hud.AddComponent<HudSceneActions>();
        hudSceneActions.Scene = scene;
        hud.AddComponent<WarningManager>();
        hud.AddComponent<Text>();
        var ratingHolder = new GameObject("StarRating").AddComponent<StarRatingHolder>();
        Set(ratingHolder, "_scene", scene);
        Set(ratingHolder, "_threeStarSeconds", 5);
        Set(ratingHolder, "_twoStarSeconds", 10);
        var end = new GameObject("EndLevel");
        end.AddComponent<Collider2D>();
        end.AddComponent<EndLevel>();
        var camera = new GameObject("Camera");
        camera.AddComponent<Animator>();
        camera.AddComponent<CameraAnimationScript>();
        foreach (var tag in new[] { "Enemy", "Boss", "Damage", "Lava", "Water", "Health", "Fuel", "GasMask", "Toxic" }) {
            new GameObject(tag) { tag = tag }.AddComponent<Collider2D>();
        }
        Find("Enemy").AddComponent<Enemy>().CollisionDamage = 10;
        Find("Boss").AddComponent<Enemy>().CollisionDamage = 40;
        Find("Toxic").transform.position = new Vector2(40, 0);
        Set(player, "_hudSceneActions", hudSceneActions);
        Set(player, "_toxicGas", Find("Toxic"));
    }

    private static void Rating() {
        var rating = new GameObject("Rating");
        rating.AddComponent<Image>();
        rating.AddComponent<RatingScene>();
    }

    private static void Customization() {
        var player = Player();
        var select = UIButton("Select");
        var customization = new GameObject("Customization").AddComponent<CustomizationScene>();
        var particleSystems = player.GetComponentsInChildren<ParticleSystem>();
        Set(customization, "_customizations", Levels.Select((it, i) => new ParticleCustomization { _particleSystem = particleSystems[i], scene = it }).ToList());
        Set(customization, "_playerObject", player);
        Set(customization, "_selectButton", select);
        Set(customization, "_levelText", customization.gameObject.AddComponent<Text>());
        UIButton("Previous").onClick.AddListener(customization.Previous);
        UIButton("Next").onClick.AddListener(customization.Next);
    }

    /// <summary>
    /// The player: its body, a sprite child with the Animator, and one particle child a level.
    /// </summary>
    private static PlayerObject Player() {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        var sprite = new GameObject("Sprite");
        sprite.AddComponent<Animator>();
        sprite.transform.SetParent(player.transform);
        foreach (var level in Levels) {
            var particles = new GameObject(level.AsString());
            particles.AddComponent<ParticleSystem>().enableEmission = false;
            particles.transform.SetParent(player.transform);
        }
        return player.AddComponent<PlayerObject>();
    }

    private static Button UIButton(string name) {
        var button = new GameObject(name);
        button.AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    public static GameObject Find(string name) {
        return Engine.Objects.First(it => it.name == name);
    }

    private static void Set(object target, string field, object value) {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }
}
