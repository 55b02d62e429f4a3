/*
 * Drives one wagon's health, damage, impact sound, health bar and click handling. Start gathers
 * sibling components and pairs the wagon with a Slider by name. Particle hits lower wagonHealth
 * and push its rounded value into the Animator's "health" integer. Update reads that integer back
 * each frame to fill and place the bar.
 */
using GallaVex.BattleTrain;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;




namespace GallaVex.BattleTrain
{

    [RequireComponent(typeof(SplineWalkerWagon)), RequireComponent(typeof(SoundManagerWagon)),
 RequireComponent(typeof(Animator)), RequireComponent(typeof(AudioSource)),RequireComponent(typeof(Animator)),RequireComponent(typeof(BoxCollider)),
        RequireComponent(typeof(Rigidbody))]
    public class CenturionController : MonoBehaviour
    {


        #region Variables

        #region privates

        [HideInInspector]
        private SplineWalkerWagon sw;
        [HideInInspector]
        private Animator anim;
        [HideInInspector]
        private CameraShake shake;
        [HideInInspector]
        private SoundManager sm;
        [HideInInspector]
        public ParticleShooter[] ps;
        [HideInInspector]
        private float damaged;
        [HideInInspector]
        private Slider healthBar;
        [HideInInspector]
        private Slider[] healthBarObj;

        [HideInInspector]
        private bool soundimp;
        #endregion
        #region Publics
        [HideInInspector]
        public float wagonHealth = 100;
       
        [HideInInspector]
        private int player_health = 100;
        public int player_heath_level;
      




        #endregion
        #endregion
        private void Awake()
        {
            // Each wagon's Awake overwrites this reference, so Game_Controller holds the last
            // wagon to run Awake.
            Singleton<Game_Controller>.Instance.ref_centurionController = this;

        }

        // Use this for initialization
        void Start()
        {
          
            // Starting health comes from the level data rather than the 100 default above.
            wagonHealth = Singleton<Game_Controller>.Instance.ref_level_meta.ref_player_health;
            sm = FindObjectOfType<SoundManager>();
            sw = GetComponent<SplineWalkerWagon>();
            cam = Camera.main.GetComponent<Camera>();
            anim = GetComponent<Animator>();
            shake = Camera.main.GetComponent<CameraShake>();
            ps = GetComponentsInChildren<ParticleShooter>();
            healthBarObj = FindObjectsOfType<Slider>();
            // The name is split on '-': part 0 must equal the bar's part 1, and part 2 must equal
            // the bar's number. For example, wagon "SPLINE_A-0.1-2" pairs with Slider
            // "HealthBar-SPLINE_A-2". The wagon name needs an integer third part, or int.Parse
            // throws when the first well-formed bar is checked.
            var nameParts = gameObject.transform.name.Split('-');
            // With three or fewer Sliders in the scene no bar is searched for, healthBar stays
            // null and the bar code below is skipped.
            if (healthBarObj.Length > 3)
            {
                foreach (Slider sliders in healthBarObj)
                {
                  
                    var barNameParts = sliders.gameObject.name.Split('-');
                   
                    if (barNameParts.Length < 3 || barNameParts[0] != "HealthBar" || !int.TryParse(barNameParts[2], out int barNumber))
                    {
                       
                        continue;

                    }
                    int wagonNumber = int.Parse(nameParts[2]);

                    if (wagonNumber == barNumber && nameParts[0].Equals(barNameParts[1]))
                    {
                        healthBar = sliders;
                       
                        return;

                    }
                }
               
            }
            

        }
        public void HealthSlider(float value)
        {
           
                healthBar.value = value;
           
        }

        void OnParticleCollision(GameObject other)
        {


            // Each hit resets damage, so a particle whose system has none of the names below deals
            // 0.
            damaged = 0;
            Rigidbody body = other.GetComponent<Rigidbody>();
            if (other.name.Equals("Missil_firee_small"))
            {

                damaged = 3;

            }
            if (other.name.Equals("Cannon_fire_main"))
            {

                damaged = 10;

            }
            if (other.name.Equals("Cannon_fire_small"))
            {

                damaged = 5;

            }
            if (other.name.Equals("MachinegunSingleLongSpark"))
            {

                damaged = .1f;

            }

            wagonHealth -= damaged;
            // The Animator gets health rounded up, e.g. 99.9 becomes 100 and 0.05 becomes 1, so
            // the bar hides only once health is 0 or below.
            HealthAnim(Mathf.CeilToInt(wagonHealth));

            if (healthBar!=null)
            {
                HealthSlider(wagonHealth / 100);
            }

           
            // The flag is raised before the coroutine starts, so however many particles land, the
            // impact sound restarts at most once per second.
            if (!soundimp)
            {
                soundimp = true;
                StartCoroutine(impactTimer(1f));
            }

        }

        IEnumerator impactTimer(float f)
        {


            sm.playImpactBullets();

            yield return new WaitForSeconds(f);
            soundimp = false;
            sm.stopImpactBullets();
        }


        void OnMouseDown()
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 10000f))
            {
                // Clicks toggle the "onOff" bool only for wagons on splineIndex 0, and the object
                // hit must have an Animator.
                if (sw.splineIndex == 0)
                {
                    if (hit.collider.gameObject.GetComponent<Animator>().GetBool("onOff"))
                    {
                        hit.collider.gameObject.GetComponent<Animator>().SetBool("onOff", false);

                    }
                    else
                    {

                        hit.collider.gameObject.GetComponent<Animator>().SetBool("onOff", true);
                    }

                }


            }
        }
        void Update()
        {
            if (healthBar != null)
            {
                // Keeps the bar 14 world units above the wagon by converting that point to screen
                // coordinates every frame.
                healthBar.transform.position = cam.WorldToScreenPoint(gameObject.transform.position + new Vector3(0, 14, 0));

                HealthSlider((float)anim.GetInteger("health") / 100);
                if (anim.GetInteger("health") < 1)
                {
                    anim.SetInteger("health", 0);
                    healthBar.gameObject.SetActive(false);

                }
            }
          
        }
        public void HealthAnim(int i)
        {
            anim.SetInteger("health", i);
        }
        public void cameraShake()
        {

            shake.shakecamera();
        }

        public void shootCannon(int i)
        {
            // i indexes the ParticleShooters in the order GetComponentsInChildren returned them in
            // Start.
            ps[i].Shoot = true;
        }
        [HideInInspector]
        Camera cam;
    }
}
