/*
 * Head hitbox handler. When the root has a Status, it passes that Status's current Health as
 * damage, adds a headshot bonus to the GameManager, and shows the dummy skin meshes. Unlike the
 * body hitbox, it has no CanHit gate, and it applies damage before calling the base OnHit. The
 * blood effect and the delayed blood pool follow the same steps as the body hitbox.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter
{

    public GameObject BloodSpread;
    public int Damage = 100;
    public GameObject[] MyDummySkin;

    GameObject hitObj;

    
    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        if (RootObject.GetComponent<Status>())
        {
            Status MyStatus = RootObject.GetComponent<Status>();
            RootObject.GetComponent<Status>().ApplyDamage(MyStatus.Health, bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
            // Adds 500 to HeadshotBonus on every level except Level11, Level12 and Level13, which
            // add 50.
            if (Application.loadedLevelName != "Level11" && Application.loadedLevelName != "Level12" && Application.loadedLevelName != "Level13")
            {
                // Finds the object named GameManager each time. This throws if that object or its
                // GameManager component is absent.
                GameObject.Find("GameManager").GetComponent<GameManager>().HeadshotBonus = GameObject.Find("GameManager").GetComponent<GameManager>().HeadshotBonus + 500;
            }
            else
            {
                GameObject.Find("GameManager").GetComponent<GameManager>().HeadshotBonus = GameObject.Find("GameManager").GetComponent<GameManager>().HeadshotBonus + 50;
            }
            if (MyDummySkin.Length > 0)
            {
                for (int j = 0; j < MyDummySkin.Length; j++)
                {
                    MyDummySkin[j].GetComponent<SkinnedMeshRenderer>().enabled = true;
                }
            }

        }        
        AddAudio(hit.point);
        base.OnHit(hit, bullet);

        GameObject Effect = (GameObject)Instantiate(Resources.Load("BloodEffectRam"), hit.point, Quaternion.identity);
        Effect.transform.parent = this.gameObject.transform;


        if (RootObject.transform.FindChild("BloodSpread"))
        {
            BloodSpread = RootObject.transform.FindChild("BloodSpread").gameObject;
        }
        hitObj = hit.collider.gameObject;
        if (BloodSpread)
        {
            BloodSpread.transform.parent = null;
            Invoke("SpreadBloodNow", 2f);
        }
    }


    void SpreadBloodNow()
    {
       
        Status MyStatus = RootObject.GetComponent<Status>();

        if (MyStatus.Health <= 0)
        {
            // Runs two seconds after the hit and shows the pool only if Health is zero or below.
            // It is placed at this hitbox's x and z but keeps its own height.
            BloodSpread.gameObject.SetActive(true);
            BloodSpread.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
            BloodSpread.GetComponent<MeshRenderer>().enabled = true;
            BloodSpread.transform.position = new Vector3(this.transform.position.x, BloodSpread.transform.position.y, this.transform.position.z);
        }
    }

    
}
