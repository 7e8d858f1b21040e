/*
 * Drives the player character. HandlePlayerMovement turns input into capped impulses and jetpack
 * flight. Update handles idle animation, death, warnings and fuel regeneration, and the physics
 * callbacks apply damage, pickups and water state. Health and facing direction are static, so
 * other code reads them without a reference; Start creates them, so they are unset until it runs.
 * Water contact and an empty jetpack both block vertical thrust. The jetpack particles follow the
 * customization saved by CustomizationStorage.
 */
using System.Linq;
using UnityEngine;

public class PlayerObject : Moveable {

    [SerializeField]
    private HudSceneActions _hudSceneActions;

    [SerializeField]
    private GameObject _toxicGas;

    /// <summary>
    /// Replaced with a fresh full HealthLevel on each Start, so a reload restores health.
    /// </summary>
    public static HealthLevel HealthLevel { get; private set; }

    public static Direction FacingDirection { get; private set; }

    private Jetpack _jetpack;
    private GasMask _gasMask;

    private Rigidbody2D _rigidBody;
    private Animator _animator;

    private Vector2 _velocity;
    [SerializeField]
    private int _maxHealth = 100;

    [SerializeField]
    private float _playerMovementForce = 10;
    [SerializeField]
    private float _maxHorizontalMovement = .15f;
    [SerializeField]
    private float _maxVerticalMovement = 0.25f;

    [SerializeField]
    private float _maxHorizontalVelocity = 10;
    [SerializeField]
    private float _maxVerticalVelocity = 10;
    [SerializeField]
    private float _idleBelowVelocity = 2f;

    [SerializeField]
    private int _damageByObjects = 25;
    [SerializeField]
    private double _damageByToxicGas = .5;
    [SerializeField]
    private float _maxHorizontalDamageImpact = 10;

    [SerializeField]
    private double jetpackFuelWarningBelow = 25;
    [SerializeField]
    private float _toxicGasWarningBelowDistance = 35.0f;
    [SerializeField]
    private float _jetpackRegenPerFrame = 0.05f;

    private bool _touchingWater;
    private bool isDieing = false;

    // Use this for initialization
    void Start() {
        // These speed properties come from the Moveable base and are overwritten here regardless
        // of inspector values.
        HorizontalMovementSpeed = 5;
        VerticalMovementSpeed = 4;

        HealthLevel = new HealthLevel(_maxHealth);
        FacingDirection = Direction.RIGHT;

        _jetpack = new Jetpack();
        _gasMask = new GasMask();
        _rigidBody = GetComponent<Rigidbody2D>();
        _animator = GetComponentsInChildren<Animator>()[0];
    }

	// Update is called once per frame
	void Update () {
        // The speed animation is zeroed while horizontal velocity is within ±_idleBelowVelocity;
        // with the default 2, a velocity of 1.5 counts as idle.
        if (_rigidBody.velocity.x < _idleBelowVelocity && _rigidBody.velocity.x > -_idleBelowVelocity) {
            _animator.SetFloat(AnimationParameter.SPEED, 0);
        }
        
        // isDieing makes the death sequence run once: the body freezes, the die trigger fires, and
        // ReloadScene is invoked after a delay read from the animator's clip info.
        if (!PlayerObject.HealthLevel.HasHealth && !isDieing) {
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            _animator.SetTrigger(AnimationParameter.DIE);
            Invoke("ReloadScene", _animator.GetCurrentAnimatorClipInfo(0).Length);
            isDieing = true;
        }
        UpdatePlayerWarnings();
        // Regeneration is per frame, so it depends on frame rate: at 60 fps the default 0.05 adds
        // 3 fuel per second.
        _jetpack.UpdateFuel(_jetpackRegenPerFrame);
    }

    void ReloadScene() {
        // Passing the same scene twice makes SceneHelper set CameraAnimationScript.Animate to
        // false for the reload.
        SceneHelper.ChangeScene(_hudSceneActions.Scene, _hudSceneActions.Scene);
    }

    private void UpdatePlayerWarnings() {
        // Each warning is added or removed every frame, so it clears as soon as its condition
        // ends; low fuel means at or below 25 by default.
        if (_jetpack.GetFuel() <= jetpackFuelWarningBelow) {
            WarningManager.AddWarning(Warning.LOW_FUEL);
        } else {
            WarningManager.RemoveWarning(Warning.LOW_FUEL);
        }
        if(_touchingWater) {
            WarningManager.AddWarning(Warning.JETPACK_UNAVAILABLE);
        } else {
            WarningManager.RemoveWarning(Warning.JETPACK_UNAVAILABLE);
        }
        // The gas warning is only updated when a gas object is assigned; it shows within 35 units
        // by default.
        if(_toxicGas != null) {
            if(Vector2.Distance(transform.position, _toxicGas.transform.position) <= _toxicGasWarningBelowDistance) {
                WarningManager.AddWarning(Warning.GAS_CLOUD);
            } else {
                WarningManager.RemoveWarning(Warning.GAS_CLOUD);
            }
        }
    }

    public void HandlePlayerMovement(Vector2 movement, int holdTime) {

        // FacingDirection still holds the previous call's value here. When input reverses while
        // the body moves the other way faster than 1, x velocity is cut to a third, for example 6
        // becomes 2.
        if (FacingDirection == Direction.LEFT) {
            if (_rigidBody.velocity.x > 1) {
                Vector2 vel = _rigidBody.velocity;
                vel.x = vel.x / 3; 
                _rigidBody.velocity = vel;
            }
        } else if(FacingDirection == Direction.RIGHT) {
            if (_rigidBody.velocity.x < -1) {
                Vector2 vel = _rigidBody.velocity;
                vel.x = vel.x / 3;
                _rigidBody.velocity = vel;
            }
        }

        // Example with defaults: movement.x 1, speed 5, fixedDeltaTime 0.02 and force 10 give 1.0,
        // which the next step caps to 0.15.
        float horizontalMovement = HorizontalMovementSpeed * movement.x * Time.fixedDeltaTime * _playerMovementForce;
        float verticalMovement = VerticalMovementSpeed * movement.y * Time.fixedDeltaTime * _playerMovementForce;

        if(horizontalMovement > 0 && horizontalMovement > _maxHorizontalMovement) {
            horizontalMovement = _maxHorizontalMovement;
        } else if (horizontalMovement < 0 && horizontalMovement < -_maxHorizontalMovement) {
            horizontalMovement = -_maxHorizontalMovement;
        }

        // Vertical amounts below 0.5 become 0, and larger ones are capped to _maxVerticalMovement.
        // With the defaults, movement.y 1 gives 0.8, capped to 0.25, while movement.y 0.5 gives
        // 0.4, which becomes 0.
        if (verticalMovement > 0.5 && verticalMovement > _maxVerticalMovement) {
            verticalMovement = _maxVerticalMovement;
        } else if(verticalMovement < 0.5) {
            verticalMovement = 0;
        }


        if(_touchingWater || !_jetpack.HasFuel()) {
            verticalMovement = 0;
        }

        // Impulses are added only while the velocity component is below its cap, which is 10 by
        // default.
        if (_rigidBody.velocity.x < _maxHorizontalVelocity) {
            _animator.SetFloat(AnimationParameter.SPEED, horizontalMovement);
            _rigidBody.AddForce(new Vector2(horizontalMovement, 0), ForceMode2D.Impulse);
        }

        if (_rigidBody.velocity.y < _maxVerticalVelocity) {
            _rigidBody.AddForce(new Vector2(0, verticalMovement), ForceMode2D.Impulse);
        }

        HandlePlayerFlying(verticalMovement);

        // Index 1 is used because GetComponentsInChildren lists this object's own Transform first.
        FacingDirection = Rotation.HandleFlip(GetComponentsInChildren<Transform>()[1], horizontalMovement, FacingDirection);
    }

    public void HandlePlayerFlying(float verticalMovement) {
        // With the defaults, verticalMovement reaching this point is either 0 or 0.25, so the 0.08
        // threshold effectively means "thrusting".
        if (_touchingWater || verticalMovement < 0.08f) {
            SetParticlesEnabled(false);
        } else if (!_jetpack.HasFuel()) {
            SetParticlesEnabled(false);
        } else {
            SetParticlesEnabled(true);
            _jetpack.Fly(verticalMovement);
        }
    }

    public void SetParticlesEnabled(bool enabled) {
        // Re-resolved on each call, so a customization equipped in another scene applies here.
        // DisableUnused keeps only the chosen system eligible to emit.
        var particleSystems = GetComponentsInChildren<ParticleSystem>().ToList();
        var currentSystem = CustomizationStorage.GetCurrentParticleSystem(particleSystems);

        ParticleHelper.DisableUnused(particleSystems, currentSystem);
              
        if (!enabled || !_jetpack.HasFuel()) {
            // Emission is toggled only when its state differs from the wanted one.
            if(currentSystem.emission.enabled) {
                currentSystem.enableEmission = false;
            }
        } else {
            if (!currentSystem.emission.enabled) {
                currentSystem.enableEmission = true;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {

        // Enemies and bosses deal damage from their Enemy component, while DAMAGE-tagged objects
        // deal a fixed _damageByObjects (25 by default); an object matching both tags applies
        // both.
        if (collision.HasAnyTag(Tag.ENEMY, Tag.BOSS)) {
            var enemy = collision.gameObject.GetComponent<Enemy>();
            ReduceHealth(enemy.CollisionDamage);
            DamageImpact(collision);
        }
        if (collision.HasAnyTag(Tag.DAMAGE)) {
            ReduceHealth(_damageByObjects);
            DamageImpact(collision);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {

        // Will always kill the player, no specific damage.
        if (collision.HasAnyTag(Tag.LAVA)) {
            // Calls HealthLevel directly instead of ReduceHealth, so god mode does not protect
            // against lava.
            PlayerObject.HealthLevel.ReduceHealthLevel(9999);
        }

        if (collision.HasAnyTag(Tag.WATER)) {
            _touchingWater = true;
        }

        if (collision.HasAnyTag(Tag.HEALTH)) {
            // Each pickup is destroyed after it is applied, so it is collected once.
            UpdateHealth(HealthPack.Amount);
            Destroy(collision.gameObject);
        }

        if (collision.HasAnyTag(Tag.FUEL)) {
            _jetpack.UpdateFuel(FuelPack.Amount);
            Destroy(collision.gameObject);
        }

        if(collision.HasAnyTag(Tag.GASMASK)) {
            _gasMask.PickedUp();
            Destroy(collision.gameObject);
        }
    }

    private void OnTriggerStay2D(Collider2D collision) {
        // Stay fires every physics step while overlapping; at the default 0.02 fixed step, 0.5 per
        // step is 25 health per second without an active mask.
        if(collision.HasAnyTag(Tag.TOXIC) && !_gasMask.IsActive()) {
            ReduceHealth(_damageByToxicGas);
        }
    }

    private void OnTriggerExit2D(Collider2D collision) {
        if (collision.HasAnyTag(Tag.WATER)) {
            _touchingWater = false;
        }
    }

    private void DamageImpact(Collision2D collision) {
        _animator.SetTrigger(Trigger.DAMAGED);
        // Knockback uses the relative velocity with only x clamped; with the default cap, (-15, 3)
        // becomes (-10, 3).
        var otherVelocity = collision.relativeVelocity;
        
        if (otherVelocity.x < 0 && otherVelocity.x < -_maxHorizontalDamageImpact) {
            otherVelocity.x = -_maxHorizontalDamageImpact;
        } else if(otherVelocity.x > 0 && otherVelocity.x > _maxHorizontalDamageImpact) {
            otherVelocity.x = _maxHorizontalDamageImpact;
        }

        _rigidBody.AddForce(otherVelocity, ForceMode2D.Impulse);
    }

    public void UpdateHealth(int amount) {
        PlayerObject.HealthLevel.UpdateHealthLevel(amount);
    }

    /// <summary>
    /// Both overloads do nothing while GodMode is enabled.
    /// </summary>
    public void ReduceHealth(double amount) {
        if(GodMode.GodModeEnabled) {
            return;
        }
        PlayerObject.HealthLevel.ReduceHealthLevel(amount);
    }

    public void ReduceHealth(int amount) {
        if (GodMode.GodModeEnabled) {
            return;
        }
        PlayerObject.HealthLevel.ReduceHealthLevel(amount);
    }

    public void SetGrounded(bool grounded) {
        _animator.SetBool(AnimationParameter.IS_GROUNDED, grounded);
    }
}
