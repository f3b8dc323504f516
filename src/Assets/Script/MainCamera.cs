using UnityEngine;
using UnityEngine.PlayerLoop;

public class MainCamera : MonoBehaviour
{
    public Player player;
    public int hight;
    public int offsetZ;
    public float angle;


    void Start()
    {
        Vector3 newPosition = player.transform.position + new Vector3(0, hight, -offsetZ);
        transform.position = newPosition;
        transform.rotation = Quaternion.LookRotation(player.transform.position - transform.position); // plus pratique que transform.LookAt(player.transform.position) car la caméra se rapproche du player.transform.position
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        Vector3 newPosition = player.transform.position + new Vector3(0, hight, -offsetZ);
        transform.position = newPosition;
    }


}
