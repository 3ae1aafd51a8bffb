using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Goal door trigger that tracks which balls are inside and moves on when every listed ball is.
/// </summary>
public class destinationScript : MonoBehaviour {

    //objeto para bole
    public GameObject[] balls;
    //lista de objetos que entraram na porta
    ArrayList list = new ArrayList();

	// Use this for initialization
	void Start () {
        //fixa o app na tela. Nao deixa desligar por inatividade.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
        // The back key returns to level select without saving any unlock.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Levels");
        }
	}

    //verifica se passou o nivel ou nao
    void FixedUpdate()
    {
        // With an empty balls array, pass stays true and the level advances on the first physics
        // step.
        bool pass = true;
        //verifica se todos os objetos estao dentro da porta
        for (int i = 0; i < balls.Length; i++)
        {
            // ArrayList.Contains compares by Equals, so the same GameObject instance must be both
            // in balls and in the list.
            if (!list.Contains(balls[i]))
            {
                pass = false;
            }
        }
        if (pass)
        {
            // LoadScene takes effect on a later frame, so this may run on more than one step
            // before the scene changes; the repeated writes store the same values.
            nextScene();
        }
    }

    //adiciona objeto que entrou na porta na lista
    void OnTriggerEnter2D(Collider2D other)
    {
        //verifica se o objeto que colidiu foi uma bola
        for (int i = 0; i < balls.Length; i++)
        {
            if (other.gameObject == balls[i])
            {
                // Each enter adds one entry and each exit removes one, so a ball that bounces on
                // the edge stays paired.
                list.Add(balls[i]);
            }
        }
    }

    //remove objeto que saiu da porta da lista
    void OnTriggerExit2D (Collider2D other)
    {
        //verifica se o objeto que colidiu foi uma bola
        for (int i = 0; i < balls.Length; i++)
        {
            if (other.gameObject == balls[i])
            {
                // Removes only the first matching entry and does nothing if the ball was never
                // added.
                list.Remove(balls[i]);
            }
        }
    }

    //método para desbloquear... salvar nivel desbloqueado e passar para o proximo
    void nextScene()
    {
        //pega a scene atual
        string sceneNow = SceneManager.GetActiveScene().name;

        //switch para verificar qual a cena atual e mudar para a próxima
        switch (sceneNow)
        {
            // Each case writes the unlock key that levelsScript reads, "scene" + number, before
            // loading. A scene name with no case does nothing, so the check keeps running every
            // step.
            case "scene1":
                PlayerPrefs.SetInt("scene2", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene2"); //carrega a próxima cena
                break;

            case "scene2":
                PlayerPrefs.SetInt("scene3", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene3"); //carrega a próxima cena
                break;

            case "scene3":
                PlayerPrefs.SetInt("scene4", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene4"); //carrega a próxima cena
                break;

            case "scene4":
                PlayerPrefs.SetInt("scene5", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene5"); //carrega a próxima cena
                break;

            case "scene5":
                PlayerPrefs.SetInt("scene6", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene6"); //carrega a próxima cena
                break;

            case "scene6":
                PlayerPrefs.SetInt("scene7", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene7"); //carrega a próxima cena
                break;

            case "scene7":
                PlayerPrefs.SetInt("scene8", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene8"); //carrega a próxima cena
                break;

            case "scene8":
                PlayerPrefs.SetInt("scene9", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene9"); //carrega a próxima cena
                break;

            case "scene9":
                PlayerPrefs.SetInt("scene10", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene10"); //carrega a próxima cena
                break;

            case "scene10":
                PlayerPrefs.SetInt("scene11", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene11"); //carrega a próxima cena
                break;

            case "scene11":
                PlayerPrefs.SetInt("scene12", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene12"); //carrega a próxima cena
                break;

            case "scene12":
                PlayerPrefs.SetInt("scene13", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene13"); //carrega a próxima cena
                break;

            case "scene13":
                PlayerPrefs.SetInt("scene14", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene14"); //carrega a próxima cena
                break;

            case "scene14":
                PlayerPrefs.SetInt("scene15", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene15"); //carrega a próxima cena
                break;

            case "scene15":
                PlayerPrefs.SetInt("scene16", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene16"); //carrega a próxima cena
                break;

            case "scene16":
                PlayerPrefs.SetInt("scene17", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene17"); //carrega a próxima cena
                break;

            case "scene17":
                PlayerPrefs.SetInt("scene18", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene18"); //carrega a próxima cena
                break;

            case "scene18":
                PlayerPrefs.SetInt("scene19", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene19"); //carrega a próxima cena
                break;

            case "scene19":
                PlayerPrefs.SetInt("scene20", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene20"); //carrega a próxima cena
                break;

            case "scene20":
                PlayerPrefs.SetInt("scene21", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene21"); //carrega a próxima cena
                break;

            case "scene21":
                PlayerPrefs.SetInt("scene22", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene22"); //carrega a próxima cena
                break;

            case "scene22":
                PlayerPrefs.SetInt("scene23", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene23"); //carrega a próxima cena
                break;

            case "scene23":
                PlayerPrefs.SetInt("scene24", 1); //salva o desbloqueio...
                SceneManager.LoadScene("scene24"); //carrega a próxima cena
                break;

            // The last level writes scene25, which levelsScript reads as the game-completed flag
            // when it has 24 buttons, and goes back to the menu.
            case "scene24":
                PlayerPrefs.SetInt("scene25", 1); //salva o desbloqueio...
                SceneManager.LoadScene("Levels"); //carrega a próxima cena
                break;
        }
    }
}
