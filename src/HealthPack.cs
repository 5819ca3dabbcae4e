/*
 * Every tenth frame, a pickup within one unit of pos plays a shared sound, raises player health by
 * addH up to 1000, and destroys itself.
 */
using UnityEngine;

public class HealthPack : MonoBehaviour {
    public int addH;
    public Player player;
    public Transform pos;

    void Update()
    {
        if(Time.frameCount % 10 == 0 && Vector3.Distance(pos.position, transform.position) < 1)
        {
            this.NearPlayer();
        }
    }

    void NearPlayer()
    {
        GameObject.Find("sndHealthPack").GetComponent<AudioSource>().Play();

        player.health += addH;
        if(player.health > 1000)
        {
            player.health = 1000;
        }

        // Removing the pickup stops it from healing again.
        Destroy(this.gameObject);
    }
}
