/*
 * Keeps the money, day and shop purchase counters in PlayerPrefs: Start shows the stored money and
 * day, then writes the current counter fields over the stored ones, and SetData saves a single
 * counter chosen by a command string.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataManager : MonoBehaviour {
    public int KEY_SOCUU;
    public int KEY_DAY;
    public int KEYSHOPBUY_SOCUU;
    public int KEYSHOPBUY_SOSUA;
    public static int KEYSHOPBUY_SOLEN;
    public static int KEYSHOPBUY_SOBAO;

    public static int KEYSHOPBUY_SOCHAU;
    public Text txtDay;
    public static int KEYSHOPBUY_SOMAU;
    public int soTien;
    public Text txt_money;
    public GameObject[] listCuu;
    void Start() {
        // GetInt returns 0 for a key that was never saved, so a fresh install shows 0 money and
        // day 0.
        soTien = PlayerPrefs.GetInt("SOTIEN");
        int day = PlayerPrefs.GetInt("KEY_DAY");
        txt_money.text = string.Empty + soTien;
        txtDay.text = string.Empty + day;
        // These writes replace whatever was stored with the field values; the static fields are
        // shared by all DataManager instances. The KEY_DAY field is not written here, only the
        // stored day is read.
        PlayerPrefs.SetInt("KEY_SOCUU", KEY_SOCUU);
        PlayerPrefs.SetInt("KEYSHOPBUY_SOCUU", KEYSHOPBUY_SOCUU);
        PlayerPrefs.SetInt("KEYSHOPBUY_SOSUA", KEYSHOPBUY_SOSUA);
        PlayerPrefs.SetInt("KEYSHOPBUY_SOLEN", KEYSHOPBUY_SOLEN);
        PlayerPrefs.SetInt("KEYSHOPBUY_SOBAO", KEYSHOPBUY_SOBAO);
        PlayerPrefs.SetInt("KEYSHOPBUY_SOCHAU", KEYSHOPBUY_SOCHAU);
        PlayerPrefs.SetInt("KEYSHOPBUY_SOMAU", KEYSHOPBUY_SOMAU);
        PlayerPrefs.Save();

    }
    /// <summary>
    /// Each recognised command saves one field under its key and flushes; an unknown string, or
    /// null, matches nothing and saves nothing. For example, SetData("SaveDay") stores the KEY_DAY
    /// field.
    /// </summary>
    public void SetData(string values) {
        if (values == "SaveSheep") {
            PlayerPrefs.SetInt("KEY_SOCUU", KEY_SOCUU);
            PlayerPrefs.Save();
        }
        if (values == "SaveDay") {
            PlayerPrefs.SetInt("KEY_DAY", KEY_DAY);
            PlayerPrefs.Save();
        }
        if (values == "SaveShopBuyCuu") {
            PlayerPrefs.SetInt("KEYSHOPBUY_SOCUU", KEYSHOPBUY_SOCUU);
            PlayerPrefs.Save();
        }
        if(values=="SaveShopBuySua") {
            PlayerPrefs.SetInt("KEYSHOPBUY_SOSUA", KEYSHOPBUY_SOSUA);
            PlayerPrefs.Save();
        }
        if (values == "SaveShopBuyLen") {
            PlayerPrefs.SetInt("KEYSHOPBUY_SOLEN", KEYSHOPBUY_SOLEN);
            PlayerPrefs.Save();
        }
        if (values == "SaveShopBuyBao") {
            PlayerPrefs.SetInt("KEYSHOPBUY_SOBAO", KEYSHOPBUY_SOBAO);
            PlayerPrefs.Save();
        }
        if (values == "SaveShopBuyChau") {
            PlayerPrefs.SetInt("KEYSHOPBUY_SOCHAU", KEYSHOPBUY_SOCHAU);
            PlayerPrefs.Save();
        }
        if (values == "SaveShopBuyMau") {
            PlayerPrefs.SetInt("KEYSHOPBUY_SOMAU", KEYSHOPBUY_SOMAU);
            PlayerPrefs.Save();
        }
    }
}
