/*
 * Lets the player browse jetpack particle customizations, preview each one, and equip it if the
 * level rating unlocks it. Start loads the stored selection and the ratings, freezes the player
 * body and wires the select button. Next and Previous move a wrapping index. EnableParticleSystem
 * runs after every change and refreshes emission, button visibility and the label. Three
 * customizations are tracked: the one loaded at start, the one browsed (current) and the one
 * equipped, and the label compares the last two.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CustomizationScene : MonoBehaviour {

    [SerializeField]
    List<ParticleCustomization> _customizations;
    [SerializeField]
    PlayerObject _playerObject;
    [SerializeField]
    Button _selectButton;
    [SerializeField]
    Text _levelText;
    [SerializeField]
    int _minRating = 3;

    private int _currentCustomizationIndex;
    private ParticleCustomization _currentCustomization;
    private ParticleCustomization _equipedCustomization;

    void Start () {
        SetCurrentParticleSystem();
        foreach (var customization in _customizations) {
            // Ratings are read once here and later checked by IsSelectable, so a rating earned
            // while this scene is open is not reflected.
            customization.rating = RatingStorage.GetRating(customization.scene);
        }
        // A static body keeps the preview character from falling or being pushed while it is
        // shown.
        _playerObject.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        EnableParticleSystem(_currentCustomization);
        _selectButton.onClick.AddListener(() => {     
            _equipedCustomization = _currentCustomization;
            CustomizationStorage.SetParticles(_currentCustomization.scene);
            EnableParticleSystem(_currentCustomization);
        });

    }

    private void SetCurrentParticleSystem() {
        // The stored choice resolves to a particle system by name. Find then returns the
        // customization owning that system, and FindIndex compares by reference.
        var currentSystem = CustomizationStorage.GetCurrentParticleSystem(_customizations.Select(it => it._particleSystem).ToList());
        var currentCustomization = _customizations.Find(it => it._particleSystem == currentSystem);

        _currentCustomizationIndex = _customizations.FindIndex(it => it == currentCustomization);
        _currentCustomization = currentCustomization;
        _equipedCustomization = currentCustomization;
    }

    void Update() {
        // Forced false every frame, overriding any grounded state the character's own scripts set.
        _playerObject.gameObject.GetComponentInChildren<Animator>().SetBool(AnimationParameter.IS_GROUNDED, false);
    }

    public void Next() {
        // Wraps forward; with 4 customizations, index 3 goes to 0.
        if (_currentCustomizationIndex + 1 >= _customizations.Count) {
            _currentCustomizationIndex = 0;
        } else {
            _currentCustomizationIndex++;
        }
        _currentCustomization = _customizations[_currentCustomizationIndex];
        EnableParticleSystem(_currentCustomization);
    }

    public void Previous() {
        // Wraps backward; index 0 goes to Count - 1.
        if (_currentCustomizationIndex - 1 < 0) {
            _currentCustomizationIndex = _customizations.Count - 1;
        } else {
            _currentCustomizationIndex--;
        }
        _currentCustomization = _customizations[_currentCustomizationIndex]; 
        EnableParticleSystem(_currentCustomization);
    }

    private void EnableParticleSystem(ParticleCustomization customization) {
        var particleSystems = _customizations.Select(it => it._particleSystem).ToList();

        if (customization != null) {
            customization._particleSystem.enableEmission = true;
        }

        ParticleHelper.DisableUnused(particleSystems, customization._particleSystem);

        // Selectability follows the browsed customization; every caller passes that same object as
        // the argument.
        var selectable = IsSelectable(_currentCustomization);
        _selectButton.enabled = selectable;
        _selectButton.image.enabled = selectable;

        // The equipped check comes first, so the equipped entry reads "Equiped" whatever its lock
        // state.
        if (_equipedCustomization == customization) {
            _levelText.text = "Equiped";
        } else if (selectable) {
            _levelText.text = "Unlocked by achieving 3 stars in " + customization.scene.HumanFriendly();
        } else {
            _levelText.text = "Not unlocked, achieve 3 stars in " + customization.scene.HumanFriendly();
        }
    }

    private bool IsSelectable(ParticleCustomization customization) {
        // LEVEL1 is always selectable, matching the LEVEL1 default that CustomizationStorage
        // returns when nothing is stored; every other entry defers to its own check with
        // _minRating.
        return customization.scene == Scene.LEVEL1 ? true : customization.IsSelectable(_minRating);
    }
}
