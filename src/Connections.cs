/*
 * Shows Menu and hides Uyarı when a TCP connection to Adres:Port opens, and does the reverse when
 * it fails. Start hides both, and Update runs the check again every frame.
 */
using UnityEngine;
using System.Net.Sockets;
using UnityEngine.UI;
public class Connections : MonoBehaviour { 
public GameObject Menu; 
public GameObject Uyarı;
public string Adres = "www.google.com.tr";
public int Port = 80;


void Start()
    {
        Menu.active = false;
        Uyarı.active = false;
    }

    void Update() {
        InternetKontrol();
    }

    public bool InternetKontrol() {
       
        try {

            // The constructor connects before it returns, so each frame waits on this attempt. Any
            // exception it throws is treated as having no connection.
            TcpClient client = new TcpClient(Adres, Port);
            // Bağlantıyı kapatalım.
            client.Close();
            Menu.active = true;
            Uyarı.active = false;
            return true;
        }
        catch (System.Exception) {
            
            Menu.active = false;
            Uyarı.active = true;
            return false;
        }
    }
}
