/*
 * Shares engine sound across the network. Awake destroys the whole object offline or while
 * connecting. Otherwise the owner runs SendEngineRPMData and every other peer runs Sound. The
 * owner sends engine RPM and motor input every updateSpeed seconds through EngineRPMDataRPC. The
 * receiving copies store them in engineRPM and motorInput. Sound reads those fields at the same
 * interval to set the pitch and volume of four looping sources. Each source is played, or stopped,
 * according to its RPM band.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CarSoundNetwork : MonoBehaviour {
public float updateSpeed=0.2f;
public NetworkView nview;

public CarControl carControl;
public CarSound carSound;

public AudioSource EngineAudio;
public float engineIdleRPM =600.0f;
public float engineGearDownRPM =3000.0f;
public float engineGearUpRPM =5000.0f;
public float engineMaxRPM =6000.0f;
public float engineAudioIdlePitch =0.6f;
public float engineAudioMaxPitch =3.5f;
public float engineAudioIdleVolume =0.4f;
public float engineAudioMaxVolume =0.55f;
public AudioSource EngineExtraAudio;
public float engineExtraMinRPM =1000.0f;
public float engineExtraMaxRPM =2000.0f;
public float engineExtraMinPitch =0.8f;
public float engineExtraMaxPitch =1.5f;
public float engineExtraMinVolume =0.1f;
public float engineExtraMaxVolume =1.0f;
public AudioSource engineSlowDownAudio;
public float engineSlowDownMinRPM =1000.0f;
public float engineSlowDownMaxRPM =2000.0f;
public float engineSlowDownMinPitch =0.8f;
public float engineSlowDownMaxPitch =1.5f;
public float engineSlowDownMinVolume =0.1f;
public float engineSlowDownMaxVolume =1.0f;
public AudioSource EngineExtraAudio2;
public float engineExtraMinRPM2 =4000.0f;
public float engineExtraMaxRPM2 =5600.0f;
public float engineExtraMinPitch2 =0.8f;
public float engineExtraMaxPitch2 =1.5f;
public float engineExtraMinVolume2 =0.1f;
public float engineExtraMaxVolume2 =1.0f;
public int currentGear;
public float engineRPM;
public float motorInput;
public bool engineOn;
/// <summary>
/// Last values read from the local car before sending.
/// </summary>
public float engineRPMNetwork;
public float motorInputNetwork;

public void Awake () {

	if(Network.peerType==NetworkPeerType.Disconnected||Network.peerType==NetworkPeerType.Connecting){
	Destroy(transform.gameObject);
	}else{
	
		if(!GetComponent<NetworkView>().isMine) StartCoroutine(Sound());
		else StartCoroutine(SendEngineRPMData());
	}
	
} 

public IEnumerator SendEngineRPMData(){

	bool start=true;
	while(start){
	
	// Nothing is sent while the local engine is off, so remote copies keep their last received
	// values.
	if(carSound.engineOn){
	engineRPMNetwork=carSound.engineRPM;
	motorInputNetwork=carControl.motorInput;
	// RPCMode.All includes the sender, so the owner's own fields are updated as well.
	GetComponent<NetworkView>().RPC("EngineRPMDataRPC",RPCMode.All,engineRPMNetwork,motorInputNetwork);	
	 }
		yield return new WaitForSeconds(updateSpeed);
	}
}

[RPC]
public void EngineRPMDataRPC(float rpm,float receivedMotorInput) {
motorInput=receivedMotorInput;
engineRPM=rpm;
}

public IEnumerator Sound () {

bool start=true;
while(start){

	// currentGear only tracks the sign of the throttle: 0 for forward or idle, -1 for negative
	// input. It selects the volume formula in the two band helpers.
	if(motorInput>=0){
	currentGear=0;
	}else{
	currentGear=-1;
	}

// The main source plays only below engineMaxRPM. At 3300 rpm the ratio is (3300-600)/5400 = 0.5,
// giving pitch 2.05 and volume 0.475.
if(EngineAudio && engineOn && engineRPM<engineMaxRPM){
	ProcessContinuousAudio(EngineAudio, engineRPM, engineIdleRPM, engineMaxRPM, engineAudioIdlePitch, engineAudioMaxPitch, engineAudioIdleVolume, engineAudioMaxVolume);
	}else{
	if(EngineAudio && EngineAudio.isPlaying)EngineAudio.Stop();
	}
	
	
	if(EngineExtraAudio && engineOn && engineRPM>engineExtraMinRPM && engineRPM<engineExtraMaxRPM){
	ProcessContinuousAudioExtra(EngineExtraAudio, engineRPM, engineExtraMinRPM, engineExtraMaxRPM, engineExtraMinPitch, engineExtraMaxPitch, engineExtraMinVolume, engineExtraMaxVolume);
	}else{
	if(EngineExtraAudio && EngineExtraAudio.isPlaying)EngineExtraAudio.Stop();
	}
	
	if(engineSlowDownAudio && engineOn && engineRPM>engineSlowDownMinRPM && engineRPM<engineSlowDownMaxRPM){
	ProcessContinuousAudioSlowDown(engineSlowDownAudio, engineRPM, engineSlowDownMinRPM, engineSlowDownMaxRPM, engineSlowDownMinPitch, engineSlowDownMaxPitch, engineSlowDownMinVolume, engineSlowDownMaxVolume);
	}else{
	if(engineSlowDownAudio && engineSlowDownAudio.isPlaying)engineSlowDownAudio.Stop();
	}
	// This band has no upper bound. Above 5600 rpm InverseLerp clamps the ratio to 1, holding
	// pitch at 1.5 and volume at 1.0.
	if(EngineExtraAudio2 && engineOn && engineRPM>engineExtraMinRPM2 ){
	ProcessContinuousAudio(EngineExtraAudio2, engineRPM, engineExtraMinRPM2,engineExtraMaxRPM2,engineExtraMinPitch2, engineExtraMaxPitch2, engineExtraMinVolume2, engineExtraMaxVolume2);
	}else{
	// This Stop is guarded by a null check, like the other sources.
	if(EngineExtraAudio2)EngineExtraAudio2.Stop();
	}
	yield return new WaitForSeconds(updateSpeed);
	
	}
}

/// <summary>
/// Pitch follows the plain ratio, but volume uses a folded ratio that rises to the band's middle
/// and falls after. Above 0.5, ratio - (ratio-0.5)*2 equals 1 - ratio. At 1750 rpm in the 1000-2000
/// band, pitch uses 0.75 (1.325), while volume uses 0.25: 0.325 times the throttle.
/// </summary>
private void ProcessContinuousAudioExtra(AudioSource Audio, float audioValue, float audioMin, float audioMax, float minPitch, float maxPitch, float minVolume, float maxVolume) {
	
	float rpmCompression;
	float ratio=Mathf.InverseLerp(audioMin,audioMax,audioValue);
	float ratioI=Mathf.InverseLerp(audioMin,audioMax,audioValue);
	
	if(ratio>0.5f){
	rpmCompression=((ratio-0.5f)*2);
	ratio=ratio-rpmCompression;
	}

	Audio.pitch = Mathf.Lerp(minPitch,maxPitch,ratioI);
	if(currentGear!=-1){
	Audio.volume = Mathf.Lerp(minVolume,maxVolume,ratio)*motorInput;
	}else{
	// With negative input the sign is flipped, so reverse throttle gives a positive volume.
	Audio.volume = Mathf.Lerp(minVolume,maxVolume,ratio)*(motorInput*-1);
	}

	if(!Audio.isPlaying){
	Audio.Play();
	}
	Audio.loop = true;
}
private void ProcessContinuousAudioSlowDown(AudioSource Audio, float audioValue, float audioMin, float audioMax, float minPitch, float maxPitch, float minVolume, float maxVolume) {
	
	float rpmCompression;
	float ratio=Mathf.InverseLerp(audioMin,audioMax,audioValue);
	float ratioI=Mathf.InverseLerp(audioMin,audioMax,audioValue);
	
	if(ratio>0.5f){
	rpmCompression=((ratio-0.5f)*2);
	ratio=ratio-rpmCompression;
	}

	Audio.pitch = Mathf.Lerp(minPitch,maxPitch,ratioI);
	
	
	if(currentGear!=-1){
	// (motorInput-1)*-1 is 1 - motorInput, so this source is loudest off throttle and silent at
	// full forward input 1. In reverse, motorInput+1 silences it at -1.
	Audio.volume = Mathf.Lerp(minVolume,maxVolume,ratio)*((motorInput-1)*-1);
	}else{
	Audio.volume = Mathf.Lerp(minVolume,maxVolume,ratio)*(motorInput+1);
	}
	if(!Audio.isPlaying){
	Audio.Play();
	}
	Audio.loop = true;
}

/// <summary>
/// A linear mapping across the band, with no folding and no throttle scaling.
/// </summary>
private void ProcessContinuousAudio(AudioSource Audio, float audioValue, float audioMin, float audioMax, float minPitch, float maxPitch, float minVolume, float maxVolume) {
	// Calculate our current ratio constant representing our position in the rpm range.
	float ratio = Mathf.InverseLerp(audioMin, audioMax, audioValue);
	// Implement the aforementioned constant accross our min and max audio characteristic ranges and interpolate them as needed.
	Audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
	Audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);
	// If the audio source isn't already playing, play it.
	if(!Audio.isPlaying){
	Audio.Play();
	}
	Audio.loop = true;
}

public void Main () {
// Caches the NetworkView; the other methods call GetComponent each time instead.
nview=GetComponent<NetworkView>();
}
}
