/*
 * Runs the title screen: Start sets the mixer's exposed BGM and SE parameters to -40, the slider
 * handlers overwrite them, and GameStart loads the normal scene directly unless the static
 * hardmode flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class TitleMane : MonoBehaviour
{
    public AudioMixer audioMixer;

    public static bool hardmode = false;

    public GameObject hardwindow;


    // Start is called before the first frame update
    void Start()
    {
        audioMixer.SetFloat("BGM",-40);
        audioMixer.SetFloat("SE",-40);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void GameStart(){
        if(!hardmode){
            SceneManager.LoadScene("SampleScene");
        }else{
            // In hard mode, the window's buttons decide: no loads the normal scene, yes the hard
            // one.
            hardwindow.SetActive(true);
        }
    }
    public void no(){
        SceneManager.LoadScene("SampleScene");
    }
    public void yes(){
        SceneManager.LoadScene("HardMode");
    }
    public void setBGM(float volume){
        audioMixer.SetFloat("BGM",volume);
    }
    public void setSE(float volume){
        audioMixer.SetFloat("SE",volume);
    }
    public void EndGame(){
        Application.Quit();
    }
}
