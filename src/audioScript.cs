using UnityEngine;

public class audioScript : MonoBehaviour {

    //objeto para-musica
	public AudioSource music;

    // Use this for initialization
    void Start () {
        //Verificando se tem que desligar ou ligar a música na cena
        int soundState = PlayerPrefs.GetInt("SoundState", 1);
        // Only a stored 1 plays; when the key was never saved, the default 1 plays.
        if (soundState == 1)
        {
            music.Play();
        }
        else
        {
            music.Pause();
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
