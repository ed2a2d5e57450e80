/*
 * Drives one enemy soldier. It walks toward Pos while facing TransPos until it touches an object
 * tagged Friend_Pos, then fires EnemyMissile copies from PosToFire at FireRate intervals. It dies
 * when the shared DetectEnimBullet.EnimBulletCount hits a multiple of 300 or reaches 3000. While
 * SolidersActive.StillAll is true it only holds a pointing pose.
 */
using UnityEngine;

public class SolidersForPos34 : MonoBehaviour
{
    public GameObject Pos;
    public GameObject EnemyMissile;
    public GameObject PosToFire;
    public Transform TransPos;
    public float FireRate = 0.1f;
    public float Speed;
    /// <summary>
    /// Set by the Friend_Pos collision; it switches the soldier from walking to shooting.
    /// </summary>
    private bool Once;
    private bool StopWhenHit;
    /// <summary>
    /// Stops the shooting animation from restarting on every shot. Still clears it, so the next
    /// shot plays the animation again.
    /// </summary>
    private bool OneAnim;
    private float NextFire;
    public AudioClip ShootSound;
    public AudioClip DieSound;

    void Start()
    {


    }


    // Update is called once per frame
    void Update()
    {
        if (!SolidersActive.StillAll)
        {
            if (!Once)
            {
                transform.position = Vector3.MoveTowards(transform.position, Pos.transform.position, Time.deltaTime * Speed);
                transform.LookAt(TransPos);

            }
            if (Once && !StopWhenHit)
            {

                // NextFire is set to the current time, then FireRate is added, so the next shot
                // needs more than FireRate to pass. With 0.1, shots come about 0.1 s apart.
                if (Time.time > NextFire)
                {


                    NextFire = Time.time;

                    if (OneAnim == false)
                    {
                        Trigger();
                    }


                    audio.clip = ShootSound;
                    audio.Play();
                    NextFire = NextFire + FireRate;
                    Instantiate(EnemyMissile, PosToFire.transform.position, PosToFire.transform.rotation);



                }




            }

            // Counts of 300, 600 and so on up to 2700 must match exactly, while any count of 3000
            // or more also kills. Die runs its body only once.
            if (DetectEnimBullet.EnimBulletCount == 300 || DetectEnimBullet.EnimBulletCount == 600 || DetectEnimBullet.EnimBulletCount == 900 || DetectEnimBullet.EnimBulletCount == 1200
            || DetectEnimBullet.EnimBulletCount == 1500 || DetectEnimBullet.EnimBulletCount == 1800 || DetectEnimBullet.EnimBulletCount == 2100 || DetectEnimBullet.EnimBulletCount == 2400
            || DetectEnimBullet.EnimBulletCount == 2700 || DetectEnimBullet.EnimBulletCount >= 3000)
            {
                Die();



            }

        }
        else
        {
            Still();

        }





    }




    void Trigger()
    {
        animation.Play("MG_OneHand_shooting_staying");
        OneAnim = true;
    }

    void Die()
    {
        if (StopWhenHit == false)
        {
            StopWhenHit = true;
            animation.Play("MG_Die_on_belt");
            audio.clip = DieSound;
            audio.Play();
            // The 3 second delay leaves time for the death animation and sound to play before the
            // object is removed.
            Destroy(gameObject, 3f);

        }


    }

    void Still()
    {
        animation.Play("MG_TwoHands_Squat_pointing");
        OneAnim = false;
    }


    void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.tag == "Friend_Pos")
        {

            Once = true;


        }





    }

}
