/*
 * Cycles three traffic lights that each have three renderers. Going by the status strings, index 0
 * shows green, 1 red and 2 yellow, so each array needs at least three elements. Lights 1 and 2
 * change together, light 3 is in the opposite state, and all three share the yellow phases. The
 * status strings are public so other scripts can read them. A full cycle lasts 2 × (timeRedGreen +
 * timeYellow) seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SemaforoController : MonoBehaviour
{
    public MeshRenderer[] semaforo1;
    public MeshRenderer[] semaforo2;
    public MeshRenderer[] semaforo3;
    public int timeYellow, timeRedGreen;
    public string semaforo1Status;
    public string semaforo2Status;
    public string semaforo3Status;
	
	public void Start () 
	{
        // Start switches all nine lamps off before the first phase turns lamps on.
        semaforo1[0].enabled = false;
        semaforo1[1].enabled = false;
        semaforo1[2].enabled = false;
        semaforo2[0].enabled = false;
        semaforo2[1].enabled = false;
        semaforo2[2].enabled = false;
        semaforo3[0].enabled = false;
        semaforo3[1].enabled = false;
        semaforo3[2].enabled = false;
       
        StartCoroutine(StartSemaforo());
	}
	
	public void ArrancarSemaforo()
	{
        StartCoroutine(StartSemaforo());
	}
	
	public IEnumerator StartSemaforo()
	{
        // On the first pass index 2 is already off. On later passes this clears the yellow left
        // lit by the final phase.
        semaforo1[2].enabled = false;
        semaforo1[0].enabled = true;
        semaforo2[2].enabled = false;
        semaforo2[0].enabled = true;
        semaforo3[2].enabled = false;
        semaforo3[1].enabled = true;
        semaforo1Status = "Green";
        semaforo2Status = "Green";
        semaforo3Status = "Red";

        yield return new WaitForSeconds(timeRedGreen);
        
        semaforo1[0].enabled = false;
        semaforo1[2].enabled = true;
        semaforo2[0].enabled = false;
        semaforo2[2].enabled = true;
        semaforo3[1].enabled = false;
        semaforo3[2].enabled = true;
        semaforo1Status = "Yellow";
        semaforo2Status = "Yellow";
        semaforo3Status = "Yellow";

        yield return new WaitForSeconds(timeYellow);

        semaforo1[2].enabled = false;
        semaforo1[1].enabled = true;
        semaforo2[2].enabled = false;
        semaforo2[1].enabled = true;
        semaforo3[2].enabled = false;
        semaforo3[0].enabled = true;
        semaforo1Status = "Red";
        semaforo2Status = "Red";
        semaforo3Status = "Green";

        yield return new WaitForSeconds(timeRedGreen);

        semaforo1[1].enabled = false;
        semaforo1[2].enabled = true;
        semaforo2[1].enabled = false;
        semaforo2[2].enabled = true;
        semaforo3[0].enabled = false;
        semaforo3[2].enabled = true;
        semaforo1Status = "Yellow";
        semaforo2Status = "Yellow";
        semaforo3Status = "Yellow";

        yield return new WaitForSeconds(timeYellow);

        // Restarts the cycle through Invoke instead of looping inside this coroutine. Because
        // ArrancarSemaforo is public, calling it from elsewhere starts a second cycle running at
        // the same time.
        Invoke("ArrancarSemaforo", 0);



	}

    public void Main()
    {

    }
}
