using UnityEngine;
using UnityEngine.SceneManagement;

public class levelsScript : MonoBehaviour {

    // numero de botoes
    public GameObject[] buttons;
    //quantidade de niveis
    private int levelNum;
    //pegar o arquivo de registro com as telas liberadas
    private int[] levelOpen;
    //pegar a tela the completar
    public GameObject txtLevelsCompleted;

    // Use this for initialization
    void Start()
    {
        //pega a quantidade de niveis
        levelNum = buttons.Length;
        levelOpen = new int[levelNum];
        // Level 1 is always open; the loop starts at 1, so its button is never hidden.
        levelOpen[0] = 1;
        //percorrendo array para pegar todos niveis bloqueados ou desbloqueados
        for (int i = 1; i < levelNum; i++)
        {
            // Button i maps to key scene(i+1): button 0 is scene1, button 23 is scene24; a missing
            // key means locked.
            levelOpen[i] = PlayerPrefs.GetInt("scene" + (i + 1), 0);
            //verifica se a tela esta bloqueada
            if (levelOpen[i] == 0)
            {
                //bloqueia o botao na tela
                buttons[i].SetActive(false);
            }
        }
        //verifica se completou o jogo.
        if (PlayerPrefs.GetInt("scene" + (levelNum + 1), 0) == 1)
        {
            // The completion flag is the key one past the last button, for example scene25 with 24
            // buttons.
            txtLevelsCompleted.SetActive(true);
        }
        else
        {
            txtLevelsCompleted.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {

        //se apertar a tecla voltar
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("main");
        }

    }

    //metodo para carregar nivel do botao
    public void chooseLevel(int num)
    {
        // num is 1-based, so button handlers must pass 1 to load scene1.
        SceneManager.LoadScene("scene" + num);
    }
}
