using UnityEngine;

public class XPCatcher : MonoBehaviour
{
    private Player player;
    
    void OnTriggerEnter(Collider other)
    {
        GameObject go = other.gameObject;
        if (go.GetComponent<XPdot>() != null)
        {
            go.GetComponent<XPdot>().attracted = true;
        }
    }
    
    // Start is called before the first frame update
    void Start()
    {
        player = GetComponentInParent<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
