/*
 * Floating damage number: SetDamage shows the value with one decimal and Update drifts the text
 * along world forward. After beforeFadeTime it fades out, and once lifeTime has passed it hands
 * itself back through LevelZero.CancelDamage.
 */
using TMPro;
using UnityEngine;

public class DamageUI : MonoBehaviour
{

    public TMP_Text textComponent;
    public GameObject go;
    public Transform goTransform;
    public float moveSpeed;
    public float lifeTime;
    public float beforeFadeTime;
    [SerializeField]
    private float initialTime;
    public LevelZero levelZero;

    public void SetDamage(float effectiveDamage){
        textComponent.text = effectiveDamage.ToString("#0.0");
    }

    // Start is called before the first frame update
    void Start()
    {
        go = gameObject;
        textComponent = go.GetComponent<TMP_Text>();
        goTransform = go.transform;
        initialTime = Time.time;
        levelZero = GameObject.Find("Level01").GetComponent<LevelZero>();
    }

    /// <summary>
    /// Resets the timer and opacity each time the object is enabled, so a reused object starts its
    /// drift and fade again.
    /// </summary>
    private void OnEnable(){
        initialTime = Time.time;
        textComponent.alpha = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        goTransform.position += Vector3.forward*moveSpeed*Time.deltaTime;
        if(Time.time > initialTime + beforeFadeTime){
            // Alpha drops linearly and reaches 0 at lifeTime; for example, lifeTime 1 and
            // beforeFadeTime 0.5 remove 2 per second over the last half second.
            textComponent.alpha -= Time.deltaTime / (lifeTime - beforeFadeTime);
            if(Time.time > initialTime + lifeTime){
                levelZero.CancelDamage(gameObject);
            }
        }
    }
}
