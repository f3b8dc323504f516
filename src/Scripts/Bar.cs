/*
 * Drives a UI fill bar. Start finds the Image at the child path Bar/Image and applies
 * initialFillAmount. BarUpdate later sets a new fill, which the Image reads as a 0 to 1 fraction
 * and which works only after Start has cached the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar : MonoBehaviour
{
    public float initialFillAmount = 0.1f;
    Image image;
    float fillAmount;
    public void BarUpdate(float fill)
    {
        fillAmount = fill; 
        image.fillAmount = fillAmount; 
    }
    void Start()
    {
        image = transform.Find("Bar").Find("Image").GetComponent<Image>();
        fillAmount = initialFillAmount;
        image.fillAmount = fillAmount; 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
