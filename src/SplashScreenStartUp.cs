/*
 * Activates the assigned splash object when this component wakes.
 */
using UnityEngine;

public class SplashScreenStartUp : MonoBehaviour
{
    public GameObject SplashScreen;
    void Awake()
    {
        SplashScreen.SetActive(true);
    }
}
