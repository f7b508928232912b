/*
 * Shows the time until the next life in the Text on the same object. The label refreshes every
 * tenth frame while lives are below the maximum and is empty otherwise. Each lives update from
 * GameData clears it until the next check. LivesLabel has empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivesLabel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}

public class LivesTimer : MonoBehaviour
{

    protected Text countdownLabel;

    void Awake()
    {
        countdownLabel = GetComponent<Text>();
    }


    void Start()
    {
        // Subscribed in Start and removed in OnDestroy.
        GameData.OnLivesUpdate += OnLivesUpdate;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateCountdownText();
    }

    void OnLivesUpdate(int totalCount)
    {
        countdownLabel.text = "";
    }

    void UpdateCountdownText()
    {
        // Frames 10, 20, 30 and so on do the update, which limits how often the time string is
        // rebuilt.
        if (Time.frameCount % 10 == 0)
        {
            if (Singleton<LivesSystem>.Instance.Lives < Singleton<LivesSystem>.Instance.MaxLives)
            {
                if (gameObject.activeInHierarchy)
                {
                    countdownLabel.text = Singleton<LivesSystem>.Instance.GetFormatTime();
                }
                else
                {
                    countdownLabel.text = "";
                }
            }
            else
            {
                countdownLabel.text = "";
            }
        }
    }

    void OnDestroy()
    {
        GameData.OnLivesUpdate -= OnLivesUpdate;
    }
}
