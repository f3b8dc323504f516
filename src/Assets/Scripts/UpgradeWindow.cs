/*
 * Closes the upgrade choice. Choix hides each button in the buttons list and moves that button's
 * first child back under the models container. Start deactivates that container, so any model
 * moved there stays hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeWindow : MonoBehaviour
{
    public UIManager uiManager;
    public Player player;

    private List<GameObject> buttons;
    public GameObject models;
    private List<(int, int)> options;
    
    public void Choix(int choix)
    {
        Debug.Log("dans UpgradeWindow.Choix, choix = " + choix);
        
        for (int i = 0;i<buttons.Count;i++)
        {
            GameObject model = buttons[i].transform.GetChild(0).gameObject;
            if (model != null)
            {
                buttons[i].SetActive(false);
                model.SetActive(false);
                // This takes the model off its button and places it in the inactive container. The
                // choix value is only logged, so every button is cleared the same way.
                model.transform.SetParent(models.transform);
                Debug.Log("dans UpgradeWindow.Choix, removed child at button " + i);
            }
            else
            {
                Debug.Log("dans UpgradeWindow.Choix, no more child to remove");
            }
        }
    }

    private void Start()
    {
        buttons = new List<GameObject>();
        models.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
