/*
 * Sets the car body's texture from the color number kept in GameManager when the scene starts,
 * shows the main camera instead of the front one, and logs the gameplay screen while hiding the
 * banner ad.
 */
using UnityEngine;
public class Main_Object : MonoBehaviour
{
	private GameObject setPlayerPos;
	private int randomPos;

	public GameObject body;
	public GameObject AnimationTruckBody;
	public Texture[] textures;

	public Camera main;
	public Camera fron;
	void Start ()
	{
		setPlayerPos = GameObject.Find ("Player");
		// Integer Random.Range excludes its upper bound, so randomPos is 1 to 4.
		randomPos = Random.Range(1,5);
   
        // Color numbers 1 to 3 select textures[0] to textures[2]; any other value keeps the body's
        // current texture.
        if (GameManager.Instance.carColorNumber==1)
        {
            Debug.Log("ChangeColor1");
            body.renderer.material.SetTexture(0, textures[0]);
			GameManager.Instance.carColorNumber=1;
        }
        else if (GameManager.Instance.carColorNumber==2)
        {
            Debug.Log("ChangeColor2");
            body.renderer.material.SetTexture(0, textures[1]);
			GameManager.Instance.carColorNumber=2;
        }
        else if (GameManager.Instance.carColorNumber == 3)
        {
            Debug.Log("ChangeColor3");
            body.renderer.material.SetTexture(0, textures[2]);
			GameManager.Instance.carColorNumber=3;
        }
		main.enabled = true;
		fron.enabled = false;

		ConsoliAds.Instance.LogScreen ("FinalScene/GamePlay");
		ConsoliAds.Instance.HideBanner ();
	}
}
