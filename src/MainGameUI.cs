/*
 * Controls a curtain through its Animator's moveUP bool: Start caches the Animator and clears the
 * bool, and MoveUP and MoveDown set it to true or false.
 */
using UnityEngine;

public class MainGameUI : MonoBehaviour
{

    public GameObject curtain;

    Animator curtainAnime;

    void Start()
    {
        curtainAnime = curtain.GetComponent<Animator>();
        curtainAnime.SetBool ("moveUP", false);
    }

    public void MoveUP() { 
        curtainAnime.SetBool ("moveUP", true);
    }

    public void MoveDown() {
        curtainAnime.SetBool ("moveUP", false);
    }
}
