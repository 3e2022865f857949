/*
 * Shows the splash. A fill image grows in small steps, then the logo, the effect and both images
 * fade together, and the Menu scene loads when the logo's fade ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{
    public Image imgGo;
    public Image img2;
    public SpriteRenderer logo1;
    public SpriteRenderer eff1;
    public GameObject eff2;
    void Start()
    {
       StartCoroutine(LoadGame());
       
    }

    static TweenCallback er;
    /// <summary>
    /// Sets each target to fromAlpha, then tweens it to toAlpha over time. Only the last tween, on
    /// sprite, has the scene-loading callback; the four tweens share one duration, so they end
    /// together.
    /// </summary>
    void ChangeAlpha(SpriteRenderer sprite, SpriteRenderer sprite2, Image img1,Image img2, float fromAlpha, float toAlpha, float time)
    {

        sprite2.color = new Color(sprite2.color.r, sprite2.color.g, sprite2.color.b, fromAlpha);
        DOTween.ToAlpha(() => sprite2.color, x => sprite2.color = x, toAlpha, time).SetAutoKill(true);
        img1.color = new Color(img1.color.r, img1.color.g, img1.color.b, fromAlpha);
        DOTween.ToAlpha(() => img1.color, x => img1.color = x, toAlpha, time).SetAutoKill(true);
        img2.color = new Color(img2.color.r, img2.color.g, img2.color.b, fromAlpha);
        DOTween.ToAlpha(() => img2.color, x => img2.color = x, toAlpha, time).SetAutoKill(true);
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, fromAlpha);
        DOTween.ToAlpha(() => sprite.color, x => sprite.color = x, toAlpha, time).SetAutoKill(true).OnComplete(() =>
        {
            Application.LoadLevel("Menu");
        });
    }
    IEnumerator LoadGame()
    {
        // Adds 0.005 every 0.01 s, so about 200 steps and at least 2 s, since each wait can run a
        // frame long.
        float value = 0.0f;
        while (value < 1)
        {
           yield return new WaitForSeconds(0.01f);
            value += 0.005f;
            imgGo.fillAmount = value;
            // eff2 is hidden as the fill passes 0.95; SetActive(false) repeats harmlessly on the
            // last steps.
            if (value >= 0.95f)
            {
                eff2.SetActive(false);
            }
        }
        ChangeAlpha(logo1, eff1,imgGo, img2, 1f, 0f, 1f);
    }
}
