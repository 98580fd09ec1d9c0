/*
 * Counts time since Awake; once WaitInSec seconds pass, each frame lowers the image alpha at
 * FadeTime per second, and after 5 seconds the whole canvas is turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
    public GameObject ThisCanvas;
    [Space(10)]
    public Image IMG_Redi;
    [Space(20)]
    public float WaitInSec;   
    public float FadeTime;
    private float localTimer;
    private void Awake()
    {
        localTimer = 0f;
    }

    void Update()
    {
        localTimer += Time.deltaTime;

        if (localTimer < WaitInSec)
        {
            return;
        }

        if (localTimer > 5.0f)
        {
            this.ThisCanvas.SetActive(false);
        }

        Fade(IMG_Redi);
    }

    private void Fade(Image img)
    {
        Color colTemp = img.GetComponent<Image>().color;
        // E.g. FadeTime 0.5 at 60 frames per second lowers alpha by about 0.0083 per frame,
        // reaching zero after two seconds of fading.
        colTemp.a -= FadeTime * Time.deltaTime;
        img.GetComponent<Image>().color = colTemp;
    }
}
