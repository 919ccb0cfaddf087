/*
 * Plays the drop sound from Resources on the first collision, then removes itself so later
 * collisions stay silent.
 */
using UnityEngine;

public class CollisionSound : MonoBehaviour
{ AudioClip dropSound;

  void Start()
  {  dropSound = Resources.Load("_Sounds/sfx_drop") as AudioClip; 
     this.audio.clip = dropSound;}

  void OnCollisionEnter() 
  { this.audio.Play();
    Destroy(this.gameObject.GetComponent("CollisionSound"));
  }

  void Update()
  { }

}
