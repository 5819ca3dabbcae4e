/*
 * A floating map piece that bobs in place. When a Player-tagged collider enters its trigger, it
 * plays the coin sound, shows mapa, hides partmapa, records the pickup in PlayerPrefs and destroys
 * itself.
 */
using UnityEngine;

public class PartOfMap : MonoBehaviour
{
	public int iPart;

	public GameObject mapa;

	public GameObject partmapa;

	public AudioSource coin;

	private float t;

	private float startY;

	private void Awake()
	{
		this.startY = base.transform.position.y;
	}

	private void Update()
	{
		this.t += Time.deltaTime;
		// Bobs up and down 0.15 units around startY, one cycle about every 0.9 seconds.
		base.transform.position = new Vector3(base.transform.position.x, this.startY + Mathf.Sin(this.t * 7f) * 0.15f, base.transform.position.z);
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Player"))
		{
			this.coin.Play();
			this.mapa.SetActive(true);
			// Each piece is recorded under its own key; for example, iPart 3 writes "Mapa3" = 1.
			PlayerPrefs.SetInt("Mapa" + this.iPart, 1);
			this.partmapa.SetActive(false);
			Destroy(base.gameObject);
		}
	}
}
