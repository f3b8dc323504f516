using UnityEngine;

public class Item : MonoBehaviour
{

    /// <summary>
    /// Nothing here reads itemType; it is only a stored number.
    /// </summary>
    public int itemType;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
    }
}
