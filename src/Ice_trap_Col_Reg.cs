 /*
  * Logs a message whenever particles from the ParticleSystem on this object hit a GameObject
  * tagged "Player". Nothing else happens on the hit.
  */
 using UnityEngine;
 using UnityEngine.UI;
 using Pathfinding;
 using Pathfinding.RVO;
 using Pathfinding.Util;
using Pathfinding.Serialization;

  public class Ice_trap_Col_Reg : VersionedMonoBehaviour {	     void Start() {          part = GetComponent<ParticleSystem>();      }
     void OnParticleCollision(GameObject other){        
         if(other.tag == "Player"){
             Debug.Log ("Player hit with ice");
         }     }
     public ParticleSystem part ;    }
