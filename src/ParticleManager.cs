/*
 * Spawns short-lived star effects at a UI element's position, and survives scene loads as a single
 * instance, like GameManager. Each show method plays the sparkle sound through SoundManager,
 * clones its prefab at the RectTransform's world position with no rotation, and schedules the
 * clone for destruction after five seconds.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    public GameObject starParticle;
    public GameObject starMagicalParticle;

    #region Singleton

    private static ParticleManager _instance;

    public static ParticleManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ParticleManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    #endregion Singleton

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Reads position, the world-space position, so the effect appears where the element is drawn.
    /// An effect that runs longer than five seconds is cut off when its clone is destroyed.
    /// </summary>
    public void ShowStarParticle(RectTransform particlePosition)
    {
        SoundManager.instance.PlaySparkleSound();
        GameObject particle = Instantiate(starParticle, particlePosition.position, Quaternion.identity);
        Destroy(particle, 5.0f);
    }

    public void ShowStarMagicalParticle(RectTransform particlePosition)
    {
        SoundManager.instance.PlaySparkleSound();
        GameObject particle = Instantiate(starMagicalParticle, particlePosition.position, Quaternion.identity);
        Destroy(particle, 5.0f);
    }
}
