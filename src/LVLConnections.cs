/*
 * Checks connectivity each frame by opening a TCP connection to Adres on Port, showing Menu when
 * it connects and Uyarı when it throws.
 */
using System.Net.Sockets;
using UnityEngine;

public class LVLConnections : MonoBehaviour
{
    public GameObject Menu;
    public GameObject Uyarı;
    public string Adres = "www.google.com.tr";
    public int Port = 80;

    void Start()
    {
        // Both objects stay hidden until the first Update check picks one.
        Menu.active = false;
        Uyarı.active = false;
    }

   
    void Update()
    {
        InternetKontrol();
    }
    public bool InternetKontrol()
    {
        try
        {
            using (var client = new TcpClient(Adres, Port))
            {
                client.Close();
                Debug.Log("İnternet Var");
                Menu.active= true;
                Uyarı.active = false;
                return true;
            }
        }
        catch (System.Exception)
        {
            // Any exception from the connection attempt is treated as no connectivity.
            Debug.Log("İnternet Yok");
            Menu.active = false;
            Uyarı.active = true;
            return false;
        }
    }
}
