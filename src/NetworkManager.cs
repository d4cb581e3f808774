using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class NetworkManager : Photon.MonoBehaviour {
	//Herhangi birşeyi <type> şeklinde tanımlarsan alttaki gibi o şeyin türünden bir değer alabilirsin.
	public Transform[] SpawnNoktalari; // Transform türünden bir diziye SpawnNoktalari ismini verdik
	public Text InpuText; // Text türünden bir değere InpuText ismini verdik

	public GameObject Menu; 

	void Start () {
		PhotonNetwork.ConnectUsingSettings ("1.0");
	}

	void Update () {

	}
		
	void OnGUI () {
		GUILayout.Label (PhotonNetwork.connectionStateDetailed.ToString());
	}

	void OnJoinedLobby () {
		Debug.Log ("Lobidesin");

		PhotonNetwork.JoinRoom ("Lobi");
	}

	void OnPhotonJoinRoomFailed () {
		Debug.Log ("Oda Bulunamadı");

		// The first player creates the room that later players join.
		PhotonNetwork.CreateRoom ("Lobi");
	}

	void OnJoinedRoom () {
		Debug.Log ("Odaya Katıldın");

		Menu.active = true;
	}

	public void SpawnEt () {
		Spawn ();
	}

	public void Spawn () {
		// Integer Random.Range excludes the max, so the index stays valid; an empty array makes
		// indexing throw.
		int SpawnNoktasi = UnityEngine.Random.Range (0, SpawnNoktalari.Length); // Spawn nokta sayısı kadar rastgele bir değer getirdik ve SpawnNoktasi isimli int e atadık

		// PUN loads "Player" from a Resources folder and spawns it on every client.
		GameObject Nesne = PhotonNetwork.Instantiate ("Player", SpawnNoktalari[SpawnNoktasi].position, Quaternion.identity, 0);

		Nesne.GetComponent<NinjaMovementScript> ().ChangeSkin (InpuText.text);
		
	}
}
