/*
 * Keeps two persisted on/off toggles, one for music and one for sound effects, as a singleton.
 * Music plays or stops on this object's own AudioSource; sound effects work by enabling or
 * disabling the AudioSource on each button in myButtons. Each toggle swaps its button sprite and
 * saves its state to PlayerPrefs. Awake sets both states to -1, and Start replaces them with saved
 * values, default 1, before applying sprites, music and buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSoundsSystem : MonoBehaviour
{
    public static GameSoundsSystem instance = null;
    private AudioSource myAudioSource;

    [Header("Buttons")]
    public Button ButtonSoundsEffects;
    public Button ButtonMusic;
    [Header("Images")]
    public Sprite SpriteSoundsEffectsON;
    public Sprite SpriteSoundsEffectsOFF;

     [Space(7)]
    public Sprite SpriteMusicON;
    public Sprite SpriteMusicOFF;

    [Header("other")]
    public int mySoundsStatus;
    public int myMusicStatus;

    public Button[] myButtons;

    void Awake()
    {
        if(instance==null){
            instance = this;
        }else if(instance!=this){
            Destroy(this.gameObject);
        }

        if(ButtonSoundsEffects==null){
            Debug.LogError("Empty button reference!");
        }
        if(ButtonMusic==null){
            Debug.LogError("Empty button reference!");
        }

        mySoundsStatus =-1;
        myMusicStatus =-1;

        // SetMusicValue needs an AudioSource on this same GameObject.
        myAudioSource = this.gameObject.GetComponent<AudioSource>();
        
    }
    void Start()
    {
        // A missing key yields 1, so on first launch both music and effects are on.
        mySoundsStatus = PlayerPrefs.GetInt("mySoundsEffectsStatus",1);
        myMusicStatus = PlayerPrefs.GetInt("myMusicStatus",1);
        CheckSounds();
        CheckMusic();
        CheckButtonStatus();
    }
    /// <summary>
    /// Looping is switched on whenever music is turned on, so the track repeats.
    /// </summary>
    void SetMusicValue(){
        if(myMusicStatus==1){
            myAudioSource.Play();
            myAudioSource.loop = true;
        }else{
            myAudioSource.Stop();
        }
    }

    void CheckSounds(){
        if(mySoundsStatus==1){
            ButtonSoundsEffects.GetComponent<Image>().sprite = SpriteSoundsEffectsON;
        }else{
            ButtonSoundsEffects.GetComponent<Image>().sprite = SpriteSoundsEffectsOFF;
        }
    }
    void CheckMusic(){
        if(myMusicStatus==1){
            ButtonMusic.GetComponent<Image>().sprite = SpriteMusicON;
        }else{
            ButtonMusic.GetComponent<Image>().sprite = SpriteMusicOFF;
        }
        SetMusicValue();
    }

    /// <summary>
    /// Flips between 1 and -1, applies the new state to every button's AudioSource, saves it and
    /// redraws the sprite.
    /// </summary>
    public void ChangeSoundsStatus(){
        if(mySoundsStatus==1){
            mySoundsStatus = -1;
            ChangeStatus(false);
        }
        else{
            mySoundsStatus = 1;
            ChangeStatus(true);
        }
        PlayerPrefs.SetInt("mySoundsEffectsStatus", mySoundsStatus);
        CheckSounds();
    }
    
    public void ChangeMusicStatus(){
        if(myMusicStatus==1)
            myMusicStatus=-1;
        else
            myMusicStatus=1;
        
        PlayerPrefs.SetInt("myMusicStatus", myMusicStatus);
        CheckMusic();
    }

    /// <summary>
    /// Each button in myButtons needs its own AudioSource component.
    /// </summary>
    public void ChangeStatus(bool status){
        foreach(var button in myButtons){
            button.GetComponent<AudioSource>().enabled = status;
        }
    }
    /// <summary>
    /// Applies the loaded state at startup, the same effect ChangeStatus has after a toggle.
    /// </summary>
    void CheckButtonStatus(){
        foreach(var button in myButtons){
            if(mySoundsStatus==-1){
                button.GetComponent<AudioSource>().enabled = false;
            }
            if(mySoundsStatus==1){
                button.GetComponent<AudioSource>().enabled = true;
            }
        }
    }
}
