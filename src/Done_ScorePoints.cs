/*
 * Keeps the run score, the best score and the coin balance in static fields shared by all
 * instances, mirrors them to UI texts and PlayerPrefs every physics step, and spends coins in the
 * shop. Purchase methods check the balance and deduct the price, then either unlock a character or
 * raise a static stat on playermov, playermovP1 or playermovP2 and call StatsEvasion on the
 * Player-tagged object. A balance that is too low shows an apology panel instead. Panel changes go
 * through the Done_RespawnPlayers found by the Enemy tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Done_ScorePoints : MonoBehaviour
{
    private static int highscore;
    /// <summary>
    /// Static, so other scripts that add to score or coint change the same values this component
    /// saves and shows.
    /// </summary>
    public static int score;
    public static int coint;
    public Text highscoreText;
    public Text scoreText;
    /// <summary>
    /// The Text on this same object shows the coin balance; highscoreText and scoreText are set in
    /// the Inspector.
    /// </summary>
    private Text text;

    void Start()
    {
        text = GetComponent<Text>();
        // Each scene load starts the run score at zero, while the best score and the coins carry
        // over from PlayerPrefs.
        score = 0;

        // Missing keys read as 0, so a first run starts with no coins and a best score of 0.
        highscore = PlayerPrefs.GetInt("highscore");
        PlayerPrefs.SetInt("highscore", highscore);
        highscoreText.text = " " + highscore;

        coint = PlayerPrefs.GetInt("Coint");
        PlayerPrefs.SetInt("Coint", coint);
        text.text = " " + coint;

    }
    private void FixedUpdate()
    {
        // The best score is saved only when beaten: with highscore 40 and score 41, it becomes 41
        // and is written at once.
        if (score > highscore)
        {
            highscore = score;
            PlayerPrefs.SetInt("highscore", highscore);
            highscoreText.text = " " + highscore;
        }
        scoreText.text = " " + score;
        // Coins are saved every physics step, so a purchase's deduction reaches PlayerPrefs within
        // one FixedUpdate.
        CointDate();
    }
    private void CointDate()
    {
        PlayerPrefs.SetInt("Coint", coint);
        text.text = " " + coint;
    }

    public void ShopPlayer2()
    {
        // The check is inclusive: exactly 1000 coins buys the character and leaves 0; with 1500
        // coins, ShopPlayer2 leaves 500, while ShopPlayer3 shows the apology.
        if (coint >= 1000)
        {
            coint -= 1000;
            // Requires an Enemy-tagged object carrying Done_RespawnPlayers; the deduction has
            // already happened by the time it is looked up.
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            // Player2num saves the unlock itself after a delay; the new balance is saved only
            // through CointDate.
            respawn.Player2num();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry2num();

        }
    }
    public void ShopPlayer3()
    {
        if (coint >= 2000)
        {
            coint -= 2000;
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Player3num();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry3num();

        }
    }
    /// <summary>
    /// Each upgrade costs 100 coins and raises one static stat by 1, then calls StatsEvasion on the
    /// Player-tagged object, which must carry playermov here and playermovP1 or playermovP2 in the
    /// variants below.
    /// </summary>
    public void SpeedPlus()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermov.SpeedM++;
            playermov player = GameObject.FindWithTag("Player").GetComponent<playermov>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            // Closes all three stats panels after a successful upgrade.
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            // The base upgrades answer a low balance with Sorry0num, the P1 variants with
            // Sorry2num and the P2 variants with Sorry3num; the last two also close a shop panel.
            respawn.Sorry0num();

        }
    }
    public void SpeedPlusP1()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermovP1.SpeedMp1++;
            playermovP1 player = GameObject.FindWithTag("Player").GetComponent<playermovP1>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry2num();

        }
    }
    public void SpeedPlusP2()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermovP2.SpeedMp2++;
            playermovP2 player = GameObject.FindWithTag("Player").GetComponent<playermovP2>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry3num();

        }
    }
    public void JumpPlus()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermov.JumpH++;
            playermov player = GameObject.FindWithTag("Player").GetComponent<playermov>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry0num();

        }
    }
    public void JumpPlusP1()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermovP1.JumpHp1++;
            playermovP1 player = GameObject.FindWithTag("Player").GetComponent<playermovP1>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry2num();

        }
    }
    public void JumpPlusP2()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermovP2.JumpHp2++;
            playermovP2 player = GameObject.FindWithTag("Player").GetComponent<playermovP2>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry3num();

        }
    }
    public void EvasionPlus()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermov.evasion++;
            playermov player = GameObject.FindWithTag("Player").GetComponent<playermov>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry0num();

        }
    }
    public void EvasionPlusP1()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermovP1.evasionP1++;
            playermovP1 player = GameObject.FindWithTag("Player").GetComponent<playermovP1>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry2num();

        }
    }
    public void EvasionPlusP2()
    {
        if (coint >= 100)
        {
            coint -= 100;
            playermovP2.evasionP2++;
            playermovP2 player = GameObject.FindWithTag("Player").GetComponent<playermovP2>();
            player.StatsEvasion();
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.GetStatsClose();
        }
        else
        {
            Done_RespawnPlayers respawn = GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
            respawn.Sorry3num();

        }
    }
}
