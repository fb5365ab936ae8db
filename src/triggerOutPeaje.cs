/*
 * Lowers a toll barrier once a player or AI vehicle enters this trigger. Main caches the trigger's
 * own BoxCollider for that purpose.
 */
using UnityEngine;

[System.Serializable]
public class TriggerOutPeaje : MonoBehaviour
{
    public BarreraControl barreraControl;
    public BoxCollider triggerThis;

    public void Main()
    {
        triggerThis = (BoxCollider)GetComponent(typeof(BoxCollider));
    }

    public void OnTriggerEnter(Collider collider)
    {
        SecureNafta secureNafta = null;
        secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
        CollisionDetectAI collisionDetectAI = null;
        collisionDetectAI = (CollisionDetectAI)collider.GetComponent(typeof(CollisionDetectAI));
      
        // A player vehicle (SecureNafta) or an AI one (CollisionDetectAI) both count. Disabling
        // the collider makes this fire only once.
        if(secureNafta || collisionDetectAI)
        {
            triggerThis.enabled = false;
            barreraControl.bajarBarrera = true;
        }
    }
}
