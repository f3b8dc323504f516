using UnityEngine;

public class XPCollecter : MonoBehaviour
{
    private Player player;
    
    private void OnTriggerEnter(Collider other)
    {
        GameObject go = other.gameObject;
        if (go.GetComponent<XPdot>() != null)
        {
            player.XPCollect(go);
        }
        else if (go.GetComponent<Item>() != null)
        {
            player.ItemCollect(go);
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
