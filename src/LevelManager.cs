using UnityEngine;

/// <summary>
/// One bout in the Battle scene: a round against the clock that ends by KO or on time. The object
/// is kept into Results, which reads the winner and the carried fighters and ring.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// "Player" wins on points, "PlayerKO" wins by knockout, anything else is a loss.
    /// </summary>
    public static string winner = string.Empty;

    private static LevelManager _instance;

    public float _roundTime = 60f;
    private float _currentTime;

    private GameObject _enemy;
    private GameObject _player;
    private GameObject _ring;
    private playerStatus _playerStatus;
    private AiScript _enemyStatus;

    public static LevelManager getPTR()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;

        _enemy = GameObject.FindWithTag("Enemy");
        _player = GameObject.FindWithTag("Player");
        _ring = ((RingSkybox)FindObjectOfType(typeof(RingSkybox))).gameObject;
        _playerStatus = _player.GetComponent<playerStatus>();
        _enemyStatus = _enemy.GetComponent<AiScript>();
    }

    /// <summary>
    /// Each bout, a retry too, starts with both fighters fresh and the HUD of the control mode.
    /// </summary>
    void Start()
    {
        winner = string.Empty;
        _currentTime = _roundTime;

        _playerStatus.resetStatus();
        _enemyStatus.resetStatus();

        bool standard = GameManager.getPtr().getControlMode();
        _player.transform.Find("HUDStandard").gameObject.SetActive(standard);
        _player.transform.Find("HUDPro").gameObject.SetActive(!standard);
    }

    void Update()
    {
        if (winner != string.Empty) return;

        _currentTime -= Time.deltaTime;

        float playerLife = _playerStatus.getLifeRelative();
        float enemyLife = _enemyStatus.getLifeRelative();

        if (enemyLife <= 0f) winner = "PlayerKO";
        else if (playerLife <= 0f) winner = "Enemy";
        else if (_currentTime <= 0f) winner = playerLife > enemyLife ? "Player" : "Enemy";
        else return;

        // The boss number is read as ResultManager reads it.
        if (winner == "PlayerKO")
        {
            GameManager.getPtr().endBattle(System.Convert.ToInt32(_enemy.name.Substring(10, 2)));
        }

        _enemy.SetActive(false);
        DontDestroyOnLoad(gameObject);
        Application.LoadLevel((int)GameManager.Escenas.Results);
    }

    public int getCurrentTime()
    {
        return (int)_currentTime;
    }

    public GameObject getEnemy()
    {
        return _enemy;
    }

    public GameObject getPlayer()
    {
        return _player;
    }

    public GameObject getRing()
    {
        return _ring;
    }

    /// <summary>
    /// Leaving mid-bout drops the carried fighters and ring, as the results' back button does.
    /// </summary>
    public void QuitGame()
    {
        Destroy(_ring);
        Destroy(_player);
        Destroy(_enemy);
    }
}
