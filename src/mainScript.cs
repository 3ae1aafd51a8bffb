using UnityEngine;
using UnityEngine.SceneManagement;

public class mainScript : MonoBehaviour {

    private int soundState;

    //pegar os botoes on/off
    public GameObject btnTurnSoundOn;
    public GameObject btnTurnSoundOff;

	// Use this for initialization
	void Start () {
        //pegar o estado da musica se esta on ou off
        soundState = PlayerPrefs.GetInt("SoundState", 1);
        // Only 0 shows the off state; a never-saved key defaults to 1 and shows on.
        if (soundState == 0)
        {
            btnTurnSoundOn.SetActive(false);
            btnTurnSoundOff.SetActive(true);
        }
        else
        {
            btnTurnSoundOn.SetActive(true);
            btnTurnSoundOff.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {

        //quando apertar botao voltar sair do jogo
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }

    //new game
    public void newGame()
    {
        SceneManager.LoadScene("Levels");

    }

    //more games
    public void more()
    {
        Application.OpenURL("http://moregames.example");
    }

    //exit
    public void exit()
    {
        Application.Quit();
    }

    public void turnSoundOff()
    {
        // Only stores the setting and swaps the buttons; audioScript applies it when its scene
        // starts.
        PlayerPrefs.SetInt("SoundState", 0);
        btnTurnSoundOn.SetActive(false);
        btnTurnSoundOff.SetActive(true);
    }

    public void turnSoundOn()
    {
        // Same as turnSoundOff: the music changes only when audioScript starts in a scene.
        PlayerPrefs.SetInt("SoundState", 1);
        btnTurnSoundOn.SetActive(true);
        btnTurnSoundOff.SetActive(false);
    }

}
