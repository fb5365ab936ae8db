/*
 * Lines the trailer's hitch up with the player's when the player's coupling trigger enters, and
 * switches to the coupling camera. On exit it waits half a second and restores the camera that was
 * active before. Both handlers act only for colliders carrying TriggerRigidBody, and only while
 * BotonEnganche has a joint. Main caches BotonEnganche and CamaraManager first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrailerProximityTrigger : MonoBehaviour
{

    private BotonEnganche botonEnganche; 
    public CamaraManager camaraManager;
    public float altEngachePlayer;
    public float altAcoplado; 
    public float altEngancheTrailer;
    public float difAltExistente;
    public float difAltRequerida;
    public string currentCam;   

    public void Main()
    {
        botonEnganche = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
        camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
    }

    public void OnTriggerEnter(Collider collider)
    {
        TriggerRigidBody triggerRigidBody = null;
        triggerRigidBody = (TriggerRigidBody)collider.GetComponent(typeof(TriggerRigidBody));
        if(triggerRigidBody && botonEnganche.configurableJoint != null)
        {            
            altEngachePlayer = GameObject.Find("MeshEnganche").transform.position.y;
            altAcoplado = botonEnganche.acoplado.transform.position.y;
            altEngancheTrailer = GameObject.Find("EngancheCollider").transform.position.y;
            
            // The existing gap is the trailer hitch height minus the player hitch height.
            difAltExistente = altEngancheTrailer - altEngachePlayer;

            // While being moved, the trailer is joined to the player and made kinematic;
            // afterwards the joint is released and physics resumes.
            botonEnganche.configurableJoint.connectedBody = botonEnganche.player;
            ((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = true;

            Vector3 tempCurrentPos = botonEnganche.acoplado.transform.position;
            // Moves the trailer down by the surplus over the required gap. Example: trailer hitch
            // at 1.5, player hitch at 1.2 and required 0.1 give an existing gap of 0.3, so the
            // trailer drops by 0.2.
            tempCurrentPos.y = botonEnganche.acoplado.transform.position.y - (difAltExistente - difAltRequerida);
            botonEnganche.acoplado.transform.position = tempCurrentPos;
            
            botonEnganche.configurableJoint.connectedBody = null;
            ((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = false;

            // The camera in use is remembered before switching, so OnTriggerExit can bring it
            // back.
            currentCam = camaraManager.currentCam;
            camaraManager.CamaraEnganche();
        }
    }

    public IEnumerator OnTriggerExit(Collider collider)
    {
        TriggerRigidBody secure = null;
        secure = (TriggerRigidBody)collider.GetComponent(typeof(TriggerRigidBody));
        if(secure && botonEnganche.configurableJoint != null)
        {
            yield return new WaitForSeconds(0.5f);
            // An unmatched name leaves the coupling camera on; Camara1, Camara4 and CamaraBack are
            // run as coroutines, and the others are called directly.
            if(currentCam == "cam1")
            {
                StartCoroutine(camaraManager.Camara1());
            }
            else if(currentCam == "cam2")
            {
                camaraManager.Camara2();
            }
            else if(currentCam == "cam3")
            {
                camaraManager.Camara3();
            }
            else if(currentCam == "cam4")
            {
                StartCoroutine(camaraManager.Camara4());
            }
            else if(currentCam == "camEnganche")
            {
                camaraManager.CamaraEnganche();
            }
            else if(currentCam == "camBack")
            {
                StartCoroutine(camaraManager.CamaraBack());
            }            
        }
    }
}
