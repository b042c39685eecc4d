/*
 * Main-menu handlers: save the chosen difficulty under NanDu (0 easy, 1 hard) before loading build
 * index 1, where GameManager.Awake reads it, and open or close the how-to-play panel with a sound.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class Mamu : MonoBehaviour
{
    public GameObject howtoplaypanel;  

    public AudioSource audioSource;

    public void InToGame()
    {
        
        PlayerPrefs.SetInt("NanDu",0);

        SceneManager.LoadScene(1);
    }

    public void InToHardGame()
    {
        PlayerPrefs.SetInt("NanDu",1);

        SceneManager.LoadScene(1);
    }

    public void ExitGame()
    {
        Application.Quit();
    }


    public void OpenView()
    {
        howtoplaypanel.SetActive(true);

        audioSource.Play();
    }

    public void CloseView()
    {
        howtoplaypanel.SetActive(false);

        audioSource.Play();
    }
}
