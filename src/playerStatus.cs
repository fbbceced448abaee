using UnityEngine;

/// <summary>
/// A fighter's life and stamina. Attack and Covered come from the HUD buttons for the player and
/// from RandomFight for the enemy; the other fighter is found by its tag.
/// </summary>
public class playerStatus : MonoBehaviour
{
    public float _maxLife = 100f;
    public float _maxStamina = 100f;
    public float _staminaPerSecond = 10f;
    public float _damageLight = 5f;
    public float _damageHeavy = 10f;

    private float _life;
    private float _stamina;
    private bool _covered = false;

    void Awake()
    {
        resetStatus();
    }

    void Update()
    {
        _stamina = System.Math.Min(_maxStamina, _stamina + _staminaPerSecond * Time.deltaTime);
    }

    public void resetStatus()
    {
        _life = _maxLife;
        _stamina = _maxStamina;
        _covered = false;
    }

    public float getLifeRelative()
    {
        return _life / _maxLife;
    }

    public float getStaminaRelative()
    {
        return _stamina / _maxStamina;
    }

    /// <summary>
    /// Uppercuts hit harder than the jab and the cross; a punch costs twice its damage in stamina
    /// and is not thrown without it. Throwing a punch drops the guard.
    /// </summary>
    private void Attack(string punch)
    {
        float damage = punch.StartsWith("uppercut") ? _damageHeavy : _damageLight;

        if (_stamina < 2f * damage) return;

        _stamina -= 2f * damage;
        _covered = false;

        playerStatus rival = GameObject.FindWithTag(gameObject.tag == "Player" ? "Enemy" : "Player").GetComponent<playerStatus>();

        if (!rival._covered)
        {
            rival._life = System.Math.Max(0f, rival._life - damage);
        }
    }

    private void Covered()
    {
        _covered = true;
    }
}
