/*
 * Hides both rune objects in Awake and, in Start, shows exactly one of them chosen at random.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;

public class runeRandomizer : MonoBehaviour
{

    [Header("Runes: ")]
    public GameObject rune1;
    public GameObject rune2;

    int randomNum;


    private void Awake()
    {
        rune1.SetActive(false);
        rune2.SetActive(false);

        // Random.Range(0, 3) gives 0, 1 or 2, so rune1 appears when the value is 0 (one chance in
        // three) and rune2 otherwise (two in three).
        randomNum = Random.Range(0, 3);

    }

    private void Start()
    {
        if (randomNum < 1) 
        {
            rune1.SetActive(true);
            Debug.Log(rune1.name);
        }
        else 
        {
            rune2.SetActive(true);
            Debug.Log(rune2.name);

        }
    }

    private void Update()
    {
        
    }

}
