using UnityEngine;
using UnityEngine.UI;

public class XPdot : MonoBehaviour
{
    public float xp;
    public bool attracted;
    public GameObject player;
    private Vector3 velocity;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<Player>().gameObject;
        velocity = Vector3.zero;
        attracted = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (attracted)
        {
            transform.position = Vector3.SmoothDamp(transform.position, player.transform.position, ref velocity,
                0.12f, 20.0f, Time.deltaTime);
        }
    }

    private void FixedUpdate()
    {
    }
}
