using TMPro;
using UnityEngine;

public class TimerWindow : MonoBehaviour
{
    TextMeshProUGUI[] texts;
    string[] digits;
    int secondes;
    int dizainesSecondes;

    int minutes;
    int dizainesMinutes;

    void Awake()
    {
        digits = new string[] { "0", "0", ":", "0", "0" };
        //On utilise un tableau de texts pour l'update automatisée via string[] digits
        texts = new TextMeshProUGUI[5];
        //Initialisation des éléments du tableau
        texts[0] = transform.Find("DigitRow").Find("Digit0").GetComponent<TextMeshProUGUI>();
        if (texts[0] == null)
        {
            Debug.Log("dans TimerWindow.Start, NOT FOUND TMP");
        }
        else
        {
            Debug.Log("dans TimerWindow.Start, FOUND TMP");
        }
        texts[1] = transform.Find("DigitRow").Find("Digit1").GetComponent<TextMeshProUGUI>();
        texts[3] = transform.Find("DigitRow").Find("Digit3").GetComponent<TextMeshProUGUI>();
        texts[4] = transform.Find("DigitRow").Find("Digit4").GetComponent<TextMeshProUGUI>();
    }

    void Start()
    {
        digits = new string[] { "0", "0", ":", "0", "0" };
        //On utilise un tableau de texts pour l'update automatisée via string[] digits
        texts = new TextMeshProUGUI[5];
        //Initialisation des éléments du tableau
        texts[0] = transform.Find("DigitRow").Find("Digit0").GetComponent<TextMeshProUGUI>();
        if (texts[0] == null)
        {
            Debug.Log("dans TimerWindow.Start, NOT FOUND TMP");
        }
        else
        {
            Debug.Log("dans TimerWindow.Start, FOUND TMP");
        }
        texts[1] = transform.Find("DigitRow").Find("Digit1").GetComponent<TextMeshProUGUI>();
        texts[3] = transform.Find("DigitRow").Find("Digit3").GetComponent<TextMeshProUGUI>();
        texts[4] = transform.Find("DigitRow").Find("Digit4").GetComponent<TextMeshProUGUI>();

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateTimer(float time)
    {
        //time est un float. On l'arrondit au plus proche entier inférieur puis 
        //on le convertit en minutes et en secondes
        secondes = Mathf.FloorToInt(time);
        dizainesSecondes = secondes / 10;
        minutes = dizainesSecondes / 6;
        dizainesMinutes = minutes / 10;
        secondes = secondes - 10 * dizainesSecondes;
        dizainesSecondes = dizainesSecondes - 6 * minutes;
        minutes = minutes - 10 * dizainesMinutes;

        //Les chiffres à afficher sont stockés dans le tableau de strings
        digits[0] = dizainesMinutes.ToString();
        digits[1] = minutes.ToString();
        digits[3] = dizainesSecondes.ToString();
        digits[4] = secondes.ToString();
        //Methode pour l'update automatisée des textes
        UpdateDisplay(digits);
    }
    //Méthode pour update auto à partir d'un tableau de string
    private void UpdateDisplay(string[] digits)
    {
        texts[0].text = digits[0];
        texts[1].text = digits[1];
        texts[3].text = digits[3];
        texts[4].text = digits[4];
    }
}
