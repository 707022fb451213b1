/*
 * Moves the object around its start, with x from a cosine and y from an absolute sine so it never
 * dips below the start. Every ImageGenerationSpeed seconds, GenerateImage drops an ImagePrefab
 * copy at its spot to leave a trail.
 */
using UnityEngine;

public class SignWave : MonoBehaviour
{
	public float amplitudeX = 10f;
	public float amplitudeY = 5f;
	public float omegaX = 1f;
	public float omegaY = 5f;
	public float index;
	public int ImagesGeneratedCount=0;
	public int MaxImagesCount = 100;
	public float ImageGenerationSpeed = 1;

	public Vector3 InitialPosition;
	public GameObject ImagePrefab;
	public GameObject ImagesParent;

	public void Update()
	{
		index += Time.deltaTime;

		float x = amplitudeX * Mathf.Cos(omegaX * index);
		float y = Mathf.Abs(amplitudeY * Mathf.Sin(omegaY * index));
		transform.localPosition = new Vector3( x + InitialPosition.x, y + InitialPosition.y, 0 + InitialPosition.z);
	}

	public void GenerateImage()
	{
		// The first call only builds a container matching this transform and reparents this object
		// under it, so no copy is spawned yet.
		if(ImagesGeneratedCount == 0)
		{
			// parent of images ..
			ImagesParent = new GameObject();
			ImagesParent.transform.parent = transform.parent;
			ImagesParent.transform.position = transform.position;
			ImagesParent.transform.rotation = transform.rotation;
			ImagesParent.transform.localScale = transform.localScale;

			// set this img parent to created parent ..
			transform.parent = ImagesParent.transform;
		}

		ImagesGeneratedCount ++;
		// With MaxImagesCount 100, calls 2 to 99 spawn 98 copies. The 100th call destroys this
		// object, which ends the repeat while the container keeps the copies.
		if(ImagesGeneratedCount < MaxImagesCount)
		{
			if(ImagesGeneratedCount > 1)
			{
				// spawn
				GameObject img = (GameObject) Instantiate(ImagePrefab, transform.position, transform.rotation);
				img.transform.parent = ImagesParent.transform;
			}
		}
		else
		{
			// stop script
			Destroy(this.gameObject);
		}
	}

	void Start ()
	{
		InitialPosition = transform.localPosition;

		InvokeRepeating("GenerateImage",ImageGenerationSpeed,ImageGenerationSpeed);
	}
}
