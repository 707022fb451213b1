/*
 * Hides this ring when a collider tagged "planeBodyCollider" enters its trigger, first playing
 * SoundMaster's collect sound if that audio source is assigned.
 */
using UnityEngine;

public class RingCollision : MonoBehaviour
{
    public SoundController SoundMaster;
    // Use this for initialization
    void Start()
    {


    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("planeBodyCollider"))
        {
            if (SoundMaster.CollectAudioSource)
            {
                SoundMaster.CollectAudioSource.Play();
            }

            gameObject.SetActive(false);
        }
    }
}
