/*
 * Drives an APC toward Pos until it touches an APC_Position collider. It then faces LookPlayer and
 * fires EnemyMissile copies from PosToFire every FireRate seconds. Arrival raises
 * CollidesDestination, which child JeepEnimMove scripts poll, and enables the four JEnemy
 * colliders. An Invert message stops it and plays the death animation and sound.
 */
using UnityEngine;

public class APC_Move : MonoBehaviour
{
    public GameObject Pos;
    public GameObject EnemyMissile;
    public GameObject PosToFire;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public Transform TransPos;
    public Transform LookPlayer;
    public float Speed;
    private bool Once;
    public float FireRate = 0.1f;
    private float NextFire;
    private bool StopAPC;
    public Animation AtEnd;
    public Animation JEnemy1;     //tank enemy
    public Animation JEnemy2;    //tank enemy
    public Animation JEnemy3;   //tank enemy
    public Animation JEnemy4;  //tank enemy
    public Collider EndCollider;
    public Collider JEnemy1Coli;   //tank enemy collider
    public Collider JEnemy2Coli;   //tank enemy collider
    public Collider JEnemy3Coli;  //tank enemy collider
    public Collider JEnemy4Coli;  //tank enemy collider
    public AudioClip JeepDie;

    /// <summary>
    /// Read every frame by JeepEnimMove on child objects, which stay idle until it turns true.
    /// </summary>
    public bool CollidesDestination;    //becoz of mulyi activities

    // Use this for initialization
    void Start()
    {
        CollidesDestination = false;
        // The enemy colliders stay off while the APC drives, so the enemies can only be hit after
        // arrival switches them on.
        JEnemy1Coli.enabled = false;
        JEnemy2Coli.enabled = false;
        JEnemy3Coli.enabled = false;
        JEnemy4Coli.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (StopAPC == false)
        {
            if (Once == false)
            {
                transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position, Time.deltaTime * Speed);
                transform.LookAt(TransPos);
            }
            //after colliding
            if (Once == true)
            {
                // For example, a shot at Time.time 2.03 with FireRate 0.1 blocks the next until
                // after 2.13. At most one missile spawns per frame, so low frame rates fire fewer.
                if (Time.time > NextFire)
                {
                    NextFire = Time.time;
                    Instantiate(EnemyMissile, PosToFire.transform.position, PosToFire.transform.rotation);
                    NextFire += FireRate;
                }
            }
        }
        // Destroyed Unity objects compare equal to null, so this waits until all four Enemy
        // objects are destroyed after Invert. The request repeats each frame until the APC is
        // gone.
        if (StopAPC == true && Enemy1 == null && Enemy2 == null && Enemy3 == null && Enemy4 == null)
        {
            Destroy(gameObject, 3);
        }
    }
    void Invert()
    {
        StopAPC = true;
        AtEnd.Play("Daying_on_back");
        //when apc die stop the firing sound
        audio.Stop();
        AudioSource.PlayClipAtPoint(JeepDie, Camera.main.transform.position);

        //if it collides disable the endcollider so the enemy cant attack the same apc gameobject agian and again
        EndCollider.enabled = false;
        // Only an APC killed before arrival takes its four enemies down with it and is removed
        // after 5 s. After arrival they fight on, and removal waits in Update.
        if (Once == false)
        {
            JEnemy1.Play("Daying_on_back");
            JEnemy2.Play("Daying_on_back");
            JEnemy3.Play("Daying_on_back");
            JEnemy4.Play("Daying_on_back");
            JEnemy1Coli.enabled = false;
            JEnemy2Coli.enabled = false;
            JEnemy3Coli.enabled = false;
            JEnemy4Coli.enabled = false;
            Destroy(gameObject, 5);
        }
    }
    void OnCollisionEnter(Collision hit)
    {
            if (hit.gameObject.tag == "APC_Position")
            {
                print("APC hits");
                Once = true;
                transform.LookAt(LookPlayer);
                audio.Stop();
                CollidesDestination = true;
                //----------tank----------------
                JEnemy1Coli.enabled = true;
                JEnemy2Coli.enabled = true;
                JEnemy3Coli.enabled = true;
                JEnemy4Coli.enabled = true;
            }
    }

}
