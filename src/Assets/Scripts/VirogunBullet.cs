/*
 * Handles a single pooled Virogun projectile: it plays a sound when enabled, returns itself to the
 * Virogun after maxTime seconds, and on any collision reports damage and returns early. The owning
 * Virogun is looked up in Start, so vg is unset until then.
 */
using System.Collections;
using UnityEngine;

public class VirogunBullet : MonoBehaviour
{
    public float speed;
    public float damage;
    public GameObject virogun;
    private Virogun vg;
    public float maxTime;
    public float startTime;
    
    private IEnumerator coroutine;

    private void OnCollisionEnter(Collision collision)
    {
        GameObject go = collision.gameObject;
        float damageDeal = 0;

        if (go.GetComponent<Enemy01>() != null)
        {
            // Non-Enemy01 hits keep damageDeal at 0 but are still recorded and end the bullet.
            damageDeal = go.GetComponent<Enemy01>().Hit(this.damage);
        }

        vg.player.GetComponent<Player>().runStats.RegisterEnemyHit((int)SkillData.enumSkill.Virogun, damageDeal);

        vg.cancelBullet(gameObject);
    }
    
    private IEnumerator BulletLife()
    {
        startTime = Time.time;
        // SetActive(true) runs OnEnable before LaunchBullet assigns maxTime, so one frame is
        // skipped before maxTime is read.
        yield return null; // maxTime est donné par Virogun.LaunchBullet après l'activation
        // Waits for the remaining lifetime; e.g. startTime 10 and maxTime 3, resumed at 10.02,
        // waits 2.98 s.
        yield return new WaitForSeconds(startTime + maxTime - Time.time);
        vg.cancelBullet(this.gameObject);
    }

    private void OnEnable()
    {
        coroutine = BulletLife();
        StartCoroutine(coroutine);
        
        GameObject.Find("AudioManager").GetComponent<AudioManager>().Play("VirogunBullet");
    }

    private void OnDisable()
    {
        StopCoroutine(coroutine);
    }

    // Start is called before the first frame update
    void Start()
    {
        virogun = GameObject.Find("WeaponSystem").transform.Find("WeaponSystemRotation").transform.Find("Virogun").gameObject;
        vg = virogun.GetComponent<Virogun>();
        
        // Restarts the timer once, after the instantiating LaunchBullet has set maxTime.
        StopCoroutine(coroutine);
        coroutine = BulletLife();
        StartCoroutine(coroutine);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
