/*
 * Body hitbox handler. On a hit it damages the root's Status, shows the dummy skin meshes, spawns
 * a blood effect under this hitbox, and schedules a blood pool reveal. The Status CanHit flag is
 * the shared gate: OnHit clears it, and readytoHit sets it again one second later.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter {

    public GameObject BloodSpread;
    GameObject hitObj;

    public int Damage = 100;
    public GameObject[] MyDummySkin;

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {

        base.OnHit(hit, bullet);
        // Runs only when Status exists and CanHit is true. Hits within the next second still play
        // audio and spawn blood but deal no damage.
        if(RootObject.GetComponent<Status>() &&  RootObject.GetComponent<Status>().CanHit == true)        
        {
            // Random.Range with int bounds 0 and 2 returns 0 or 1.
            RootObject.GetComponent<Status>().ApplyDamage(PlayerPrefs.GetInt("GunDamage"), bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
            bullet.enabled = false;
            RootObject.GetComponent<Status>().CanHit = false;
            Invoke("readytoHit", 1f);
            if (MyDummySkin.Length > 0)
            {
                for (int j = 0; j < MyDummySkin.Length; j++)
                {
                    MyDummySkin[j].GetComponent<SkinnedMeshRenderer>().enabled = true;
                }
            }
        }
        AddAudio(hit.point);
        GameObject Effect = (GameObject)Instantiate(Resources.Load("BloodEffectRam"), hit.point, Quaternion.identity);
        Effect.transform.parent = this.gameObject.transform;


        if (RootObject.transform.FindChild("BloodSpread"))
        {
            BloodSpread = RootObject.transform.FindChild("BloodSpread").gameObject;
        }
        hitObj = hit.collider.gameObject;
        if (BloodSpread)
        {
            // Detached from the root so it stops moving with it. SpreadBloodNow checks Health two
            // seconds later.
            BloodSpread.transform.parent = null;
            Invoke("SpreadBloodNow", 2f);
        }


    }

    void readytoHit()
    {
        RootObject.GetComponent<Status>().CanHit = true;
    }

    

    void SpreadBloodNow()
    {
        
        Status MyStatus =  RootObject.GetComponent<Status>();

        if (MyStatus.Health <= 0)
        {
            BloodSpread.gameObject.SetActive(true);
            BloodSpread.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
            BloodSpread.GetComponent<MeshRenderer>().enabled = true;
            BloodSpread.transform.position = new Vector3(this.transform.position.x, BloodSpread.transform.position.y, this.transform.position.z);
        }
    }

}
