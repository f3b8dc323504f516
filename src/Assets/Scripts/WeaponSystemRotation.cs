using UnityEngine;

public class WeaponSystemRotation : MonoBehaviour
{
    public GameObject player;
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = player.transform.rotation;
    }
}
