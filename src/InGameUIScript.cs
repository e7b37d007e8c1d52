/*
 * Drives the gameplay HUD. Each frame it refreshes health, crime and coin displays from the player
 * and PlayerPrefs, and it runs a 60-second timer that hides the controls, shows the loading panel
 * and spawns the ad prefab. It also counts down to a rating prompt. When the player's life reaches
 * zero, it banks the session coins once, plays the death animation and shows the game-end panel
 * after a delay. Buttons call Pause, Resume, Restart, Home and the rating handlers, which set
 * Time.timeScale and toggle panels.
 */
using UnityEngine;
using Facebook.Unity;

public class InGameUIScript : MonoBehaviour
{
    public GameObject adss;
    public static InGameUIScript ingameuis;
    public PlayerBehaviour playerbe;
    public UISprite healthbar;
    public UISprite crimeStar;
    public GameObject paused;
    public GameObject gameend;
    public GameObject canva;
    public GameObject jet;
    public GameObject goat;
    public GameObject ads;
    public GameObject loadings;
    public GameObject ratingss;
    public GameObject[] controls;
    public GameObject[] UIgoats;
    public UILabel coinText;
  
    public Animator anim;
    public GameObject rebirth;
    public float timeLeft = 60.0f;
    public float ratingleft = 180f;
    public float ratinglefts = 300f;
    public bool lifedead;
    public bool goatSound;
    public float adviceTime;
    // Use this for initialization
    void Start()
    {
        // Rotate_Round reads lifedead through this static reference, so it is null until this
        // Start has run.
        ingameuis = this;
        rebirth.SetActive(true);
        for (int i= 0; i < controls.Length; i++)
        {
            controls[i].SetActive(true);
        }

        for (int i = 0; i < UIgoats.Length; i++)
        {
            UIgoats[i].SetActive(false);
        }

        // The stored available value picks the one goat icon to show and must be a valid index
        // into UIgoats.
        UIgoats[PlayerPrefs.GetInt("available")].SetActive(true);
        paused.SetActive(false);
        coinText.text = PlayerPrefs.GetInt("GameCoins").ToString();
    }

    public void instloading()
    {
     
        Time.timeScale = 1;
        loadings.SetActive(false);

        // Invoke runs on scaled time, so timeScale is set back to 1 first or the delayed instad
        // would never fire.
        Invoke("instad", 0.1f);

    }
    public void instad()

    {
        Instantiate(ads);
    }
    public void closeLoading()
    {
        loadings.SetActive(false);
        for (int i = 0; i < controls.Length; i++)
        {
            controls[i].SetActive(true);
        }

        // Restarts the ad timer, so the next loading panel comes 60 seconds after this one closes.
        timeLeft = 60;
    }
    // Update is called once per frame
    void Update()
    {


        // Time.deltaTime is zero while paused, so paused time doesn't count toward the 60 seconds.
        // Once the timer goes negative, it resets to 60 at once, so the block repeats every minute
        // even if the panel stays open.
        timeLeft -= Time.deltaTime;
       if(timeLeft<0)
        {
            loadings.SetActive(true);
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].SetActive(false);
            }
            timeLeft = 60;

            Invoke("instad", 0.1f);
        }

        // The rating countdown runs only while tickss is below 3. oks sets it to 4 to stop the
        // countdown for good. Once below zero, showratings runs every frame until cancels or oks
        // resets the countdown.
        if (ratinglefts >= 0 && PlayerPrefs.GetInt("tickss") < 3)
        {
            ratinglefts -= Time.deltaTime;
        }
        if (ratinglefts < 0)
        {
           showratings();
        }
        // The icon is reselected every frame, so a change to available shows at once.
        for (int i = 0; i < UIgoats.Length; i++)
        {
            UIgoats[i].SetActive(false);
        }
        UIgoats[PlayerPrefs.GetInt("available")].SetActive(true);

        // fillAmount takes 0 to 1, so life is scaled against 100.
        healthbar.fillAmount = playerbe.life / 100;
        crimeStar.fillAmount = PlayerPrefs.GetFloat("crimeRate");
        coinText.text = PlayerPrefs.GetInt("GameCoins").ToString();
        // lifedead limits this block to one run per death and stops Restart and Home from banking
        // the same coins again.
        if (playerbe.life <= 0 && !lifedead)
        {
            lifedead = true;
            Instantiate(adss);
            // Session coins are banked into totalCoins here, so Restart and Home bank them only
            // while the player lives.
            PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + PlayerPrefs.GetInt("GameCoins"));
            jet.SetActive(false);
            // eshalu swaps the HUD canvas for the game-end panel 1.1 s later, after the death
            // animation has started.
            Invoke("eshalu", 1.1f);
            anim.Play("death");
        }
    }

    public void eshalu()
    {
        canva.SetActive(false);
        gameend.SetActive(true);
    }
  
    public void Stop()
    {
        Time.timeScale = 0;
    }
    public void Pause()
    {
        Time.timeScale = 0;
        // Hides the controls while frozen; Resume restores both.
        for(int i = 0; i < controls.Length; i++)
        {
            controls[i].SetActive(false);
        }
        paused.SetActive(true);
    }

    public void Resume()
    {
        Time.timeScale = 1;
        paused.SetActive(false);

        for (int i = 0; i < controls.Length; i++)
        {
    controls[i].SetActive(true);
        }
    }
    public void Restart()
    {
        Time.timeScale = 1;
        if (!lifedead)
            PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + PlayerPrefs.GetInt("GameCoins"));
        // Time.timeScale persists across scene loads, so it is reset before reloading.
        Application.LoadLevel("Gameplay");
    }
    public void Home()
    {
        Time.timeScale = 1;
        if (!lifedead)
            PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + PlayerPrefs.GetInt("GameCoins"));
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Hides the game-end panel, turns the player's animator back on and removes the anim component
    /// that played the death animation.
    /// </summary>
    public void Reset()
    {
        gameend.SetActive(false);
   
        playerbe.playerAnimator.enabled = true;
        Destroy(anim);

    }

    public void showratings()
    {
        // A zero timeScale also halts the ad timer and pending Invoke delays until oks or cancels
        // restores it.
        Time.timeScale = 0;
        ratingss.SetActive(true);
    }

    public void oks()
    {
        Time.timeScale = 1;
        // A value of 4 keeps tickss at or above 3, so Update no longer counts down.
        PlayerPrefs.SetInt("tickss", 4);
        ratinglefts = 300;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.altaren.goatsimsanandreas");
        ratingss.SetActive(false);
    }

    public void cancels()
    {
        Time.timeScale = 1;
        ratinglefts = 300;
        // Each decline adds one to tickss. Starting from 0, the countdown stops after the third
        // decline.
        PlayerPrefs.SetInt("tickss", PlayerPrefs.GetInt("tickss") + 1);  
        ratingss.SetActive(false);
    }
}
