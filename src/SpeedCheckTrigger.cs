/*
 * Calls ResultsManager.SpeedTicket when an object carrying SecureNafta enters this trigger while
 * speed tickets are on and the reported velocity is over the limit.
 */
using UnityEngine;

public class SpeedCheckTrigger : MonoBehaviour {

    private StatusManager statusManager;
    private LevelManager levelManager;
    private ResultsManager resultsManager;

    public int maxSpeed;

    void OnTriggerEnter(Collider collider) {

        SecureNafta nafta=null;
        nafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
        if( nafta && levelManager.speedTicketsOn ) {

            // The limit allows 5 percent: with maxSpeed 100 a ticket needs more than 105, so
            // exactly 105 is not fined.
            if ( statusManager.velocity > maxSpeed*1.05f ) resultsManager.SpeedTicket();

        }
        
    }

    /// <summary>
    /// All three managers come from the object named LevelManager, and OnTriggerEnter needs them
    /// set.
    /// </summary>
    void Main () {

        statusManager=(StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
        levelManager=(LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        resultsManager=(ResultsManager)GameObject.Find("LevelManager").GetComponent(typeof(ResultsManager));

    }

}
