/*
 * Switches two machine-gun particle systems and their bullet objects on and off from
 * ProjectileManager's tapNormal value. On each frame that tapNormal is 1, both systems play and
 * ten colliders are enabled: the two bullet colliders and eight extra ones. The two bullet
 * renderers are also enabled. Any other value stops both systems and disables all of them. Start
 * disables every renderer and collider, so nothing shows or collides before the first Update.
 */
using UnityEngine;
using InfiniteRunner.Player;

public class HoverSkillOne : MonoBehaviour
{
    public ParticleSystem machineGunOne;
    public ParticleSystem machineGunTwo;    
    public GameObject bullet1Renderer,bullet2Renderer;
    public GameObject bullet1Collider,bullet2Collider;
    /// <summary>
    /// Start and Update index entries 0 to 7, so this array needs at least eight elements or those
    /// lines throw IndexOutOfRangeException.
    /// </summary>
    public GameObject[] extrabullet1Collider;

	void Start ()
    {
        bullet1Renderer.renderer.enabled = false;
        bullet2Renderer.renderer.enabled = false;
        bullet1Collider.collider.enabled = false;
        bullet2Collider.collider.enabled = false;

        extrabullet1Collider[0].collider.enabled = false;
        extrabullet1Collider[1].collider.enabled = false;
        extrabullet1Collider[2].collider.enabled = false;
        extrabullet1Collider[3].collider.enabled = false;
        extrabullet1Collider[4].collider.enabled = false;
        extrabullet1Collider[5].collider.enabled = false;
        extrabullet1Collider[6].collider.enabled = false;
        extrabullet1Collider[7].collider.enabled = false;
    }
	
	void Update ()
    {
        // This is checked every frame, so Play and the enable calls repeat on each frame while
        // tapNormal stays 1.
        if (ProjectileManager.instance.tapNormal == 1)
        {
            this.machineGunOne.Play();
            this.machineGunTwo.Play();            
            bullet1Renderer.renderer.enabled = true;
            bullet2Renderer.renderer.enabled = true;

            bullet1Collider.collider.enabled = true;
            bullet2Collider.collider.enabled = true;

            extrabullet1Collider[0].collider.enabled = true;
            extrabullet1Collider[1].collider.enabled = true;
            extrabullet1Collider[2].collider.enabled = true;
            extrabullet1Collider[3].collider.enabled = true;
            extrabullet1Collider[4].collider.enabled = true;
            extrabullet1Collider[5].collider.enabled = true;
            extrabullet1Collider[6].collider.enabled = true;
            extrabullet1Collider[7].collider.enabled = true;
        }
        else
        {
            // Any tapNormal other than 1, including 0, lands here.
            machineGunOne.Stop();
            machineGunTwo.Stop();
       
            bullet1Renderer.renderer.enabled = false;
            bullet2Renderer.renderer.enabled = false;

            bullet1Collider.collider.enabled = false;
            bullet2Collider.collider.enabled = false;

            extrabullet1Collider[0].collider.enabled = false;
            extrabullet1Collider[1].collider.enabled = false;
            extrabullet1Collider[2].collider.enabled = false;
            extrabullet1Collider[3].collider.enabled = false;
            extrabullet1Collider[4].collider.enabled = false;
            extrabullet1Collider[5].collider.enabled = false;
            extrabullet1Collider[6].collider.enabled = false;
            extrabullet1Collider[7].collider.enabled = false;
        }
	}    
}
