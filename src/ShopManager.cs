using UnityEngine;

/// <summary>
/// Static shop keys start at 0 and are not written in this file.
/// </summary>
public class ShopManager : MonoBehaviour {
    public static int KEY_SHOP_CUU = 0;
    public static int KEY_SHOP_SUA = 0;
    public static int KEY_SHOP_LEN = 0;
    public static int KEY_SHOP_BAO = 0;
    public static int KEY_SHOP_CHAU = 0;
    public static int KEY_SHOP_MAU = 0;

    public GameObject nhanvat;
	// Use this for initialization
	void Start () {
        
	    
	}
	
	// Update is called once per frame
	void Update () {

    }


}
