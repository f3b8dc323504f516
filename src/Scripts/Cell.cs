using UnityEngine;

public class Cell : MonoBehaviour
{
    public (int, int) position;
    public int type;

    public void setCell(int positionX, int positionZ, int type){
        position.Item1 = positionX;
        position.Item2 = positionZ;
        this.type = type;
    }
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
